/*
 * Drives a panel that swaps its menu for one of three lists (new staff, staff count or challenges)
 * and applies a tapped row to the shared player. Each OnAdd method hides the menu, shows the back
 * button and subscribes a click handler. OnBack hides all three lists, restores the menu and
 * removes all three handlers. The footer button is disabled while this panel exists and re-enabled
 * in OnDestroy.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using LSLib = LSLibrary.AttributeLoader;
using Views;
using UnityUtility;
using Models;

namespace Controllers {
	public class Affaire : AffaireAndCollectionBase { 

		// Child
		[LSLib.ChildComponent ("NewStaffLabel", false)]
		Text newStaffLabel;

		[LSLib.ChildComponent ("NumberOfStaffLabel", false)]
		Text numberOfStaffLabel;
		
		[LSLib.ChildComponent ("InstructionLabel", false)]
		Text instructionLabel;
		
		[LSLib.ChildComponent ("headerLabel", false)]
		Text headerLabel;
		
		[LSLib.ChildComponent ("Back", true)]
		Button back;
		
		[LSLib.ChildComponent ("Menu", false)]
		GameObject menu;
		
		[LSLib.ChildComponent ("NewStaff", true)]
		NewStaff newStaff;
		[LSLib.ChildComponent ("AddStaff", true)]
		AddStaff addStaff;
		[LSLib.ChildComponent ("Challenge", true)]
		Views.Challenge challenge;
		// Tag
		[LSLib.TagComponent ("FooterAffaire")]
		Button affaire;
		// RemoteAd
		[LSLib.TagComponent ("RemoteAdCampaignAndroid")]
		RemoteAdVisibleChecker remoteAdCampaign;
		// SNS
		[LSLib.ChildComponent ("Campaign", true)]
		TwitterButton twitter;

		// Properties
		Player Player { get { return GameData.SharedInstance.player; } }
		
		protected override void Start () {
			base.Start ();
			headerLabel.text = Localize.SharedInstance.GetText (GoogleFu.Localize.rowIds.AffaireTitle);
			affaire.interactable = false;
			// The campaign share button gets its message and is revealed only when the tagged
			// checker reports a true status; otherwise it is left as it is.
			if (remoteAdCampaign.Status) {
				twitter.message = Localize.SharedInstance.GetText (GoogleFu.Localize.rowIds.SnsCampaign);
				twitter.gameObject.SetActive (true);
			}
		}
		void OnDestroy () {
			affaire.interactable = true;
		}
		public void OnAddNewStaff () {
			clickSe.Play ();
			headerLabel.text = Localize.SharedInstance.GetText (GoogleFu.Localize.rowIds.NewStaffListTitle);
			menu.SetActive (false);
			back.gameObject.SetActive (true);
			newStaff.gameObject.SetActive (true);
			// OnBack should run before this is called again, since each call adds one more
			// subscription and only OnBack removes it.
			newStaff.Click += HandleNewStaffClick;
			Debug.Log ("OnAddNewStaff");
		}
		public void OnAddNumberOfStaff () {
			clickSe.Play ();
			headerLabel.text = Localize.SharedInstance.GetText (GoogleFu.Localize.rowIds.AddStaffListTitle);
			menu.SetActive (false);
			back.gameObject.SetActive (true);
			addStaff.gameObject.SetActive (true);
			addStaff.Click += HandleAddStaffClick;
			Debug.Log ("OnAddNumberOfStaff");
		}
		public void OnAddChallenge () {
			clickSe.Play ();
			headerLabel.text = Localize.SharedInstance.GetText (GoogleFu.Localize.rowIds.ChallengeListTitle);
			menu.SetActive (false);
			back.gameObject.SetActive (true);
			challenge.gameObject.SetActive (true);
			challenge.Click += HandleChallengeClick;
			Debug.Log ("OnAddChallenge");
		}

		// Event Handler
		void HandleNewStaffClick (object sender, EventArgs e) {
			// The sender is expected to be the tapped list item; a sender of another type makes
			// item null, and the Row access then throws.
			NewStaffListItem item = sender as NewStaffListItem;
			Player.AddNewStaff (item.Row);
		}
		void HandleAddStaffClick (object sender, EventArgs e) {
			AddStaffListItem item = sender as AddStaffListItem;
			Player.AddStaffCount (item.Row);
		}
		void HandleChallengeClick (object sender, EventArgs e) {
			ChallengeListItem item = sender as ChallengeListItem;	
			Player.AddChallenge (item.Row);
		}
		public void OnBack () {
			returnSe.Play ();
			headerLabel.text = String.Empty;
			newStaff.gameObject.SetActive (false);
			addStaff.gameObject.SetActive (false);
			challenge.gameObject.SetActive (false);
			menu.SetActive (true);
			back.gameObject.SetActive (false);
			// Removing a handler that was never added does nothing for C# events, so OnBack can
			// drop all three whichever list was open.
			newStaff.Click -= HandleNewStaffClick;
			addStaff.Click -= HandleAddStaffClick;
			challenge.Click -= HandleChallengeClick;
			Debug.Log ("OnBack");
		}
	}
}
