// Stand-in for Unity's JNI classes (UnityEngine.AndroidJavaObject/AndroidJavaClass): device stand-in answering only the calls the project makes (package name from GAME_PACKAGE_NAME).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Answers: UnityPlayer.currentActivity; activity getPackageName (GAME_PACKAGE_NAME, default
	/// "com.example.game"), getResources().getConfiguration().screenLayout (size class from the screen:
	/// 3 large at 6.5 inches or more, else 2 normal), getWindowManager().getDefaultDisplay().getMetrics(m)
	/// and DisplayMetrics.density (Screen.dpi / 160). Anything else throws, as a missing Java method would.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;
		float density;

		/// <summary>
		/// The arguments are ignored and no Java object is created, unlike Unity, which calls the
		/// Java class's constructor with them.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public FieldType Get<FieldType>(string fieldName)
		{
			object value;
			if (className == "android.content.res.Configuration" && fieldName == "screenLayout")
			{
				var inches = Math.Sqrt((double)Screen.width * Screen.width + (double)Screen.height * Screen.height) / Math.Max(1f, Screen.dpi);
				value = inches >= 6.5 ? 3 : 2;
			}
			else if (className == "android.util.DisplayMetrics" && fieldName == "density")
			{
				value = density;
			}
			else
			{
				throw Missing("field " + fieldName);
			}
			return (FieldType)Convert.ChangeType(value, typeof(FieldType));
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
			{
				return (FieldType)(object)new AndroidJavaObject("android.app.Activity");
			}
			throw Missing("static field " + fieldName);
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			object value;
			switch (className + "." + methodName)
			{
				case "android.app.Activity.getPackageName":
					var name = Environment.GetEnvironmentVariable("GAME_PACKAGE_NAME");
					value = string.IsNullOrEmpty(name) ? "com.example.game" : name;
					break;
				case "android.app.Activity.getResources":
					value = new AndroidJavaObject("android.content.res.Resources");
					break;
				case "android.content.res.Resources.getConfiguration":
					value = new AndroidJavaObject("android.content.res.Configuration");
					break;
				case "android.app.Activity.getWindowManager":
					value = new AndroidJavaObject("android.view.WindowManager");
					break;
				case "android.view.WindowManager.getDefaultDisplay":
					value = new AndroidJavaObject("android.view.Display");
					break;
				default:
					throw Missing("method " + methodName);
			}
			return (ReturnType)value;
		}

		public void Call(string methodName, params object[] args)
		{
			if (className == "android.view.Display" && methodName == "getMetrics" && args.Length == 1 && args[0] is AndroidJavaObject)
			{
				((AndroidJavaObject)args[0]).density = Screen.dpi / 160f;
				return;
			}
			throw Missing("method " + methodName);
		}

		/// <summary>
		/// For a missing Java member Unity throws AndroidJavaException; this stub gives
		/// InvalidOperationException instead.
		/// </summary>
		Exception Missing(string what)
		{
			return new InvalidOperationException("java.lang.NoSuchMethodError: " + className + " has no " + what + " in this device stand-in");
		}

		/// <summary>
		/// Empty here; in Unity, Dispose releases the reference to the Java object.
		/// </summary>
		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
