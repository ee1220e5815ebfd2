/*
 * Lets a successful SNS post end a running stage fever. Start records whether fever was on; if it
 * was, a later post sets CanFever and clears StageFever. Nothing is hooked when the RemoteAdShare
 * checker's Status is false.
 */
using UnityEngine;

namespace Views
{
	[RequireComponent(typeof(SNSButton))]
	public class SnsFever : MonoBehaviour
	{
		[LSLibrary.AttributeLoader.TagComponent("RemoteAdShare", "")]
		private RemoteAdVisibleChecker remoteAdShare;

		private bool stageFever;

		private Models.Player Player
		{
			get
			{
				return Models.GameData.SharedInstance.player;
			}
		}

		// Use this for initialization
		void Awake()
		{
			// Loaded in Awake so that remoteAdShare is set before Start reads it.
			LSLibrary.AttributeLoader.AttributeLoader.Load(this, true);
		}

		private void Start()
		{
			if (!remoteAdShare.Status)
			{
				return;
			}
			stageFever = Player.StageFever;
			GetComponent<SNSButton>().OnPostSucceded += HandleOnPostSucceded;
		}

		private void HandleOnPostSucceded()
		{
			if (stageFever)
			{
				Player.CanFever = true;
				Player.StageFever = false;
			}
		}
	}
}
