// Stand-in for Unity Ads 1.x (UnityEngine.Advertisements): plain; Initialize records its settings, Show reports a result at once.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public bool pause { get; set; }
		public Action<ShowResult> resultCallback { get; set; }
	}

	/// <summary>Base of the per-platform device info (DeviceInfoEditor in src overrides name()).</summary>
	public class DeviceInfoPlatform
	{
		public virtual string name()
		{
			return "android";
		}
	}

	public static class Advertisement
	{
		public static bool allowPrecache { get; set; }
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }
		public static string gameId { get; private set; }
		public static bool testMode { get; private set; }

		/// <summary>When false, isReady() answers false even once initialized (set by a host or test).</summary>
		public static bool available { get; set; } = true;

		/// <summary>What Show reports to its result callback (set by a host or test).</summary>
		public static ShowResult result { get; set; } = ShowResult.Finished;

		/// <summary>The number of times Show was called.</summary>
		public static int showCount { get; private set; }

		public static void Initialize(string appId, bool testMode = false)
		{
			gameId = appId;
			Advertisement.testMode = testMode;
			isInitialized = true;
		}

		public static bool isReady(string zoneId = null)
		{
			return isInitialized && available;
		}

		public static void Show(string zoneId = null, ShowOptions options = null)
		{
			showCount++;
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(isReady(zoneId) ? result : ShowResult.Failed);
			}
		}

		internal static void ResetState()
		{
			allowPrecache = false;
			isInitialized = false;
			gameId = null;
			testMode = false;
			available = true;
			result = ShowResult.Finished;
			showCount = 0;
		}
	}
}
