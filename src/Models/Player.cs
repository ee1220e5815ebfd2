/*
 * Holds all progress for one play-through and raises events whenever tracked values change.
 * GameData and CollectionManager react to these events. The constructor sets defaults, builds
 * recovery timers from the Constants Value row, and seeds the first staff, the first challenge and
 * their collection entries. Purchases check experience, add the item, raise the event and then
 * spend. Save and Load move selected fields through ES2 under per-field tags, and Load applies
 * offline timer recovery through CheckTimer.
 */
namespace Models
{
	using System;
	using System.Linq;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using UnityEngine;
	using LSLibrary.AttributeLoader;
	using UnityUtility;
	using GoogleFu;
	
	public class Player
	{
		public bool tutorial;
		public bool tutorialCollection;
		public bool tutorialFever;
		public bool prologue;
		private List<Challenge> challenges;
		private int clearCount;
		/// <summary>
		/// Key present means the entry is collected; the value is false until UnlockCollection sets
		/// it true.
		/// </summary>
		private Dictionary<Collection.rowIds, bool> collections;
		private int experience;
		private bool doubleEarnExperience;
		private bool canFever = false;
		private bool fever;
		private bool stageFever;
		private int orderOfTheBoss;
		public RecoverTimer orderOfTheBossRecoverTimer;
		public RecoverTimer videoRecoverTimer;
		private int repeat;
		private int salesAmount;
		private int staffSpawnCount;
		private int spendExperience;
		private List<Staff> staffs;
		private int stage;
		private List<string> stories;
		
		public Player()
		{
			challenges = new List<Challenge>();
			staffs = new List<Staff>();
			collections = new Dictionary<Collection.rowIds, bool>();
			stories = new List<string>();
			prologue = false;
			tutorial = false;
			tutorialCollection = false;
			tutorialFever = false;
			fever = false;
			// These setters raise events, but nothing has subscribed yet during construction.
			// Stage starts at 0 in the field, so assigning 1 passes the change check.
			Repeat = 0;
			OrderOfTheBoss = 3;
			Stage = 1;
			staffSpawnCount = 1;
			spendExperience = 0;
			clearCount = 0;
			var row = Constants.Instance.GetRow(Constants.rowIds.Value);
			videoRecoverTimer = new RecoverTimer(row._videorecovertime);
			orderOfTheBossRecoverTimer = new RecoverTimer(row._challengerecoverytime);
			FiftyFeverTimer =  new RecoverTimer((int)row._fiftyfevertime);
			staffs.Add(new Staff(GoogleFu.Staff.rowIds.Staff01));
			challenges.Add(new Challenge(GoogleFu.Challenge.rowIds.Challenge01));
			AddCollectionToFirstStage();
			AddCollectionToFirstStaff();
		}
		
		
		public event System.EventHandler<ChallengesEventArgs> UpdateChallenges;
		public class ChallengesEventArgs : System.EventArgs
		{
			public readonly ChallengeRow row;
			
			public ChallengesEventArgs(ChallengeRow row)
			{
				this.row = row;
			}
		}
		
		public bool AllowStartInterstitial
		{
			get
			{
				return tutorial;
			}
		}
		
		public bool AllowMoveInterstitial
		{
			get
			{
				if (tutorial)
				{
					// Integer halving: with a clear target of 1000, sales of 501 on stage 3 allow
					// it and 500 does not.
					if (Stage == 3 && SalesAmount > CurrentStageData._clearsalesamount / 2)
					{
						return true;
					}
					if (Stage > 3)
					{
						return true;
					}
					if (ClearCount > 0)
					{
						return true;
					}
				}
				
				return false;
			}
		}
		
		public bool AllowReview
		{
			get
			{
				// Unlike the interstitial checks, this does not require the tutorial flag.
				return Stage >= 3 || ClearCount >= 1;
			}
		}
		
