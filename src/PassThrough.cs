/*
 * Lets clicks pass through the transparent parts of a UI image. On mouse down it maps the pointer
 * into the rect, samples the sprite texture there, and turns off the canvas group's raycast
 * blocking when that pixel's alpha is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LSLibrary.AttributeLoader;

public class PassThrough : MonoBehaviour {

  [CurrentComponent]
  RectTransform rectTransform;

  [CurrentComponent]
  Image image;

  [CurrentComponent]
  CanvasGroup canvasGroup;

  [TagComponent("EventSystem")]
  TouchInputModule inputModule;

  void OnMouseDown() {
    if (image == null ||
        image.sprite == null ||
        image.sprite.texture == null) return;
    Debug.Log("OnMouseDown");

    // マウスのローカル座標に変換
    Vector2 localpos;
    RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, Input.mousePosition, Camera.main, out localpos);

    // 透明判定
    var point = new Vector2((int)localpos.x + (int)rectTransform.sizeDelta.x / 2, (int)localpos.y + (int)rectTransform.sizeDelta.y / 2);
    // Each coordinate is divided by 4 before sampling, so (50, 60) reads pixel (12, 15).
    Color col = image.sprite.texture.GetPixel((int)point.x / 4, (int)point.y / 4);
    if (col.a == 0f) {
      // paththrough
      canvasGroup.blocksRaycasts = false;
    } else {
      canvasGroup.blocksRaycasts = true;
    }
  }
}
