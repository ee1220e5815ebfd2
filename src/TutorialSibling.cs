/*
 * Reorders the children of its parent. This object goes first, then every sibling carrying a
 * tutorial component, then the rest in their existing order. Nothing moves when there is no
 * tutorial sibling.
 */
using System.Collections.Generic;
using UnityEngine;
using Controllers;

// TutorialをTutorialControllerのあとにしたいのでSidbingIndexを調整
public class TutorialSibling : MonoBehaviour {
  void Start() {
    var tutorials = new List<RectTransform>();
    var others = new List<RectTransform>();
    var rectTransform = GetComponent<RectTransform>();
    for(int i = 0; i < transform.parent.childCount; i++) {
      var child = transform.parent.GetChild(i).GetComponent<RectTransform>();
      if(child.GetComponent<Tutorial>() || child.GetComponent<TutorialCollection>() || child.GetComponent<TutorialFever>()) {
        tutorials.Add(child);

      } else if (child != rectTransform) {
        others.Add(child);
      }
    }

    if(tutorials.Count == 0) return;

    // tutorialがいたやつはsiblingIndexを0~とする
    var siblingIndex = 0;
    // Children [A, Tut, Self, B] end as [Self, Tut, A, B].
    rectTransform.SetSiblingIndex(siblingIndex++);
    foreach (var t in tutorials) {
      t.SetSiblingIndex(siblingIndex++);
    }
    foreach (var o in others) {
      o.SetSiblingIndex(siblingIndex++);
    }
  }
}
