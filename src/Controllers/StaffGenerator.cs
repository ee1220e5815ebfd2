/*
 * Spawns clickable staff at random entry points, up to a cap: FEVER_MAX_SPAWN during fever,
 * otherwise Player.StaffSpawnCount with a limit per staff Id. A click either starts the staff
 * working or, by a configured chance, runs TryFail. TryFail halts spawning, pauses every staff and
 * shows a copy over a darkening overlay. When the copy's fail animation ends, Player.TryStaffFail
 * decides between a dialog that raises Bankrupt and a full resume. Every 0.1 seconds of fixed
 * time, the direct children are reordered by height.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using LSLibrary.AttributeLoader;

using Views;
using Models;
using UnityUtility;

using Staff = Views.Staff;

namespace Controllers {
	public class StaffGenerator : MonoBehaviour {
		private const int FEVER_MAX_SPAWN = 50;
		/// <summary>
		/// Seconds waited after each spawn: 3 until the first fever change, then 0.1 while fever
		/// lasts and 5 after it ends.
		/// </summary>
		private float spawnDelay = 3f;

		private float refreshLimit = 0.1f;

		[ResourcesObject("Prefabs/Staff")]
		Staff prefab;

		[TagComponents("Entry", "")]
		Transform[] entries;

		[TagComponent("ClickFailBlack", "")]
		Image clickFailBlack;
		[TagComponent("DialogCanvas", "")]
		Transform dialogCanvas;

		[TagComponent("StageManager", "")]
		StageManager stageManager;

		public	event System.EventHandler<Player.StaffEventArgs> Bankrupt;

		private	float refreshTime;

		Player Player {
			get {
				return SingletonMonoBehaviour<GameData>.SharedInstance.player;
			}
		}

		/// <summary>
		/// The copy placed under the overlay during a failure. It is destroyed in
		/// HandleStageManagerBeforeFadeIn, or replaced by a normal staff when the failure is
		/// cancelled.
		/// </summary>
		private Staff newStaff;

		void Start()
		{
			// Started by name because TryFail stops it with StopCoroutine("Spawn"), and that
			// string form only stops coroutines started by the same string.
			StartCoroutine("Spawn");
			Player.UpdateFever += HandleUpdateFever;
		}

		void OnDestroy()
		{
			if (Player != null)
			{
				Player.UpdateFever -= HandleUpdateFever;
			}
		}

		void HandleUpdateFever (object sender, EventArgs e)
		{
			spawnDelay = Player.Fever ? 0.1f : 5f;
		}

		IEnumerator Spawn()
		{
			while(true)
			{
				// Waiting one frame at the top means a full cap is checked again on every frame
				// instead of blocking.
				yield return null;

				Staff[] staffs = GetComponentsInChildren<Staff>();

				Staff staff;

				Models.Staff model = null;

				if(Player.Fever)
				{
					if(staffs.Length >= FEVER_MAX_SPAWN)
					{
						continue;
					}

					model = Player.GetRandomStaff();
				}
				else
				{
					if(staffs.Length >= Player.StaffSpawnCount)
					{
						continue;
					}

					int staffNumberOfEachType = Player.StaffNumberOfEachStaffType;

					// Draws again, one per frame, while staff of this Id on screen already fill the
					// per-type count. The list was taken before the loop, so staff added meanwhile
					// are not counted.
					do
					{
						yield return null;

						model = Player.GetRandomStaff();
					} while (staffs.Where(one => one.Id == model.Id).Count() >= staffNumberOfEachType);
				}

				// The new staff is counted by the next GetComponentsInChildren, because it is
				// parented under this object.
				staff = InstantiateUtilities.Instantiate<Staff>(prefab);
				staff.Initialize(model, GetGeneratePosition(), false);

				staff.transform.SetParent(transform);
				staff.transform.Reset();

				staff.Click += HandleClick;
				

				var time = 0f;

				// Frame time is summed instead of using WaitForSeconds, so spawnDelay is read
				// again on each frame and a fever change alters the wait already in progress.
				while(time < spawnDelay)
				{
					yield return null;

					time += Time.deltaTime;
				}

			}
		}

		private Vector3 GetGeneratePosition()
		{
			// entries must not be empty; the index covers 0 to Length - 1.
			var index = UnityEngine.Random.Range(0, entries.Length);

			return entries[index].position;
		}
		
		private void TryFail(Staff staff)
		{
			// Model and position are taken before the clicked staff is destroyed at the end of
			// this method.
			Models.Staff staffModel = staff.Model;
			Vector3 staffPosition = staff.transform.position;

			// Spawning stops and each staff on screen pauses until the failure ends.
			StopCoroutine("Spawn");

			foreach(var one in GetComponentsInChildren<Staff>())
			{
				one.Pause();
			}

			newStaff = InstantiateUtilities.Instantiate<Staff>(prefab);

			newStaff.Initialize(staffModel, staff.transform.position, true);

			newStaff.transform.SetParent(clickFailBlack.transform);
			newStaff.transform.Reset();

			newStaff.FailFinished += (sender, e) => {
				// This runs when the copy's fail animation finishes. A true result opens the
				// failure dialog, and a false one restores play.
				if(Player.TryStaffFail(staff.Row))
				{
					var prefab = Resources.Load<StaffFailed>("Prefabs/StaffFailed");
					var instance = Instantiate(prefab);

					var model = Player.GetStaff(staff.Id);

					instance.Initialize(model);

					instance.transform.SetParent(dialogCanvas);
					instance.transform.Reset();

					// On Ok, the click is recorded as unsuccessful, the model moves on and
					// Bankrupt is raised. Cleanup waits for the stage's next BeforeFadeIn.
					instance.Ok += (_sender, _e) => {
						Player.StaffClick(staff.Row, false);
						
						model.MoveToNext();
						
						stageManager.BeforeFadeIn += HandleStageManagerBeforeFadeIn;

						this.Bankrupt.SafeInvoke(this, new Player.StaffEventArgs(model));
					};
				}
				else
				{
					// Restores play: the coroutine restarts, staff resume, the overlay is hidden,
					// and the copy is swapped for a clickable staff at the original position.
					StartCoroutine("Spawn");

					foreach(var one in GetComponentsInChildren<Staff>())
					{
						one.Resume();
					}
					
					clickFailBlack.enabled = false;
					
					Destroy(newStaff.gameObject);

					newStaff = InstantiateUtilities.Instantiate<Staff>(this.prefab);

					newStaff.Initialize(staffModel, staffPosition, false);

					newStaff.transform.SetParent(transform);
					newStaff.transform.Reset();

					newStaff.Click += HandleClick;
				}
				
			};

			Destroy(staff.gameObject);

			clickFailBlack.enabled = true;

			// Tweens the overlay to half-transparent black over one second.
			Go.to(clickFailBlack, 1.0f, new GoTweenConfig().colorProp("color", new Color(0, 0, 0, 0.5f), false));
		}

		private void HandleStageManagerBeforeFadeIn(object sender, EventArgs e)
		{
			// It unsubscribes first, so the cleanup runs once for each failure.
			stageManager.BeforeFadeIn -= HandleStageManagerBeforeFadeIn;	

			clickFailBlack.enabled = false;
			
			Destroy(newStaff.gameObject);		
		}

		void HandleClick (object sender, EventArgs e)
		{
			Staff staff = (Staff)sender;

			// Random.Range(0, 101) gives 0 to 100. With a percentage of 10, only 0 to 9 pass,
			// which is 10 of 101 outcomes. Failure is only tried when Player.tutorial is true and
			// fever is off.
			if(Player.tutorial && Player.Fever == false && UnityEngine.Random.Range(0, 101) < GoogleFu.Constants.Instance.Rows[0]._stafffailenterpercentage)
			{
				TryFail(staff);
			}
			else
			{
				staff.StartWorking();

				Player.StaffClick(staff.Row, true);
			}
		}

		private	bool CanRefresh()
		{
			// Inside FixedUpdate, Time.deltaTime is the fixed step, so this counts fixed time up
			// to refreshLimit.
			refreshTime += Time.deltaTime;

			if(refreshTime < refreshLimit)
			{
				return false;
			}

			refreshTime = 0f;

			return true;
		}

		private	void FixedUpdate()
		{
			if(CanRefresh() == false)
			{
				return;
			}

			// Only the direct children are ordered; this object and the staff's own parts keep
			// their places.
			var staffs = new List<Transform>(GetComponentsInChildren<Transform>());
			staffs.RemoveAll(one => one.parent != transform);

			// Sorts higher y first. For example, y values 50, -20 and 10 become 50, 10, -20 and
			// get sibling indexes 0, 1 and 2, so a staff lower down gets a later index.
			Comparison<Transform> comparer = (left, right) => {
				if(left.localPosition.y < right.localPosition.y)
				{
					return 1;
				}
				else if(left.localPosition.y > right.localPosition.y)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			};

			staffs.Sort(comparer);

			for(var index = 0; index < staffs.Count; ++index)
			{
				staffs[index].SetSiblingIndex(index);
			}
		}

		public void CopyFrom(StaffGenerator from)
		{
			foreach(var one in from.GetComponentsInChildren<Staff>())
			{
				// Working staff are skipped. The rest are recreated here with the same model and
				// world position, wired to this generator's click handler.
				if(one.IsWorkig)
				{
					continue;
				}

				var staff = InstantiateUtilities.Instantiate<Staff>(prefab);
				staff.Initialize(one.Model, one.transform.position, false);

				staff.transform.SetParent(transform);
				staff.transform.Reset();

				staff.Click += HandleClick;
			}
		}
	}
}
