/*
 * Posts text, optionally with an image, to Twitter through the AndroidTwitterManager singleton and
 * reports the result to a bool callback. The constructor attaches authentication and post
 * listeners, then initializes the manager with the API key and secret from
 * LightGameFrameworkSettings. A request stores its callback, builds a posting step and runs it at
 * once if already authenticated, or after the authentication_succeeded event. Post events then
 * clear the callback and report true or false. Only one request can be pending at a time.
 */
using System;
using UnityEngine;
using UnityUtility;

/// <summary>
/// Twitter social service for Android.
/// </summary>
public class TwitterSocialServiceAndroid : ISocialService, ISocialServiceWithImageSupport
{
    /// <summary>
    /// Callback for the pending post; while it is non-null, new requests are ignored.
    /// </summary>
    private Action<bool> onFinish;
    /// <summary>
    /// Posting step waiting for authentication; it is cleared before it runs.
    /// </summary>
    private Action onAuthFinish;

    /// <summary>
    /// Initializes a new instance of the <see cref="TwitterSocialServiceAndroid"/> class.
    /// </summary>
    public TwitterSocialServiceAndroid()
    {
        SA_Singleton<AndroidTwitterManager>.instance.addEventListener("authentication_succeeded", OnAuthSuccess);
        SA_Singleton<AndroidTwitterManager>.instance.addEventListener("authentication_failed", OnAuthFail);

        SA_Singleton<AndroidTwitterManager>.instance.addEventListener("post_succeeded", OnPostSuccess);
        SA_Singleton<AndroidTwitterManager>.instance.addEventListener("post_failed", OnPostFailed);

        var settings = UnityUtility.SingletonScriptableObject<LightGameFrameworkSettings>.Instance;
        var twitterAPIKey = settings.twitterAPIKey;
        var twitterAPISecret = settings.twitterAPISecret;
        // Listeners are attached before Init, so no event is missed.
        SA_Singleton<AndroidTwitterManager>.instance.Init(twitterAPIKey, twitterAPISecret);
    }
    ~TwitterSocialServiceAndroid()
    {
        SA_Singleton<AndroidTwitterManager>.instance.removeEventListener("authentication_succeeded", OnAuthSuccess);
        SA_Singleton<AndroidTwitterManager>.instance.removeEventListener("authentication_failed", OnAuthFail);

        SA_Singleton<AndroidTwitterManager>.instance.removeEventListener("post_succeeded", OnPostSuccess);
        SA_Singleton<AndroidTwitterManager>.instance.removeEventListener("post_failed", OnPostFailed);
    }

    /// <summary>
    /// Posts the text.
    /// </summary>
    /// <param name="text">Text.</param>
    /// <param name="callback">Callback.</param>
    public void PostText(string text, System.Action<bool> callback)
    {
        // Passing a null image sends text-only posts down the Post(text) branch.
        PostTextWithImage(text, null, callback);
    }

    /// <summary>
    /// Posts the text and image.
    /// </summary>
    /// <param name="text">Text.</param>
    /// <param name="image">Image.</param>
    /// <param name="callback">Callback.</param>
    public void PostTextWithImage(string text, Texture2D image, System.Action<bool> callback)
    {
        // A request made while another is pending returns without ever invoking its own callback.
        if (onFinish != null)
        {
            Debug.Log("Post in progress!");
            return;
        }
        onFinish = callback;
        if (image == null)
        {
            onAuthFinish = () =>
            {
                SA_Singleton<AndroidTwitterManager>.instance.Post(text);
            };
        }
        else
        {
            onAuthFinish = () =>
            {
                SA_Singleton<AndroidTwitterManager>.instance.Post(text, image);
            };
        }

        if (!SA_Singleton<AndroidTwitterManager>.instance.IsAuthed)
        {
            // The stored step runs when authentication_succeeded arrives; a failure goes to
            // OnAuthFail.
            SA_Singleton<AndroidTwitterManager>.instance.AuthenticateUser();
        }
        else
        {
            OnAuthSuccess();
        }
    }

    private void OnAuthSuccess()
    {
        // Copies and clears the field before invoking, so one authentication posts at most once.
        Action tmp = onAuthFinish;
        onAuthFinish = null;
        tmp.SafeInvoke();
    }

    private void OnAuthFail()
    {
        onAuthFinish = null;
        // Failed authentication ends the request with false and frees the slot.
        OnPostFailed();
    }

    private void OnPostSuccess()
    {
        Action<bool> tmp = onFinish;
        // Clearing before invoking lets the callback start another post.
        onFinish = null;
        tmp.SafeInvoke(true);
    }

    private void OnPostFailed()
    {
        Action<bool> tmp = onFinish;
        onFinish = null;
        tmp.SafeInvoke(false);
    }

}
