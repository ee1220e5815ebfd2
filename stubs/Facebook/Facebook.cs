// Facebook: SPFacebook (Stan's Android Native plugin) and FB.API (Facebook SDK 6.x): plain stand-ins
// that record the posts and API calls and report success.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook {
	public enum HttpMethod { POST }
}

public delegate void FacebookDelegate(FBResult result);

public class FBResult {
	public FBResult(string text, string error = null) {
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }
	public string Error { get; private set; }
}

public static class FB {
	public static readonly List<(string query, Facebook.HttpMethod method, WWWForm formData)> Calls = new List<(string query, Facebook.HttpMethod method, WWWForm formData)>();

	// Records the call and answers at once without error.
	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, WWWForm formData) {
		Calls.Add((query, method, formData));
		if (callback != null) callback(new FBResult("{}"));
	}
}

public class SPFacebook : SA_Singleton<SPFacebook> {
	public const string AUTHENTICATION_SUCCEEDED = "authentication_succeeded";
	public const string POST_SUCCEEDED = "post_succeeded";

	public readonly List<(string caption, Texture2D image)> Posts = new List<(string caption, Texture2D image)>();

	public bool IsInited { get; private set; }
	public bool IsLoggedIn { get; private set; }

	public void Init() {
		IsInited = true;
	}

	public void Login(string scopes) {
		IsLoggedIn = true;
		dispatch(AUTHENTICATION_SUCCEEDED);
	}

	public void PostImage(string caption, Texture2D image) {
		Posts.Add((caption, image));
		dispatch(POST_SUCCEEDED);
	}
}
