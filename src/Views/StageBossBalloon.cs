/*
 * Shows a speech balloon whose sprite is drawn at random from one of two sets of prefabs loaded
 * from Resources, the set being chosen by whether the shared Player is in fever. The sets are
 * static, so they load once, in the first Awake of any instance, and are shared by all instances.
 */
using LSLibrary.AttributeLoader;
using Models;
using UnityEngine;
using UnityEngine.UI;
using UnityUtility;
using Random = UnityEngine.Random;

namespace Views
{
    public class StageBossBalloon : MonoBehaviour
    {
        private const string NORMAL_RESOURCES_PATH = "TexturePrefabs/PresidentBalloons";
        private const string FEVER_RESOURCES_PATH = "TexturePrefabs/FeverPresidentBalloons";
        [CurrentComponent] private Image image;

        /// <summary>
        /// SpriteRenderer components of the loaded prefabs; only their sprite is used.
        /// </summary>
        private static SpriteRenderer[] normalBalloons;

        private static SpriteRenderer[] feverBalloons;

        private void Awake()
        {
            // Both arrays load together, so checking one of them is enough.
            if (normalBalloons == null)
            {
                normalBalloons = Resources.LoadAll<SpriteRenderer>(NORMAL_RESOURCES_PATH);
                feverBalloons = Resources.LoadAll<SpriteRenderer>(FEVER_RESOURCES_PATH);
            }
        }

        private void Start()
        {
            // Hidden at start; both Show and Change enable it.
            image.enabled = false;
        }

        public void Show()
        {
            Change();
            image.enabled = true;
        }

        public void Hide()
        {
            image.enabled = false;
        }

        public void Change()
        {
            Sprite sprite;
            if (GameData.SharedInstance.player.Fever == true)
            {
                // With int arguments Random.Range excludes the maximum, giving an index from 0 to
                // Length - 1; an empty set makes the index access throw.
                sprite = feverBalloons[Random.Range(0, feverBalloons.Length)].sprite;
            }
            else
            {
                sprite = normalBalloons[Random.Range(0, normalBalloons.Length)].sprite;
            }
            image.enabled = true;
            image.sprite = sprite;
            // SetNativeSize resizes the image to the sprite's pixel size.
            image.SetNativeSize();
        }
    }
}
