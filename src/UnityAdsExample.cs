using UnityEngine;

/// <summary>
/// Unity ads example.
/// </summary>
public class UnityAdsExample : MonoBehaviour 
{
  void OnGUI()
  {
    // Create only builds the request. The request shows the ad from its own Start and destroys
    // itself after raising onClose.
    if(GUI.Button(new Rect(10,10, 150, 100 ), "Show!" ))
    {
			// Create and send request.
      var request = UnityAdsRequest.Create();
			// Listen the closed view.
      request.onClose += OnCloseUnityAds;
    }
  }

  void OnCloseUnityAds(object sender, UnityAdsRequest.CloseEventArgs args)
  {
		Debug.LogWarning("UnityAds: "
      + "completed=" + args.isCompleted
      + ", skipped=" + args.isSkipped
      + ", error=" + args.error);
  }
}
