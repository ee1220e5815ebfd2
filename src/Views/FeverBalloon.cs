/*
 * Shows a balloon with the seconds left in the player's stage fever. Start hooks UpdateStageFever,
 * sets the balloon's first visibility, then loops forever and refreshes the countdown while fever
 * is on. Later visibility changes from the event apply only when the RemoteAdShare checker's
 * Status is true.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using LSLibrary.AttributeLoader;
using AttributeLoader = LSLibrary.AttributeLoader.AttributeLoader;

namespace Views
{
	public class FeverBalloon : MonoBehaviour
	{
		[ChildComponent(false)]
		private Image image;
		[ChildComponent(false)]
		private Text text;
		[TagComponent("RemoteAdShare", "")]
		private RemoteAdVisibleChecker remoteAdShare;

		private Models.Player Player
		{
			get
			{
				return Models.GameData.SharedInstance.player;
			}
		}

		private IEnumerator Start()
		{
			Player.UpdateStageFever += HandleUpdateStageFever;
			image.gameObject.SetActive(Player.StageFever);
			while (true)
			{
				if (Player.StageFever)
				{
					// Remaining time is cut to whole seconds, e.g. 12.8 shows 12.
					text.text = ((int)Player.StageFeverTimer.Remain.TotalSeconds).ToString();
					yield return new WaitForSeconds(1);
				}
				yield return null;
			}
		}

		private void HandleUpdateStageFever(object sender, System.EventArgs e)
		{
			Debug.Log("FeverBallon HandleUpdateStageFever " + Player.StageFever);
			if (remoteAdShare.Status)
			{
				image.gameObject.SetActive(Player.StageFever);
			}
		}

		void OnDestroy()
		{
			if (Player != null)
			{
				Player.UpdateStageFever -= HandleUpdateStageFever;
			}
		}
	}
}
