/*
 * Stage view that sets every child Canvas to render with the main camera and shows the head light
 * whenever the player can enter fever. It also forwards boss clicks through BossClick and creates
 * or removes the fever clock.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;
using System;
using GoogleFu;
using UnityUtility;
using Models;

namespace Views
{
	public class Stage : MonoBehaviour
	{
		public event System.EventHandler BossClick;

		[ResourcesObject("Prefabs/FeverClock")]
		private Animator feverClockPrefab;
		[ChildComponent("FeverClockPost", false)]
		private Transform feverClockPost;
		[ChildComponents(false)]
		private Canvas[] canvases;
		[ChildComponent("HeadLight", true)]
		private GameObject headLight;
		[ChildComponent("StaffGenerator", false)]
		private Controllers.StaffGenerator staffGenerator;
		[TagComponent("Se", "BossShine")]
		private PlaySe bossShineSe;

		Models.Player player;

		Animator feverClock;

		public Controllers.StaffGenerator StaffGenerator
		{
			get { return staffGenerator; }
		}

		void Awake()
		{
			AttributeLoader.Load(this);

			foreach(var canvas in canvases)
			{
				canvas.worldCamera = Camera.main;
			}

			player = GameData.SharedInstance.player;
			player.UpdateCanFever += HandleCanUpdateFever;
			// Called once directly so the head light matches the player's state from the start. If
			// fever is already possible, the shine sound plays here too.
			HandleCanUpdateFever(this, EventArgs.Empty);
		}

		void OnDestroy()
		{
			player.UpdateCanFever -= HandleCanUpdateFever;
		}

		void HandleCanUpdateFever (object sender, EventArgs e)
		{
			headLight.gameObject.SetActive(player.CanFever);

			if(player.CanFever)
			{
				bossShineSe.Play();
			}
		}

		public void OnBossClick()
		{
			Debug.Log("Stage OnBossClick");
			BossClick.SafeInvoke(this);
		}

		public void ShowClock()
		{
			feverClock = Instantiate(feverClockPrefab);
			feverClock.transform.SetParent(feverClockPost);
			feverClock.transform.Reset();
			// The clock animator runs at 10 divided by the fever time in the first constants row,
			// so a fever time of 20 gives a speed of 0.5.
			feverClock.speed = 10f / Constants.Instance.Rows[0]._fevertime;
		}

		public void HideClock()
		{
			if(feverClock != null)
			{
				Destroy(feverClock.gameObject);
			}
		}
	}
}