		public void AddChallenge(ChallengeRow row)
		{
			if (CanSpend(row._price) && !Contains(row))
			{
				challenges.Add(new Challenge(row.GetId()));
				// The event is raised before the price is deducted, so its handlers still see the
				// pre-purchase experience.
				UpdateChallenges.SafeInvoke(this, new ChallengesEventArgs(row));
				SpendExperience(row._price);
			}
		}
		
		public bool Contains(ChallengeRow row)
		{
			var index = challenges.FindIndex(one =>
			{
				// Compares the stored challenge's table row with the given row through Equals.
				return one.Row.Equals(row);
			});
			return index != -1;
		}
		
		public Challenge GetRandomChallenge()
		{
			Debug.Log(challenges.Count);
			return challenges.GetRandomItem();
		}
		
		public event System.EventHandler UpdateClearCount;
		public int ClearCount
		{
			get
			{
				return clearCount;
			}
			private set
			{
				clearCount = value;
				UpdateClearCount.SafeInvoke(this);
			}
		}
		
		public void Clear()
		{
			// Fields are written directly, so UpdateClearCount, UpdateStage and UpdateSalesAmount
			// are not raised here; AddCollectionToClear then awards rows for the first and second
			// clear only.
			clearCount += 1;
			stage = 1;
			salesAmount = 0;
			stories.Clear();
			prologue = false;
			fever = false;
			AddCollectionToClear();
		}
		
		public event System.EventHandler UpdateCollections;
		public event System.EventHandler UpdateCollectionFlag;
		public int CollectionCompletePercentage
		{	
			get
			{
				// Counts collected entries whether unlocked or not, and truncates the result: 7 of
				// 30 rows gives 23.33, returned as 23.
				var all = Collection.Instance.rowNames.Length;
				var count = 0;
				foreach (var one in Collection.Instance.rowNames)
				{
					var rowId = Collection.Instance.GetRowId(one);
					if (collections.ContainsKey(rowId))
					{
						count += 1;
					}			
				}
				return (int)((float)count / (float)all * 100f);
			}
		}
		
		public void AddCollection(CollectionRow row)
		{
			var rowId = row.GetId();
			// Duplicate ids are ignored, which lets event handlers re-match rows freely;
			// UpdateCollections fires only for a new entry.
			if (!collections.ContainsKey(rowId))
			{
				collections.Add(rowId, false);
				
				this.UpdateCollections.SafeInvoke(this);
				
				Debug.Log("AddCollection " + row._condition + " " + row._conditionvalue + " " + row._id);
			}
		}
		
		private void AddCollectionToFirstStaff()
		{
			foreach (var one in Collection.Instance.Rows)
			{
				// Awards the StaffRelease row for the starting staff; only the first matching row
				// is added.
				if (one._condition == CollectionCondition.StaffRelease.ToString())
				{
					if (one._id == GoogleFu.Staff.rowIds.Staff01.ToString())
					{
						AddCollection(one);
						break;
					}
				}
			}
		}
		private void AddCollectionToClear()
		{
			if (clearCount == 1)
			{
				AddCollection(Collection.rowIds.Collection03.GetRow());
			}
			else if (clearCount == 2)
			{
				AddCollection(Collection.rowIds.Collection04.GetRow());
			}
		}
		
		public bool IsAddCollection(CollectionRow row)
		{
			var rowId = row.GetId();
			return collections.ContainsKey(rowId);
		}
		
		public bool IsUnlockCollection(CollectionRow row)
		{
			if (IsAddCollection(row))
			{
				var rowId = row.GetId();
				return collections[rowId];
			}
			else
			{
				return false;
			}
		}
		
		public void UnlockCollection(CollectionRow row)
		{
			// Rows that were never added are left alone, so an entry cannot be unlocked before it
			// is collected.
			if (IsAddCollection(row))
			{
				var rowId = row.GetId();
				collections[rowId] = true;
				UpdateCollectionFlag.SafeInvoke(this);
			}
		}
		
		public bool HasUnlock()
		{
			// True while any collected entry is still waiting to be unlocked.
			return collections.Count(kvp => {return kvp.Value == false;}) != 0;
		}
		
