using System;
using UnityEngine;

/// <summary>
/// A social network that can also post text with an image.
/// </summary>
public interface ISocialServiceWithImageSupport : ISocialService
{
    void PostTextWithImage(string text, Texture2D image, Action<bool> callback);
}
