/*
 * Click creates a UnityAds request with a null argument and logs its completed, skipped and error
 * values when it closes.
 */
using UnityEngine;

public class VideoAdButton : MonoBehaviour {
  public void OnClick() {
    var request = UnityAdsRequest.Create(null);
    request.onClose += (sender, e) => {
      Debug.LogWarning("UnityAds: completed=" + e.isCompleted + ", skipped=" + e.isSkipped + ", error=" + e.error);
    };
  }
}