		public event System.EventHandler UpdateExperience;
		public int Experience
		{
			get
			{
				return experience;
			}
		}
		
		public bool DoubleEarnExperience
		{
			get
			{
				return doubleEarnExperience;
			}
			set
			{
				doubleEarnExperience = value;
				Debug.Log("@@@ Player DoubleEarnExperience " + doubleEarnExperience);
			}
		}
		
		public class ExperienceEventArgs : System.EventArgs
		{
			public readonly int value;
			
			public ExperienceEventArgs(int value)
			{
				this.value = value;
			}
		}
		
		public bool CanSpend(int value)
		{
			return experience >= value;
		}
		
		public event System.EventHandler<ExperienceEventArgs> SpendExperienceEvent;
		public void SpendExperience(int value)
		{
			// An overspend is logged but still applied, so experience can fall below zero;
			// AddChallenge, AddNewStaff and AddStaffCount check the price before calling this.
			if (!CanSpend(value))
			{
				Debug.LogError("Spend Error have: " + experience + " spend: " + value);
			}
			experience -= value;
			
			SpendExperienceEvent.SafeInvoke(this, new ExperienceEventArgs(value));
			UpdateExperience.SafeInvoke(this);
		}
		
		public event System.EventHandler<ExperienceEventArgs> EarnExperienceEvent;
		public void EarnExperience(int value)
		{
			// No doubling happens here; StaffClick applies the double-experience multiplier before
			// calling this.
			experience += value;
			
			EarnExperienceEvent.SafeInvoke(this, new ExperienceEventArgs(value));
			UpdateExperience.SafeInvoke(this);
		}
		
		/// <summary>
		/// Null until StageFever is first set true, which creates a new timer.
		/// </summary>
		public RecoverTimer StageFeverTimer{ get; private set;}
		public RecoverTimer FiftyFeverTimer{ get; private set;}
		
		public event System.EventHandler UpdateCanFever;
		public event System.EventHandler UpdateFever;
		public bool CanFever
		{
			get
			{
				return this.canFever;
			}
			set
			{
				this.canFever = value;
				this.UpdateCanFever.SafeInvoke(this);
			}
		}
		
		public bool Fever
		{
			get
			{
				return fever;
			}
			set
			{
				// The event fires only on an actual change. Turning fever on consumes CanFever,
				// which ends the wait in GameData's fifty-fever watcher.
				var fire = fever != value;
				this.fever = value;
				if (fever)
				{
					this.CanFever = false;
				}
				
				if (fire)
				{
					UpdateFever.SafeInvoke(this);
				}
			}
		}
		
		public event System.EventHandler UpdateStageFever;
		public bool StageFever
		{
			get
			{
				return stageFever;
			}
			set
			{
				stageFever = value;
				
				if (stageFever)
				{
					// Each activation builds a fresh timer from the Constants stage fever time and
					// starts it. The event is raised on every set, even when the value does not
					// change.
					this.StageFeverTimer = new RecoverTimer((int)Constants.Instance.Rows[0]._stagefevertime);
					this.StageFeverTimer.Start();
				}
				else
				{
					this.StageFeverTimer.Reset();
				}
				
				UpdateStageFever.SafeInvoke(this);
			}
		}
		
		public event System.EventHandler UpdateOderOfTheBoss;
		public int OrderOfTheBoss
		{
			get
			{
				return orderOfTheBoss;
			}
			set
			{
				orderOfTheBoss = value;
				// Clamped to 0–3 before the event: assigning 5 stores 3 and assigning -1 stores 0.
				if (orderOfTheBoss < 0)
				{
					orderOfTheBoss = 0;
				}
				if (orderOfTheBoss > 3)
				{
					orderOfTheBoss = 3;
				}
				
				UpdateOderOfTheBoss.SafeInvoke(this);
			}
		}
		
