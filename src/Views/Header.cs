/*
 * Keeps the stage header in sync with the player. Start fills in the repeat count, stage name,
 * experience and sales meter, then hooks one player event per item so each is redrawn when it
 * changes. The Modify lambdas read the player at every UpdateText, so the handlers only rerun it.
 * OnDestroy unhooks all four, guarded for a header destroyed before Start set the player.
 */
using UnityEngine;
using UnityEngine.UI;
using LSLibrary.AttributeLoader;

namespace Views
{
	public class Header : MonoBehaviour
	{
		[ChildComponent("RepeatCount", false)]
		TextLocalize repeatCount;
		[ChildComponent("StageName", false)]
		Text stageName;
		[ChildComponent("BpLabel", false)]
		TextLocalize bpLocalize;
		[ChildComponent("SalesMeterCurrent", false)]
		Image salesMeter;

		Models.Player player;

		void Awake()
		{
			AttributeLoader.Load(this, true);
		}

		void Start()
		{
			player = Models.GameData.SharedInstance.player;

			// Repeat is shown one-based, so a Repeat of 0 reads as 1.
			repeatCount.Modify = text => string.Format(text, player.Repeat + 1);
			repeatCount.UpdateText();
			// The handlers are removed in OnDestroy, so the player does not hold this header.
			player.UpdateRepeat += HandleUpdateRepeat;

			stageName.text = Localize.SharedInstance.GetText(player.CurrentStageData._namelocalizeid);

			player.UpdateStage += HandleUpdateStage;

			bpLocalize.Modify = text => string.Format(text, player.Experience);
			bpLocalize.UpdateText();
			player.UpdateExperience += HandleUpdateExperience;

			player.UpdateSalesAmount += HandleUpdateSalesAmount;
			var size = salesMeter.rectTransform.sizeDelta;
			// The width is 590 times PercentageSalesAmount, e.g. 0.25 gives 147.5; the height is
			// kept.
			salesMeter.rectTransform.sizeDelta = new Vector2(590 * player.PercentageSalesAmount, size.y);
		}

		void OnDestroy()
		{
			if (player != null)
			{
				player.UpdateRepeat -= HandleUpdateRepeat;
				player.UpdateStage -= HandleUpdateStage;
				player.UpdateExperience -= HandleUpdateExperience;
				player.UpdateSalesAmount -= HandleUpdateSalesAmount;
			}
		}

		void HandleUpdateRepeat(object sender, System.EventArgs e)
		{
			repeatCount.UpdateText();
		}

		void HandleUpdateStage(object sender, System.EventArgs e)
		{
			stageName.text = Localize.SharedInstance.GetText(player.CurrentStageData._namelocalizeid);
		}

		void HandleUpdateExperience(object sender, System.EventArgs e)
		{
			bpLocalize.UpdateText();
		}

		void HandleUpdateSalesAmount(object sender, System.EventArgs e)
		{
			// Same width formula as in Start.
			var size = salesMeter.rectTransform.sizeDelta;
			salesMeter.rectTransform.sizeDelta = new Vector2(590 * player.PercentageSalesAmount, size.y);
		}
	}
}
