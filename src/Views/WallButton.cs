/*
 * Shows the ad-wall image only when the remote checker reports it visible. Start polls each frame
 * until the checker is initialized. Clicking opens the app list.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Controllers;
using LSLibrary.AttributeLoader;

namespace Views {
  public class WallButton : ButtonSe {
    [TagComponent("AppList")]
    AppList appList;

    [TagComponent("RemoteAdWall")]
    RemoteAdVisibleChecker remoteAdWall;

    [ChildComponent("Image", false)]
    GameObject image;

    IEnumerator Start() {
      while (!remoteAdWall.Initialized) {
        yield return null;
      }
      image.SetActive(remoteAdWall.Status);
    }

    public override void OnClick() {
      base.OnClick();
      appList.Show();
    }
  }
}
