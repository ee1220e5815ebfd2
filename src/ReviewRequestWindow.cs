/*
 * Shows the Android rate-this-app dialog, turns the plugin's result into a UserResponse and passes
 * it to one stored callback. Show marks the window open, stores the callback and creates an
 * AndroidRateUsPopUp whose store link is built from the running app's package name. The "complete"
 * handler detaches itself, maps the result and calls OnActionTaken, which invokes the callback and
 * clears the state. Calling Show while a window is open throws.
 */
using System;
using UnityEngine;
using UnionAssets.FLE;
using UnityUtility;

/// <summary>
/// Review request window.
/// </summary>
public static class ReviewRequestWindow
{
    /// <summary>
    /// The User response.
    /// </summary>
    public enum UserResponse
    {
        Rated,
        Remind,
        Never,
    }

    const string ANDROID_STORE_URL_BASE = "market://details?id=";

    /// <summary>
    /// The current store URL.
    /// </summary>
    /// <value>
    /// The current store URL.
    /// </value>
    public static string AndroidStoreURL
    {
        get
        {
            return ANDROID_STORE_URL_BASE + GetBundleIdentifier();
        }
    }

    /// <summary>
    /// True from Show until a mapped dialog result is handled.
    /// </summary>
    private static bool open;
    private static Action<UserResponse> returnResponse;

    /// <summary>
    /// Show this instance.
    /// </summary>
    /// <param name="onActionTaken">On action taken.</param>
    public static void Show(Action<UserResponse> onActionTaken = null)
    {
        Show(new ReviewRequestContext(), onActionTaken);
    }

    /// <summary>
    /// Show the specified context and onActionTaken.
    /// </summary>
    /// <param name="context">Context.</param>
    /// <param name="onActionTaken">On action taken.</param>
    public static void Show(ReviewRequestContext context, Action<UserResponse> onActionTaken = null)
    {
        // The check runs before any state changes, so a rejected call leaves the pending callback
        // in place.
        CheckNotAlreadyOpen();
        open = true;
        returnResponse = onActionTaken;
        ShowPlatformDependantRatePopup(context);
    }
    
    private static void OnActionTaken(UserResponse response)
    {
        // The callback runs while open is still true, so calling Show from inside the callback
        // throws.
        returnResponse.SafeInvoke(response);
        returnResponse = null;
        open = false;
    }

    private static void CheckNotAlreadyOpen()
    {
        if (open)
        {
            throw new InvalidOperationException("Review Request Window is already open.");
        }
    }

    private static void ShowPlatformDependantRatePopup(ReviewRequestContext context)
    {
        AndroidRateUsPopUp popup = AndroidRateUsPopUp.Create(context.title, context.message, AndroidStoreURL, context.rate, context.remind, context.decline);
        popup.addEventListener("complete", OnAndroidRateUsPopupClose);
    }

    private static void OnAndroidRateUsPopupClose(CEvent e)
    {
        (e.dispatcher as AndroidRateUsPopUp).removeEventListener("complete", OnAndroidRateUsPopupClose);
        // The plugin passes its AndroidDialogResult in the event data.
        AndroidDialogResult result = (AndroidDialogResult)e.data;

        switch (result)
        {
            case AndroidDialogResult.RATED:
                OnActionTaken(UserResponse.Rated);
                break;

            case AndroidDialogResult.REMIND:
                OnActionTaken(UserResponse.Remind);
                break;

            case AndroidDialogResult.DECLINED:
                OnActionTaken(UserResponse.Never);
                break;

            default:
                throw new InvalidOperationException("Something went terribly wrong. This response should not occur with a Review Request window.");
        }
    }

    private static string GetBundleIdentifier()
    {
        // Reads the package name from Unity's current Android activity through JNI, so this works
        // only when running on Android.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        return currentActivity.Call<string>("getPackageName");
    }

}
