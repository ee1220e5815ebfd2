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

		void Awake()
		{
			AttributeLoader.Load(this, true);
		}

		void Start()
		{
			var player = Models.GameData.SharedInstance.player;

			// Shows Repeat + 1, so a repeat count of 0 is displayed as 1.
			repeatCount.Modify = text => string.Format(text, player.Repeat + 1);
			repeatCount.UpdateText();
			// These lambdas are never unsubscribed and hold this header for the player's lifetime.
			player.UpdateRepeat += (sender, e) => {
				repeatCount.UpdateText();
			};

			stageName.text = Localize.SharedInstance.GetText(player.CurrentStageData._namelocalizeid);

			player.UpdateStage += (sender, e) => {
				stageName.text = Localize.SharedInstance.GetText(player.CurrentStageData._namelocalizeid);
			};

			bpLocalize.Modify = text => string.Format(text, player.Experience);
			bpLocalize.UpdateText();
			player.UpdateExperience += (sender, e) => {
				bpLocalize.UpdateText();
			};

			player.UpdateSalesAmount += (sender, e) => {
				var size = salesMeter.rectTransform.sizeDelta;
				// The meter is 590 units at full; 0.5 gives 295. The value is assumed to be a 0..1
				// fraction.
				salesMeter.rectTransform.sizeDelta = new Vector2(590 * player.PercentageSalesAmount, size.y);
			};
			// Applies the current amount once, since the event fires only on later changes.
			var s = salesMeter.rectTransform.sizeDelta;
			salesMeter.rectTransform.sizeDelta = new Vector2(590 * player.PercentageSalesAmount, s.y);
		}
	}
}
