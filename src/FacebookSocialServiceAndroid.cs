/*
 * Posts text or an image to Facebook on Android through the SPFacebook plugin and reports the
 * outcome to one bool callback per request. A request goes through DoActionWithFB, which stores
 * the callback and the posting step, then either runs the step at once when already logged in or
 * starts a login whose success event runs it. Plugin post events or the Graph API result end in
 * OnPostSuccess or OnPostFailed, which clear the stored callback before calling it. A non-null
 * onFinish marks a request as pending, so only one post runs at a time.
 */
using Facebook;
using System;
using UnityEngine;
using UnityUtility;

/// <summary>
/// Facebook service for Android.
/// </summary>
public class FacebookSocialServiceAndroid : ISocialService, ISocialServiceWithImageSupport
{
    /// <summary>
    /// Posting step waiting for login to finish; it is cleared before it runs, so a repeated
    /// authentication event cannot post twice.
    /// </summary>
    private Action onAuthFinish;
    /// <summary>
    /// Caller's callback for the pending post; while it is non-null, new requests are rejected.
    /// </summary>
    private Action<bool> onFinish;

    public FacebookSocialServiceAndroid()
    {
        SPFacebook.instance.addEventListener("authentication_succeeded", OnAuthSuccess);
        SPFacebook.instance.addEventListener("authentication_failed", OnAuthFailed);

        SPFacebook.instance.addEventListener("post_succeeded", OnPostSuccess);
        SPFacebook.instance.addEventListener("post_failed", OnPostFailed);

        SPFacebook.instance.Init();
    }

    ~FacebookSocialServiceAndroid()
    {
        SPFacebook.instance.removeEventListener("authentication_succeeded", OnAuthSuccess);
        SPFacebook.instance.removeEventListener("authentication_failed", OnAuthFailed);

        SPFacebook.instance.removeEventListener("post_succeeded", OnPostSuccess);
        SPFacebook.instance.removeEventListener("post_failed", OnPostFailed);
    }

    public void PostText(string text, System.Action<bool> callback)
    {
        DoActionWithFB(callback, () =>
        {
            WWWForm postParams = new WWWForm();
            postParams.AddField("message", text);
            // Text posts go to "me/feed" through the Graph API, so their result arrives in
            // PostCallback rather than through the plugin's post events.
            FB.API("me/feed", Facebook.HttpMethod.POST, PostCallback, postParams);
        });
    }

    private void PostCallback(FBResult result)
    {
        // Only a null Error counts as success; any error text reports false.
        if (result.Error == null)
        {
            OnPostSuccess();
        }
        else
        {
            OnPostFailed();
        }
    }

    public void PostTextWithImage(string text, Texture2D image, System.Action<bool> callback)
    {
        DoActionWithFB(callback, () =>
        {
            SPFacebook.instance.PostImage(text, image);
        });
    }

    private void DoActionWithFB(Action<bool> callback, Action action)
    {
        // A second request while one is pending gets false right away, and the first request keeps
        // its callback.
        if (onFinish != null)
        {
            Debug.Log("Post in progress!");
            callback.SafeInvoke(false);
            return;
        }

        onFinish = callback;
        onAuthFinish = action;
        if (SPFacebook.instance.IsLoggedIn)
        {
            OnAuthSuccess();
        }
        else
        {
            // Requests the email and publish_actions permissions; the stored step runs later from
            // the authentication_succeeded listener.
            SPFacebook.instance.Login("email,publish_actions");
        }
    }

    private void OnAuthSuccess()
    {
        // Copies and clears the field before invoking, so the step runs at most once per request.
        Action tmp = onAuthFinish;
        onAuthFinish = null;
        tmp.SafeInvoke();
    }

    private void OnAuthFailed()
    {
        onAuthFinish = null;
        // A failed login ends the request with false and frees the slot for the next post.
        OnPostFailed();
    }

    private void OnPostSuccess()
    {
        // Clearing before invoking lets the callback start a new post immediately.
        Action<bool> tmp = onFinish;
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
