/*
 * Activates one ad object at start. On Android with androidForceZucks set it always uses
 * zucksAndroid; otherwise a fifty-fifty roll picks google or zucksAndroid.
 */
using UnityEngine;

public class PercentageAd : MonoBehaviour {

	[SerializeField]
	GameObject google;
	[SerializeField]
	GameObject zucksIOS;
	[SerializeField]
	GameObject zucksAndroid;

	[SerializeField]
	bool androidForceZucks;

	// Functions
	void Start () {
		// AndroidForceZucksがtrueならAndroidは必ずZucks
		if (androidForceZucks && Application.platform == RuntimePlatform.Android) {
			Zucks ();
			Debug.Log ("@@@ PercentageAd android force zucks");
		} else {
			// A roll below 50 out of 0 to 100 picks google, so each side gets about half of the
			// starts.
			if (Random.Range (0f, 100f) < 50) {
				Google ();
			} else {
				Zucks ();
			}
		}
	}
	void Google () {
		Debug.Log ("@@@ PercentageAd google");
		google.SetActive (true);
	}
	void Zucks () {
		GameObject zucks = null;
		zucks = zucksAndroid;
		Debug.Log ("@@@ PercentageAd zucks");
		if (zucks == null) {
			Debug.LogWarning ("@@@ PercentageAd Don't support platform");
		} else {
			zucks.SetActive (true);
		}
	}
}
