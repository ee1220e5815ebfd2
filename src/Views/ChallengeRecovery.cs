/*
 * A dialog that offers three choices: close, purchase or watch a video. Each choice sets Result
 * and raises its own event after the close tween. If the remote video check fails, the video
 * button is hidden and the purchase button moves to the horizontal centre. A coroutine refreshes
 * the order-of-the-boss remaining time every second. While the video timer is still running, the
 * video button stays disabled until the timer is over.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using LSLibrary.AttributeLoader;
	using Ad;

	public class ChallengeRecovery : DialogBase
	{
		public event EventHandler Close;
		public event EventHandler Purchase;
		public event EventHandler Video;

		[ChildComponent("RecoverLabel", false)]
		private TextLocalize recoverLabel;

		[ChildComponent("Video", false)]
		private Button videoButton;

		[TagComponent("Interstitial", "")]
		private Ad.Interstitial interstitial;

		[ChildComponent("Purchase", false)]
		private RectTransform purchase;

		[ChildComponent("Video", false)]
		private GameObject video;

		[TagComponent("RemoteAdVideo", "")]
		private RemoteAdVisibleChecker remoteAdVideo;

		private Models.Player player;

		protected override void Start()
		{
			base.Start();

			if (!remoteAdVideo.Status)
			{
				purchase.anchoredPosition = new Vector2(0, purchase.anchoredPosition.y);
				video.SetActive(false);
			}

			player = Models.GameData.SharedInstance.player;
			// Shows the remaining minutes and seconds of the order-of-the-boss timer. For example,
			// 90 seconds remaining shows 1 and 30.
			recoverLabel.Modify = (text) =>
			{
				var remain = player.orderOfTheBossRecoverTimer.Remain;
				return string.Format(text, remain.Minutes, remain.Seconds);
			};

			if (player.videoRecoverTimer.IsValid && !player.videoRecoverTimer.IsOver)
			{
				videoButton.interactable = false;
				StartCoroutine("WatchVideoTimer");
			}

			StartCoroutine("WatchOrderOfTheBossTimer");
		}

		private IEnumerator WatchOrderOfTheBossTimer()
		{
			while (true)
			{
				recoverLabel.UpdateText();
				yield return new WaitForSeconds(1);
			}
		}

		private IEnumerator WatchVideoTimer()
		{
			while (!player.videoRecoverTimer.IsOver)
			{
				yield return null;
			}

			// The expired video timer is reset before the button is enabled again.
			player.videoRecoverTimer.Reset();
			videoButton.interactable = true;
		}

		public virtual void OnClose()
		{
			CloseTween(() =>
			{
				Result = DialogResult.Close;

				Close.SafeInvoke(this);

				if (!buttonClickWait)
				{
					Destroy(gameObject);
				}
			});
		}

		public virtual void OnPurchase()
		{
			CloseTween(() =>
			{
				// Purchasing sets the interstitial's Block flag before the Purchase event is
				// raised.
				interstitial.Block = true;
				Result = DialogResult.Purchase;
				Purchase.SafeInvoke(this);

				// When a caller is waiting through WaitForButtonClick, that coroutine destroys the
				// dialog instead.
				if (!buttonClickWait)
				{
					Destroy(gameObject);
				}
			});
		}

		public virtual void OnVideo()
		{
			CloseTween(() =>
			{
				Result = DialogResult.Video;
				Video.SafeInvoke(this);

				if (!buttonClickWait)
				{
					Destroy(gameObject);
				}
			});
		}
	}
}
