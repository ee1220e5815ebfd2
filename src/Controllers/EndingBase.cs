/*
 * Provides the shared ending tail. _Finished clears and saves the player, destroys the current
 * GameData object, waits a frame, creates a fresh one from the prefab and loads the Prologue
 * scene.
 */
using LSLibrary.AttributeLoader;
using System.Collections;
using UnityEngine;
using Models;
using UnityUtility;

namespace Controllers
{
    public class EndingBase : StoryBase
    {
        [TagComponent("GameData", "")]
        protected GameData gameData;

        [ResourcesObject("Prefabs/GameData")]
        protected GameObject prefab;

        protected Coroutine Finished()
        {
            return StartCoroutine(_Finished());
        }

        protected IEnumerator _Finished()
        {
            // Reloads the attribute-bound fields so gameData and prefab are filled before they are
            // used.
            AttributeLoader.Load(this, true);

            SingletonMonoBehaviour<GameData>.SharedInstance.player.Clear();
            SingletonMonoBehaviour<GameData>.SharedInstance.Save();
            Destroy(gameData.gameObject);

            yield return null;

            Instantiate(prefab);

            Application.LoadLevel("Prologue");
        }
    }
}
