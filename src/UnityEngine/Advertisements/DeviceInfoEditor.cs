using UnityEngine;

namespace UnityEngine.Advertisements
{
	/// <summary>
	/// Device info editor.
	/// </summary>
	class DeviceInfoEditor : DeviceInfoPlatform
	{
		/// <summary>
		/// Name this instance.
		/// </summary>
		public override string name()
		{
			// The platform name this device info reports in the editor.
			return "editor";
		}
	}
}
