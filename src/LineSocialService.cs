using System;
using UnityEngine;

/// <summary>
/// Line social service.
/// </summary>
public class LineSocialService : ISocialService
{
    private const string URL_BASE = "http://line.me/R/msg/text/?";

    /// <summary>
    /// Posts the text.
    /// </summary>
    /// <param name="text">Text.</param>
    /// <param name="callback">Callback.</param>
    public void PostText(string text, System.Action<bool> callback)
    {
        // The text is URL-escaped into the query. True is reported once the URL is opened, whether
        // or not the user sends it.
        Application.OpenURL(URL_BASE + WWW.EscapeURL(text));
        callback(true);
    }

}
