using System;

/// <summary>
/// A social network that can post text; the callback reports whether the post went through.
/// </summary>
public interface ISocialService
{
    void PostText(string text, Action<bool> callback);
}
