/*
 * A clickable pickup placed at a random spot in the movable area and animated from its row's
 * frames. Initialize loads one sprite per frame name from TexturePrefabs/Sns. Start hides the
 * image until a placement is found, then plays the frames back and forth every 0.25 s. OnClick
 * plays the pickup sound and raises Click with the item as sender.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LSLibrary.AttributeLoader;

namespace Views
{
	public class SnsDropItem : MonoBehaviour
	{
		const string RESOURCES_PATH = "TexturePrefabs/Sns";

		[TagComponent("MovableArea", "")]
		private MovableArea movableArea;
		[TagComponent("Se", "ItemPickUp")]
		private PlaySe clickSe;
		[ChildComponent("Image", false)]
		private UnityEngine.UI.Image image;

		public GoogleFu.SnsItemsRow Row { private set; get; }

		private Vector3 position;

		public event System.EventHandler Click;

		private List<Sprite> sprites = new List<Sprite>();

		public void Initialize(GoogleFu.SnsItemsRow row)
		{
			Row = row;

			foreach (var spriteName in row._animationframes)
			{
				Debug.Log(spriteName);
				var sprite = ResourcesSpriteUtility.GetSpriteFromResourcesPrefab(RESOURCES_PATH, spriteName);
				sprites.Add(sprite);
			}
		}

		IEnumerator Start()
		{
			image.enabled = false;
			while(true)
			{
				Vector3 lastPoint = movableArea.GetRandomPoint(50);
				RaycastHit hit;
				// Casts 100 units down from a random point. Only a hit with z above -2.1 is
				// accepted; otherwise it retries on the next frame.
				if (Physics.Raycast(lastPoint, Vector3.down, out hit, 100))
				{
					if (hit.point.z > -2.1f)
					{
						transform.position = hit.point;
						break;
					}
				}
				yield return null;
			}
			image.enabled = true;

			while(true)
			{
				foreach (var one in sprites)
				{
					image.sprite = one;
					image.SetNativeSize();
					yield return new WaitForSeconds(0.25f);
				}
				// Plays back without repeating the ends, e.g. 4 frames give 0,1,2,3,2,1, then 0
				// again.
				for (int i = sprites.Count - 2; i > 0 ; i--)
				{
					image.sprite = sprites[i];
					image.SetNativeSize();
					yield return new WaitForSeconds(0.25f);
				}
			}
		}

		public void OnClick()
		{
			clickSe.Play();
			Click.SafeInvoke(this);
		}
	}
}
