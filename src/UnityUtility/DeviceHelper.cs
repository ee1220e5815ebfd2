/*
 * Decides whether the running device counts as a tablet and reports screen metrics.
 * TryCheckIsTablet first asks Android for the screen-layout size class through the Java bridge.
 * Only when that gives no answer does it fall back to the screen diagonal in inches, computed from
 * Screen.width, Screen.height and Screen.dpi. DevicePointToPixelRatio reads Android's display
 * density once and caches it in a static field.
 */
using UnityEngine;

namespace UnityUtility
{
    public static class DeviceHelper
    {
        /// <summary>
        /// The screen-size fallback reports a tablet when the diagonal in inches is at or above
        /// this value.
        /// </summary>
        public const float MIN_SIZE_TABLET_INCHES = 6.5f;

        #region 端末判定基準
        /// <summary>
        /// Values of the Android screen-layout size bits; MASK selects the low four bits, which
        /// hold the size class.
        /// </summary>
        private enum Configuration
        {
            SCREENLAYOUT_SIZE_UNDEFINED = 0x00000000,
            SCREENLAYOUT_SIZE_SMALL = 0x00000001,
            SCREENLAYOUT_SIZE_NORMAL = 0x00000002,
            SCREENLAYOUT_SIZE_LARGE = 0x00000003,
            SCREENLAYOUT_SIZE_XLARGE = 0x00000004,
            SCREENLAYOUT_SIZE_MASK = 0x0000000f
        }
        #endregion

        /// <summary>
        /// Returns true when either check could decide, with isTablet set by that check. Returns
        /// false with isTablet false when neither could, for example off Android with Screen.dpi
        /// reported as 0.
        /// </summary>
        public static bool TryCheckIsTablet(out bool isTablet)
        {
            isTablet = false;
            if (TryCheckWithAndroidNativeIfCurrentDeviceIsTablet(out isTablet))
            {
                return true;
            }
           
            if (TryCheckIfTabletByScreenSize(out isTablet))
            {
                return true;
            }

           
            return false;
        }

        /// <summary>
        /// Gets the diagonal width in inches. This size is only approximate because it is based on the display resolution (in pixels) and the display density (in dpi).
        /// </summary>
        public static float GetDiagonalWidthInInches()
        {
            // Screen.dpi is 0 when Unity cannot tell the density; returning 0 lets the size check
            // treat the result as unknown.
            if (Screen.dpi == 0)
            {
                Debug.LogWarning("Screen size could not be determineded for current device");
                return 0;
            }
            
            var diagonalWidthInPixels = GetDiagonalWidthInPixels();
            // Example: 1080 by 1920 pixels gives a diagonal of about 2203 pixels, and at 420 dpi
            // that is about 5.2 inches.
            return diagonalWidthInPixels / Screen.dpi;
        }

        public static float GetDiagonalWidthInPixels()
        {
            return Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height);
        }

        private static bool TryCheckIfTabletByScreenSize(out bool isTablet)
        {
            isTablet = false;

            var width = GetDiagonalWidthInInches();
            // A width of 0 means the dpi was unknown, so this check gives no answer.
            if (width <= 0)
            {
                return false;
            }

            // Example: a 5.2 inch diagonal is below 6.5, so the device is reported as not a
            // tablet, and the method still returns true.
            isTablet = GetDiagonalWidthInInches() >= DeviceHelper.MIN_SIZE_TABLET_INCHES;
            return true;
        }

        private static bool TryCheckWithAndroidNativeIfCurrentDeviceIsTablet(out bool isTablet)
        {
            var layout = (int)DeviceHelper.Configuration.SCREENLAYOUT_SIZE_UNDEFINED;
            isTablet = false;
            
            // Any exception from the Java calls, for example when not running on Android, is
            // caught and treated as an undefined layout.
            try
            {
                var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                var activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // screenLayout also carries other bits; only its size bits are compared below.
                layout = activity.Call<AndroidJavaObject>("getResources").Call<AndroidJavaObject>("getConfiguration").Get<int>("screenLayout");
            }
            catch
            {
                layout = (int)Configuration.SCREENLAYOUT_SIZE_UNDEFINED;
            }

            // Only the size bits decide. LARGE or XLARGE means tablet and SMALL or NORMAL means
            // not. UNDEFINED, which includes the failure case, returns false so that the caller
            // tries the screen size.
            switch (layout & (int)Configuration.SCREENLAYOUT_SIZE_MASK)
            {
                case (int)Configuration.SCREENLAYOUT_SIZE_LARGE:
                case (int)Configuration.SCREENLAYOUT_SIZE_XLARGE:
                    isTablet = true;
                    break;
                case (int)Configuration.SCREENLAYOUT_SIZE_NORMAL:
                case (int)Configuration.SCREENLAYOUT_SIZE_SMALL:
                    isTablet = false;
                    break;
                default:
                    isTablet = false;
                    return false;
            }
            return true;
        }

        /// <summary>
        /// -1 marks the density as not read yet; any other value is returned as it is.
        /// </summary>
        private static float ratioCache = -1f;
        /// <summary>
        ///  デバイスdp値カリキュレーション
        /// </summary>
        /// <returns>The point to pixel ratio.</returns>
        public static float DevicePointToPixelRatio()
        {
            if (ratioCache != -1f)
            {
                return ratioCache;
            }
            
            // Set to 1 before the Java calls. If those calls throw, the exception still reaches
            // the caller, but every later call returns this 1.
            ratioCache = 1f;

            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaObject wm = jo.Call<AndroidJavaObject>("getWindowManager");
            AndroidJavaObject display = wm.Call<AndroidJavaObject>("getDefaultDisplay");
            AndroidJavaObject metrics = new AndroidJavaObject("android.util.DisplayMetrics");
            display.Call("getMetrics", new object[] { metrics });

            // Android's density is the pixels-per-dp factor, for example 2 on a 320 dpi screen.
            ratioCache = metrics.Get<float>("density");
            return ratioCache;
        }

    }
}
