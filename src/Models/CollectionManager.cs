/*
 * Awards collection entries to the shared Player as play events occur. Start subscribes to Player
 * events and to the Bankrupt events of the challenge and stage managers. Each handler fetches the
 * collection rows for one condition type and passes every row whose condition now holds to
 * Player.AddCollection. AddCollection ignores ids already present, so matching the same row again
 * changes nothing.
 */
namespace Models
{
	using UnityEngine;
	using LSLibrary.AttributeLoader;
	using Controllers;
	using GoogleFu;
	
	public class CollectionManager : MonoBehaviour
	{
		/// <summary>
		/// Both manager fields must be set before Start runs, because Start subscribes to their
		/// Bankrupt events.
		/// </summary>
		[TagComponent("ChallengeManager")]
		private ChallengeManager challengeManager;
		[TagComponent("StageManager")]
		private StageManager stageManager;
		
		/// <summary>
		/// Read from the singleton on every access, so handlers always act on the Player GameData
		/// holds at that moment.
		/// </summary>
		private Player Player
		{
			get
			{
				return GameData.SharedInstance.player;
			}
		}
		
		private void Start()
		{
			// Subscribes in Start rather than Awake so GameData.Awake has already created the
			// Player; if the Player is later replaced, these handlers stay on the old instance
			// until OnDestroy removes them.
			Player.UpdateStage += HandleUpdateStage;
			Player.UpdateStaffSpawnCount += HandleUpdateStaffSpawnCount;
			Player.UpdateStaffList += HandleUpdateStaffList;
			Player.UpdateStaffClickCount += HandleUpdateStaffClickCount;
			Player.UpdateChallenges += HandleUpdateChallenges;
			challengeManager.Bankrupt += HandleChallengeBankrupt;
			stageManager.Bankrupt += HandleStaffBankrupt;
		}
		
		private void OnDestroy()
		{
			if (Player != null)
			{
				Player.UpdateStage -= HandleUpdateStage;
				Player.UpdateStaffSpawnCount -= HandleUpdateStaffSpawnCount;
				Player.UpdateStaffList -= HandleUpdateStaffList;
				Player.UpdateStaffClickCount -= HandleUpdateStaffClickCount;
				Player.UpdateChallenges -= HandleUpdateChallenges;
			}
		}
		
		private void HandleUpdateStage(object sender, System.EventArgs e)
		{
			// Exact match on stage number: reaching stage 3 adds only the Office row whose value
			// is 3. Returning to stage 1 after a bankruptcy matches the stage-1 row again, which
			// AddCollection ignores.
			foreach (CollectionRow row in GoogleFu.Collection.Instance.GetCollection(CollectionCondition.Office))
			{
				if (Player.Stage == row._conditionvalue)
				{
					Player.AddCollection(row);
				}
			}
		}
		
		private void HandleUpdateStaffSpawnCount(object sender, System.EventArgs e)
		{
			// Threshold match: with a spawn count of 5, rows with values 3 and 5 both pass, so a
			// threshold that was skipped over is still awarded.
			foreach (CollectionRow row in GoogleFu.Collection.Instance.GetCollection(CollectionCondition.StaffCount))
			{
				if (Player.StaffSpawnCount >= row._conditionvalue)
				{
					Player.AddCollection(row);
				}
			}
		}
		
		private void HandleUpdateStaffList(object sender, Player.StaffEventArgs e)
		{
			foreach (CollectionRow row in GoogleFu.Collection.Instance.GetCollection(CollectionCondition.StaffRelease))
			{
				if (e.staff.Row.GetName() == row._id)
				{
					Player.AddCollection(row);
				}
			}
		}
		
		private void HandleUpdateStaffClickCount(object sender, Player.StaffEventArgs e)
		{
			foreach (CollectionRow row in GoogleFu.Collection.Instance.GetCollection(CollectionCondition.StaffClickCount))
			{
				// The count must equal the row value exactly. StaffClick raises the event after
				// each single increment, so a row with value 10 matches on the tenth click.
				if (e.staff.Id.ToString() == row._id)
				{
					if (e.staff.ClickCount == row._conditionvalue)
					{
						Player.AddCollection(row);
					}
				}
			}
		}
		
		/// <summary>
		/// Raised by StageManager rather than Player; the failed staff arrives in the event args.
		/// </summary>
		private void HandleStaffBankrupt(object sender, Player.StaffEventArgs e)
		{
			foreach (CollectionRow row in GoogleFu.Collection.Instance.GetCollection(CollectionCondition.StaffFail))
			{
				if (e.staff.Id.ToString() == row._id)
				{
					Player.AddCollection(row);
				}
			}
		}
		
		private void HandleUpdateChallenges(object sender, Player.ChallengesEventArgs e)
		{
			foreach (CollectionRow row in GoogleFu.Collection.Instance.GetCollection(CollectionCondition.ChallengeRelease))
			{
				if (e.row.GetName() == row._id)
				{
					Player.AddCollection(row);
				}
			}
		}
		
		private void HandleChallengeBankrupt(object sender, System.EventArgs e)
		{
			foreach (CollectionRow row in GoogleFu.Collection.Instance.GetCollection(CollectionCondition.ChallengeFail))
			{
				// The event carries no data, so the failed challenge is read from the manager's
				// current Row.
				if (challengeManager.Row.GetName() == row._id)
				{
					Player.AddCollection(row);
				}
			}
		}
	}
}
