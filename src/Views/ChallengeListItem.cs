/*
 * A purchasable list entry for one challenge row. It redraws itself whenever the player's
 * challenges change, and it listens for those changes only while enabled. Its look is worked out
 * from the row's index and the challenges the player owns. Buying is allowed only when the player
 * can spend the row's price.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using LSLibrary.AttributeLoader;
	using GoogleFu;

	public class ChallengeListItem : BuyableListItemBase
	{
		public ChallengeRow Row { get; private set; }

		[SerializeField]
		private Sprite openBackground;

		[SerializeField]
		private Sprite closeBackground;

		[ChildComponent(false)]
		private Button button;

		[ChildComponent("Background", false)]
		private Image background;

		[ChildComponent("Display", false)]
		private Image display;

		[ChildComponent("Description", false)]
		private Text descriptionLabel;

		[ChildComponent("Seal", false)]
		private Image seal;

		[ChildComponent("Price", false)]
		private TextLocalize priceLocalize;

		[ChildComponent("Price", false)]
		private Text priceLabel;

		[ChildComponent("Group", false)]
		private GameObject group;

		private const string RESOURCES_PATH = "TexturePrefabs/ChallengeList";

		public void Initialize(ChallengeRow row)
		{
			Row = row;

			UpdateView();

			priceLocalize.Modify = (text) =>
			{
				return string.Format(text, Row._price);
			};

			descriptionLabel.text = global::Localize.SharedInstance.GetText(Row._titlelocalizeid);
		}

		protected override bool CanBuy()
		{
			return Player.CanSpend(Row._price);
		}

		/// <summary>
		/// The view first resets to the owned or first-row state: open background, seal and
		/// description visible, price hidden and button disabled.
		/// </summary>
		private void UpdateView()
		{
			descriptionLabel.gameObject.SetActive(true);
			seal.gameObject.SetActive(true);
			background.sprite = openBackground;
			priceLocalize.gameObject.SetActive(false);
			group.SetActive(true);

			button.interactable = false;
			priceLabel.color = Color.red;

			// Only a row that is past index 0 and not yet owned changes from that state. If the
			// previous row is not owned, this row is drawn closed with its group hidden. Otherwise
			// the seal is removed, the price is shown and the button is enabled. For example,
			// index 2 with row 1 owned becomes buyable.
			if (GoogleFuChallengeRowExtensions.GetIndex(Row) != 0 && !Player.Contains(Row))
			{
				if (!Player.Contains(GoogleFuChallengeRowExtensions.GetPrev(Row)))
				{
					background.sprite = closeBackground;
					group.SetActive(false);
				}
				else
				{
					seal.gameObject.SetActive(false);
					priceLocalize.gameObject.SetActive(true);
					button.interactable = true;
				}
			}

			display.sprite = ResourcesSpriteUtility.GetSpriteFromResourcesPrefab(RESOURCES_PATH, Row._listimage);
		}

		private void HandleUpdateChallenges(object sender, System.EventArgs e)
		{
			UpdateView();
		}

		private void OnEnable()
		{
			Player.UpdateChallenges += HandleUpdateChallenges;
		}

		private void OnDisable()
		{
			Player.UpdateChallenges -= HandleUpdateChallenges;
		}
	}
}
