/*
 * On a close click, plays the return sound and then destroys this whole object.
 */
using UnityEngine;

using LSLibrary.AttributeLoader;

namespace Controllers {

	public class InAppPurchase : MonoBehaviour {
		[TagComponent("Se", "Return")]
		PlaySe returnSe;

		public void OnCloseClick()
		{
			Debug.Log("CloseClick");

			returnSe.Play();

			Destroy(gameObject);
		}
	}
}
