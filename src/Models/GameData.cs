/*
 * Owns the one persisted Player and drives its time-based state. Awake keeps a single tagged
 * instance, builds the Player, loads the save, and starts the boss-order recovery and the
 * fifty-fever cycle. CreatePlayer wires Player events to handlers that start or stop the fever and
 * recovery coroutines. Pausing saves, and resuming calls CheckTimer so that time spent away is
 * applied.
 */
namespace Models
{
	using System.Xml.Serialization;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityUtility;
	using GoogleFu;
	
	public class GameData : SingletonMonoBehaviour<GameData>
	{
		[HideInInspector]
		public Player player;
		
		private bool initSave = false;
		
		void Awake()
		{
			var objects = GameObject.FindGameObjectsWithTag("GameData");
			if (objects.Length != 1)
			{
				// シーン遷移しても保持するオブジェクトの多重生成を防ぐ
				Destroy(this.gameObject);
			}
			else
			{
				CreatePlayer();
				Load();
				
				// A save with the prologue seen but the tutorial unfinished is discarded: a fresh
				// Player replaces it and only the prologue flag is carried over.
				if (player.prologue && !player.tutorial)
				{
					this.CreatePlayer();
					player.prologue = true;
				}
				
				this.StartOrderOfTheBossAutoRecover();
				StartCoroutine(FiftyFeverTimeWatcher());
			}
		}
		
		private void CreatePlayer()
		{
			// Every new Player has to be wired here, because the fever and recovery coroutines are
			// started only from these handlers.
			player = new Player();
			player.UpdateOderOfTheBoss += HandleUpdateOderOfTheBoss;
			player.UpdateFever += HandleUpdateFever;
			player.UpdateStage += HandleUpdateStageOnFever;
			player.UpdateStageFever += HandleUpdateStageFever;
		}
		
		private void OnApplicationPause(bool pause)
		{
			Debug.Log("OnApplication Pause " + pause);
			if (pause)
			{
				// A reset is applied on the next pause: the fresh Player, hooked as in Awake,
				// overwrites the saved data.
				if (initSave)
				{
					initSave = false;
					CreatePlayer();
				}
				
				Save();
			}
			else
			{
				player.CheckTimer();
			}
		}
		
		public void Save()
		{
			Debug.Log("Save!");
			player.Save();
		}
		
		public void Load()
		{
			Debug.Log("Load!");
			player.Load();
		}
		
		public void ResetSaveData()
		{
			initSave = true;
		}
		
		private void HandleUpdateFever(object sender, System.EventArgs e)
		{
			if (player.Fever)
			{
				// Started by name so that HandleUpdateStageOnFever can stop it, since Unity stops
				// string-started coroutines only by name.
				StartCoroutine("FeverTimer");
			}
		}
		
		private IEnumerator FeverTimer()
		{
			yield return new WaitForSeconds(Constants.Instance.Rows[0]._fevertime);
					
			player.Fever = false;
		}
		
		private IEnumerator StageFeverTimeWatcher()
		{
			Debug.LogWarning("StageFeverTimeWatcher Start " + player.StageFeverTimer.IsOver);
			// Checks every frame; StageFever = false then resets the timer and raises
			// UpdateStageFever, which does not restart the watcher because the flag is false.
			while (!player.StageFeverTimer.IsOver)
			{
				yield return null;
			}
		
			Debug.LogWarning("StageFeverTimeWatcher Finish");
			player.StageFever = false;
		}
		
		private IEnumerator FiftyFeverTimeWatcher()
		{
			if (!player.FiftyFeverTimer.IsValid)
			{
				player.FiftyFeverTimer.Start();
			}
			
			Debug.Log("FiftyFeverTimeWatcher Start " + player.FiftyFeverTimer.Remain.TotalMinutes);
			while (true)
			{
				while (!player.FiftyFeverTimer.IsOver)
				{
					yield return new WaitForSeconds(1f);
				}
			
				Debug.Log("FiftyFeverTimeWatcher CanFever");
				player.CanFever = true;
				// Waits until CanFever is cleared, for example when the Fever setter turns fever
				// on, then begins a new period.
				while (player.CanFever)
				{
					yield return null;
				}
			
				Debug.Log("FiftyFeverTimeWatcher Reset");
				player.FiftyFeverTimer.Reset();
				player.FiftyFeverTimer.Start();
			}
		}
		
		private void HandleUpdateStageOnFever(object sender, System.EventArgs e)
		{
			StopCoroutine("FeverTimer");
		}
		
		private void HandleUpdateStageFever(object sender, System.EventArgs e)
		{
			if (player.StageFever)
			{
				// Stopping first keeps one watcher running, tied to the timer the StageFever
				// setter has just recreated.
				StopCoroutine("StageFeverTimeWatcher");
				StartCoroutine("StageFeverTimeWatcher");
			}
		}
		
		private void HandleUpdateOderOfTheBoss(object sender, System.EventArgs e)
		{
			Debug.Log("GameData HandleUpdateOderOfTheBoss");
			this.StartOrderOfTheBossAutoRecover();
		}
		
		private void StartOrderOfTheBossAutoRecover()
		{
			// 3 is the cap enforced by the OrderOfTheBoss setter, so no recovery runs when the
			// order is full.
			if (player.OrderOfTheBoss != 3)
			{
				StopCoroutine("OrderOfTheBossAutoRecover");
				StartCoroutine("OrderOfTheBossAutoRecover");
			}
		}
		
		private IEnumerator OrderOfTheBossAutoRecover()
		{
			Debug.Log("OrderOfTheBossAutoRecover start");
			if (!player.orderOfTheBossRecoverTimer.IsValid)
			{
				Debug.Log("OrderOfTheBossAutoRecover invalid");
				player.orderOfTheBossRecoverTimer.Start();
			}
			
			while (!player.orderOfTheBossRecoverTimer.IsOver)
			{
				yield return null;
				
				if (player.OrderOfTheBoss == 3)
				{
					yield break;
				}
			}
	
			Debug.Log("OrderOfTheBossAutoRecover over");
			// Reset comes before the increment because the setter raises UpdateOderOfTheBoss,
			// which restarts this coroutine. The new run then finds an unstarted timer and begins
			// a fresh period. Example: from 1, one period later it becomes 2 and a new run starts;
			// after another it becomes 3 and the chain stops.
			player.orderOfTheBossRecoverTimer.Reset();
			player.OrderOfTheBoss++;
		}
	}
}
