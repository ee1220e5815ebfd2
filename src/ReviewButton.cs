/*
 * Opens the Review component found by tag when the button is clicked.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;

public class ReviewButton : AttributeLoaderBaseBehaviour {
  [TagComponent("Review")]
  Review review;

  public void OnClick() {
    review.Show();
  }
}