		public void CheckTimer()
		{
			//NOTE: タイマー系の確認
			if (this.orderOfTheBossRecoverTimer.IsOver)
			{
				// Adds every whole period that passed while away. Example: with a 600 s period,
				// 1500 s elapsed and an order of 0, Count is 2, so the order becomes 2 and Sum
				// backdates the start by the leftover 300 s. At 3 or more, the order is capped and
				// the timer reset. The field is written directly, so the event is raised once
				// here.
				this.orderOfTheBoss += this.orderOfTheBossRecoverTimer.Count;
				if (this.orderOfTheBoss >= 3)
				{
					this.orderOfTheBoss = 3;
					this.orderOfTheBossRecoverTimer.Reset();
				}
				else
				{
					this.orderOfTheBossRecoverTimer.Sum();
				}
				
				UpdateOderOfTheBoss.SafeInvoke(this);
			}
			
			if (this.videoRecoverTimer.IsOver)
			{
				// The video timer holds no count; once it runs out it is only reset to unstarted.
				this.videoRecoverTimer.Reset();
			}
		}
		
		public event System.EventHandler UpdateRepeat;
		public int Repeat
		{
			get
			{
				return repeat;
			}
			private set
			{
				repeat = value;
				UpdateRepeat.SafeInvoke(this);
			}
		}
		
		public event System.EventHandler UpdateSalesAmount;
		public event System.EventHandler FullSalesAmount;
		public float PercentageSalesAmount
		{
			get
			{
				// Sales are capped at the clear target, so this stays between 0 and 1 for
				// non-negative sales.
				return (float)this.SalesAmount / (float)this.CurrentStageData._clearsalesamount;
			}
		}
		
		public float WhiteCompanyPercentageSalesAmount
		{
			get
			{
				// An eased curve that approaches 0.9: at 0.5 it gives 0.9·(1−e^−1.5) ≈ 0.70, and
				// at 1 it gives ≈ 0.855.
				return (1f - Mathf.Exp(PercentageSalesAmount * -3f)) * 0.9f;
			}
		}
		
		public int SalesAmount
		{
			get
			{
				return salesAmount;
			}
			set
			{
				salesAmount = value;
				// Caps sales at the clear target and raises FullSalesAmount on every set that
				// reaches it; UpdateSalesAmount follows in every case.
				if (salesAmount >= CurrentStageData._clearsalesamount)
				{
					salesAmount = CurrentStageData._clearsalesamount;
					FullSalesAmount.SafeInvoke(this);
				}
				UpdateSalesAmount.SafeInvoke(this);
			}
		}
		
		#region ES2
		private string GetIdentifier(string tag)
		{
			// ES2 treats the text before '?' as the file and the tag after it as the entry, so all
			// values share one file, the one Load checks for.
			return "savedata?tag=" + tag;
		}
		public void Save()
		{
			// Only the fields listed here persist. Stories, double experience and the fever flags
			// are not saved and start from their defaults on the next launch.
			ES2.Save(tutorial, this.GetIdentifier("tutorial"));
			ES2.Save(tutorialCollection, this.GetIdentifier("tutorialCollection"));
			ES2.Save(tutorialFever, this.GetIdentifier("tutorialFever"));
			ES2.Save(prologue, this.GetIdentifier("prologue"));
			ES2.Save(challenges, this.GetIdentifier("challenges"));
			ES2.Save(clearCount, this.GetIdentifier("clearCount"));
			ES2.Save(collections, this.GetIdentifier("collections"));
			ES2.Save(experience, this.GetIdentifier("experience"));
			ES2.Save(orderOfTheBoss, this.GetIdentifier("orderOfTheBoss"));
			ES2.Save(orderOfTheBossRecoverTimer.Binary, this.GetIdentifier("orderOfTheBossRecoverTimer"));
			ES2.Save(videoRecoverTimer.Binary, this.GetIdentifier("videoRecoverTimer"));
			ES2.Save(repeat, this.GetIdentifier("repeat"));
			ES2.Save(salesAmount, this.GetIdentifier("salesAmount"));
			ES2.Save(staffSpawnCount, this.GetIdentifier("staffSpawnCount"));
			ES2.Save(spendExperience, this.GetIdentifier("spendExperience"));
			ES2.Save(staffs, this.GetIdentifier("staffs"));
			ES2.Save(stage, this.GetIdentifier("stage"));
			ES2.Save(FiftyFeverTimer.Binary, this.GetIdentifier("FiftyFeverTimer"));
		}
		
