/*
 * A list tile for one collection row, with three image states. It shows a lock sprite if the entry
 * has not been added for the player, its list image if it is unlocked, and a default sprite if it
 * is added but still locked. It subscribes to both of the player's collection events in Start and
 * refreshes the image on either one.
 */
namespace Views
{
	using UnityEngine;
	using UnityEngine.UI;
	using LSLibrary.AttributeLoader;
	using GoogleFu;

	public class CollectionListItem : ListItemBase
	{
		public CollectionRow Row { get; private set; }

		private const string RESOURCES_PATH = "TexturePrefabs/CollectionList";

		[SerializeField]
		private Sprite lockSprite;

		[SerializeField]
		private Sprite defaultSprite;

		[ChildComponent(false)]
		private Image image;

		[TagComponent("Se", "OpenCard")]
		private PlaySe se;

		public void Initialize(CollectionRow row)
		{
			Row = row;
		}

		/// <summary>
		/// Row must already be set through Initialize, because UpdateImage reads it here.
		/// </summary>
		private void Start()
		{
			Player.UpdateCollectionFlag += HandleUpdateCollectionFlag;
			Player.UpdateCollections += HandleUpdateCollections;
			UpdateImage();
		}

		private void OnDisable()
		{
			Player.UpdateCollectionFlag -= HandleUpdateCollectionFlag;
			Player.UpdateCollections -= HandleUpdateCollections;
		}

		private void HandleUpdateCollectionFlag(object sender, System.EventArgs e)
		{
			UpdateImage();
		}

		private void HandleUpdateCollections(object sender, System.EventArgs e)
		{
			Debug.Log("HandleUpdateCollections");
			UpdateImage();
		}

		private void UpdateImage()
		{
			if (!Player.IsAddCollection(Row))
			{
				image.sprite = lockSprite;
			}
			else if (Player.IsUnlockCollection(Row))
			{
				image.sprite = ResourcesSpriteUtility.GetSpriteFromResourcesPrefab(RESOURCES_PATH, Row._listimage);
			}
			else
			{
				image.sprite = defaultSprite;
			}
		}

		protected override PlaySe SelectSe()
		{
			// Locked tiles play the base click sound, and all other tiles play the card-opening
			// sound.
			return image.sprite == lockSprite ? clickSe : se;
		}
	}
}
