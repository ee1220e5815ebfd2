/*
 * Panel that, on top of the shared open steps, shows the player's collection completion percentage
 * in its bar label.
 */
using UnityEngine;
using UnityEngine.UI;
using LSLib = LSLibrary.AttributeLoader;
using UnityUtility;
using Models;

namespace Controllers {
	public class Collection : AffaireAndCollectionBase {
		// Child
		[LSLib.ChildComponent ("BarLabel", false)]
		Text percentageLabel;

		// Functions
		protected override void Start () {
			base.Start ();
			percentageLabel.text = GameData.SharedInstance.player.CollectionCompletePercentage.ToString ();
		}
	}
}
