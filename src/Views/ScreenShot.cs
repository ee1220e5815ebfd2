/*
 * Captures the full screen into a new RGB24 texture without mipmaps and passes it to a callback.
 * Capture waits for end of frame so the frame has finished rendering before ReadPixels. Apply
 * uploads the pixels before the texture is handed over.
 */
using UnityEngine;
using System.Collections;
using System;

namespace Views {
  public class ScreenShot : MonoBehaviour {
    
    public void Execute(Action<Texture2D> finished) {
      // Starts the coroutine by its name string, passing the callback as its single argument.
      StartCoroutine("_Execute", finished);
    }
    
    IEnumerator _Execute(Action<Texture2D> finished) {
      Debug.Log("ScreenShot Start 1");
      yield return new WaitForEndOfFrame();
      Debug.Log("ScreenShot Start 2");

      var width = Screen.width;
      var height = Screen.height;
      var tex = new Texture2D(width, height, TextureFormat.RGB24, false);

      // Read screen contents into the texture
      tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
      tex.Apply();
      Debug.Log("ScreenShot End " + tex);

      finished(tex);
    }
  }
}
