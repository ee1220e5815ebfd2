/*
 * Swaps a staff's sprites for the frames of one staff type, loading all frames once into a shared
 * dictionary keyed by prefab name. Load picks a two-digit prefix from the row's position.
 * LateUpdate then replaces the first two characters of the sprite name currently shown with that
 * prefix, and scales the image to five times the sprite size.
 */
using UnityEngine;
using System.Collections.Generic;
using LSLibrary.AttributeLoader;
using GoogleFu;

namespace Views
{
	[RequireComponent(typeof(UnityEngine.UI.Image))]
	public class StaffAnimationSkinning : MonoBehaviour
	{
		const string RESOURCES_PATH = "TexturePrefabs/Staffs";
		const string IDLE = "_idle";

		[CurrentComponent]
		private UnityEngine.UI.Image image;

		static Dictionary<string, Sprite> sprites;

		string suffix;

		void Awake()
		{
			if(sprites == null)
			{
				sprites = new Dictionary<string, Sprite>();

				foreach(var go in Resources.LoadAll<GameObject>(RESOURCES_PATH))
				{
					var spriteRenderer = go.GetComponent<SpriteRenderer>();

					if(spriteRenderer != null)
					{
						var sprite = spriteRenderer.sprite;

						if(sprite != null)
						{
							// Add throws if a prefab name repeats.
							sprites.Add(go.name, sprite);
						}
					}
				}
			}
		}

		public void Load(StaffRow row)
		{
			// The position is one-based, so the third row gives "03" and the key "03_idle". A row
			// that is not found gives -1 + 1 = 0, so the prefix is "00".
			int index = GoogleFu.Staff.Instance.Rows.FindIndex(other=>other.Equals(row));
			index++;

			suffix = index.ToString("00");

			Sprite sprite;
			if(sprites.TryGetValue(suffix + IDLE, out sprite))
			{
				image.sprite = sprite;
				image.rectTransform.sizeDelta = image.sprite.rect.size * 5f;
			}
		}

		void LateUpdate()
		{
			Sprite sprite;
			if(sprites.TryGetValue(suffix + image.sprite.name.Substring(2), out sprite))
			{
				image.sprite = sprite;
			}

			image.rectTransform.sizeDelta = image.sprite.rect.size * 5f;
		}
	}
}