		public void Load()
		{
			if (ES2.Exists("savedata"))
			{
				Debug.Log("Save file exists");
				// Tags must match those in Save. Values are written straight into fields, so no
				// change events fire during loading.
				tutorial = ES2.Load<bool>(this.GetIdentifier("tutorial"));
				tutorialCollection = ES2.Load<bool>(this.GetIdentifier("tutorialCollection"));
				tutorialFever = ES2.Load<bool>(this.GetIdentifier("tutorialFever"));
				prologue = ES2.Load<bool>(this.GetIdentifier("prologue"));
				challenges = ES2.LoadList<Challenge>(this.GetIdentifier("challenges"));
				clearCount = ES2.Load<int>(this.GetIdentifier("clearCount"));
				collections = ES2.LoadDictionary<Collection.rowIds, bool>(this.GetIdentifier("collections"));
				experience = ES2.Load<int>(this.GetIdentifier("experience"));
				orderOfTheBoss = ES2.Load<int>(this.GetIdentifier("orderOfTheBoss"));
				// Only the start times are restored; the timers' periods come from the Constants
				// row read in the constructor.
				orderOfTheBossRecoverTimer.Binary = ES2.Load<long>(this.GetIdentifier("orderOfTheBossRecoverTimer"));
				videoRecoverTimer.Binary = ES2.Load<long>(this.GetIdentifier("videoRecoverTimer"));
				repeat = ES2.Load<int>(this.GetIdentifier("repeat"));
				salesAmount = ES2.Load<int>(this.GetIdentifier("salesAmount"));
				staffSpawnCount = ES2.Load<int>(this.GetIdentifier("staffSpawnCount"));
				spendExperience = ES2.Load<int>(this.GetIdentifier("spendExperience"));
				staffs = ES2.LoadList<Staff>(this.GetIdentifier("staffs"));
				stage = ES2.Load<int>(this.GetIdentifier("stage"));
				FiftyFeverTimer.Binary = ES2.Load<long>(this.GetIdentifier("FiftyFeverTimer"));
		
				CheckTimer();
			}
		}
		#endregion	
				
		#region Staff
		public int StaffSpawnCount
		{
			get
			{
				return staffSpawnCount;
			}
			private set
			{
				staffSpawnCount = value;
			}
		}
		
		public int StaffCount
		{
			get
			{
				return staffs.Count;
			}
		}
		
		public int StaffNumberOfEachStaffType
		{
			get
			{
				// Rounds up: 5 spawns over 2 staff types gives 3 each.
				return (int)Mathf.Ceil((float)StaffSpawnCount / (float)StaffCount);
			}
		}
		
		public event System.EventHandler<StaffEventArgs> UpdateStaffList;
		public void AddNewStaff(StaffRow row)
		{
			if (Experience >= row._price)
			{
				if (!Contains(row))
				{
					var staff = new Staff(row.GetId());
					staffs.Add(staff);
					UpdateStaffList.SafeInvoke(this, new StaffEventArgs(staff));
					SpendExperience(row._price);
				}
			}
		}
		
		public event System.EventHandler UpdateStaffSpawnCount;
		public void AddStaffCount(StaffCountRow row)
		{
			if (Experience >= row._price)
			{
				// The price is checked here directly; UpdateStaffSpawnCount fires before the
				// deduction.
				staffSpawnCount += 1;
				UpdateStaffSpawnCount.SafeInvoke(this);
				SpendExperience(row._price);
			}
		}
		
