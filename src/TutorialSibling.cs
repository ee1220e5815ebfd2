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
      var t = transform.parent.GetChild(i).GetComponent<RectTransform>();
      if(t.GetComponent<Tutorial>() || t.GetComponent<TutorialCollection>() || t.GetComponent<TutorialFever>()) {
        tutorials.Add(t);

      } else if (t != rectTransform) {
        others.Add(t);
      }
    }

    if(tutorials.Count == 0) return;

    // tutorialがいたやつはsiblingIndexを0~とする
    var i_ = 0;
    rectTransform.SetSiblingIndex(i_++);
    foreach (var t in tutorials) {
      t.SetSiblingIndex(i_++);
    }
    foreach (var o in others) {
      o.SetSiblingIndex(i_++);
    }
  }
}
