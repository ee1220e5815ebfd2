/*
 * Adds a light prefab under this object when the player's fever turns on, and destroys it when
 * fever turns off or the stage changes. Player is read from the shared GameData each time it is
 * used.
 */
using UnityEngine;
using UnityUtility;
using Models;
using LSLibrary.AttributeLoader;

namespace Controllers {
	public class FeverLight : MonoBehaviour {
		[ResourcesObject("Prefabs/FeverLight")]
		GameObject prefab;

		GameObject instance;

		Player Player {
			get {
				return SingletonMonoBehaviour<GameData>.SharedInstance.player;
			}
		}

		void Start()
		{
			Player.UpdateFever += HandleUpdateFever;

			Player.UpdateStage += HandleUpdateStage;
		}

		void OnDestroy()
		{
			if(Player != null)
			{
				Player.UpdateFever -= HandleUpdateFever;
				Player.UpdateStage -= HandleUpdateStage;
			}
		}

		void HandleUpdateFever(object sender, System.EventArgs e)
		{
			if(Player.Fever)
			{
				instance = Instantiate(prefab);

				// Passing false keeps the prefab's local position, rotation and scale under this
				// parent.
				instance.transform.SetParent(transform, false);
			}
			else
			{
				Destroy(instance);
			}
		}

		void HandleUpdateStage(object sender, System.EventArgs e)
		{
			Destroy(instance);
		}
	}
}
