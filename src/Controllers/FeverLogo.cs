/*
 * When the player's fever turns on, spawns a column of twenty logo prefabs under this object and
 * alternates their direction of travel. Turning fever off does nothing here.
 */
using UnityEngine;

using Models;
using Views;
using UnityUtility;

using LSLibrary.AttributeLoader;

namespace Controllers {
	public class FeverLogo : MonoBehaviour {
		[ResourcesObject("Prefabs/FeverLogo")]
		Views.FeverLogo prefab;

		Player Player {
			get {
				return SingletonMonoBehaviour<GameData>.SharedInstance.player;
			}
		}

		void Start()
		{
			Player.UpdateFever += HandleUpdateFever;
		}

		void OnDestroy()
		{
			if(Player != null)
			{
				Player.UpdateFever -= HandleUpdateFever;
			}
		}

		void HandleUpdateFever(object sender, System.EventArgs e)
		{
			if(Player.Fever)
			{
				Cross();
			}
		}

		private void Cross()
		{
			float position = -1500f;

			// Logos start at y -1500 and rise by 120 each, so the twentieth is at -1500 + 19 × 120
			// = 780. Even indices move right to left, odd ones left to right.
			for (int i = 0; i < 20; i++)
			{
				var instance = Instantiate(prefab);

				instance.transform.SetParent(transform);

				instance.transform.localPosition = new Vector3(0f, position, 0f);
				instance.transform.localScale = Vector3.one;
				instance.transform.localRotation = Quaternion.identity;

				if(i % 2 == 0)
				{
					instance.Initialize(Views.FeverLogo.MoveType.RightToLeft);
				}
				else
				{
					instance.Initialize(Views.FeverLogo.MoveType.LeftToRight);
				}

				position += 120f;
			}
		}
	}
}