		public event System.EventHandler<StaffEventArgs> UpdateStaffClickCount;
		public void StaffClick(StaffRow row, bool addExperienceAndSalesAmount = true)
		{
			var id = row.GetId();
			if (addExperienceAndSalesAmount)
			{
				// Doubling applies to experience only; sales are never doubled here.
				SalesAmount += row._salesamount;
				// Doubling applies to experience only; sales are never doubled here.
				EarnExperience(row._experience * (doubleEarnExperience ? 2 : 1));
			}
			// Matches on the Row reference; an unowned staff is added before counting, so the
			// click is never lost.
			var staff = staffs.Find(one =>
			{
				return one.Row == row;
			});
			if (staff == null)
			{
				staff = new Staff(id);
				staffs.Add(staff);
			}
			staff.AddClickCount();
			UpdateStaffClickCount.SafeInvoke(this, new StaffEventArgs(staff));
		}
		public class StaffEventArgs : System.EventArgs
		{
			public readonly Staff staff;
			
			public StaffEventArgs(Staff staff)
			{
				this.staff = staff;
			}
		}
		
		public bool TryStaffFail(StaffRow row)
		{
			var staff = staffs.Find(one =>
			{
				return one.Row == row;
			});
			if (staff != null)
			{
				// A roll over the staff's percentage means failure: at 80, about one roll in five
				// fails. A staff the player does not own never fails.
				if (UnityEngine.Random.Range(0f, 100f) > staff.Percentage)
				{
					return true;
				}
			}
			return false;
		}
		
		public bool Contains(StaffRow row)
		{
			var id = row.GetId();
			var count = staffs.Count(one =>
			{
				return one.Id == id;
			});
			return count != 0;
		}
		
		public Staff GetRandomStaff()
		{
			return staffs.GetRandomItem();
		}
		
		public Staff GetStaff(GoogleFu.Staff.rowIds id)
		{
			return staffs.Find(one =>
			{
				return one.Id == id;
			});
		}
		
		#endregion
		
		#region Stage
		public StageRow CurrentStageData
		{
			get
			{
				// Stage numbers are 1-based, so stage 1 reads table row 0.
				return GoogleFu.Stage.Instance.Rows[Stage - 1];
			}
		}
		
		public event System.EventHandler UpdateStage;
		public int Stage
		{
			get
			{
				return stage;
			}
			private set
			{
				// UpdateStage fires only on a real change, so assigning 1 while already on stage 1
				// raises nothing.
				if (stage != value)
				{
					stage = value;
					UpdateStage.SafeInvoke(this);
				}
			}
		}
		
		public void NextStage()
		{
			// Incremented first, so the clear bonus and the new sales cap both come from the stage
			// just entered. The fever field is cleared directly, without raising UpdateFever.
			Stage += 1;
			SalesAmount = 0;
			fever = false;
			EarnExperience(CurrentStageData._clearbonusexperience);
		}
		
		public void Bankrupt()
		{
			// The bonus is read before Stage is reset, so it comes from the stage being left.
			EarnExperience(CurrentStageData._bankruptbonusexperience);
			Repeat += 1;
			SalesAmount = 0;
			fever = false;
			Stage = 1;
			stories.Clear();
		}
		
		public void AddCollectionToFirstStage()
		{
			foreach (var one in Collection.Instance.Rows)
			{
				if (one._condition == CollectionCondition.Office.ToString())
				{
					if (one._conditionvalue == 1)
					{
						AddCollection(one);
						break;
					}
				}
			}
		}
		
		#endregion
		
		#region Story
		public void AddStory(string name)
		{
			if (!ContainsStory(name))
			{
				// Duplicate names are ignored, so each story is recorded once until Clear or
				// Bankrupt empties the list.
				stories.Add(name);
			}
		}
		
		public bool ContainsStory(string name)
		{
			var index = stories.FindIndex(one =>
			{
				return one == name;
			});
			return index != -1;
		}
		#endregion
	}
}
