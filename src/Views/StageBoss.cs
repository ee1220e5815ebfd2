/*
 * Animates the stage boss image with two sprites and plays a punch sound. Start moves the canvas
 * to the Bg sorting layer, subscribes to the Player's stage and fever events and starts the Normal
 * loop. Each event hides the balloon, stops all coroutines and starts Normal, or Fever while fever
 * is on. Normal waits a random 3 to 20 seconds, shows a balloon for 3 seconds and plays two quick
 * sprite swaps with sound. Fever repeats a faster double swap every second while changing the
 * balloon. The sound is skipped while an object of any of four view types exists or the main story
 * is playing.
 */
using System.Collections;
using Controllers;
using LSLibrary.AttributeLoader;
using Models;
using UnityEngine;
using UnityEngine.UI;
using UnityUtility;

namespace Views
{
    [RequireComponent(typeof (Image))]
    public class StageBoss : MonoBehaviour
    {
        [CurrentComponent] private Canvas canvas;

        [TagComponent("Se", "BossPunch")] private PlaySe se;

        [TagComponent("MainStory", "")] private MainStory mainStory;

        [CurrentComponent] private Image image;

        [ChildComponent(false)] private StageBossBalloon balloon;

        /// <summary>
        /// Index 0 is shown between beats and index 1 briefly on each beat, so at least two entries
        /// are needed.
        /// </summary>
        [SerializeField] private Sprite[] sprites;

        private Player Player
        {
            get { return GameData.SharedInstance.player; }
        }

        private void Start()
        {
            // overrideSorting lets this nested canvas use its own sorting layer instead of its
            // parent's.
            canvas.overrideSorting = true;
            canvas.sortingLayerName = "Bg";

            Player.UpdateStage += HandleUpdateStage;
            Player.UpdateFever += HandleUpdateFever;
            // The loops are started by name here and in the handlers; StopAllCoroutines ends them
            // together with any running Balloon.
            StartCoroutine("Normal");
        }

        private void OnDestroy()
        {
            if (Player != null)
            {
                Player.UpdateStage -= HandleUpdateStage;
                Player.UpdateFever -= HandleUpdateFever;
            }
        }

        private void HandleUpdateFever(object sender, System.EventArgs e)
        {
            balloon.Hide();
            // Stopping everything also cancels a pending Balloon before it can hide itself, which
            // is why the balloon is hidden first.
            StopAllCoroutines();

            if (Player.Fever)
            {
                StartCoroutine("Fever");
            }
            else
            {
                StartCoroutine("Normal");
            }
        }

        /// <summary>
        /// A stage change always returns to the Normal loop, even while fever is on.
        /// </summary>
        private void HandleUpdateStage(object sender, System.EventArgs e)
        {
            balloon.Hide();
            StopAllCoroutines();
            StartCoroutine("Normal");
        }

        private IEnumerator Normal()
        {
            image.sprite = sprites[0];
            while (true)
            {
                // With float arguments Random.Range includes both ends, so the wait is anywhere
                // from 3 to 20 seconds.
                yield return new WaitForSeconds(Random.Range(3f, 20f));
                // Not waited on, so the balloon's 3 seconds overlap the two beats that follow.
                StartCoroutine(Balloon());
                // とんと
                image.sprite = sprites[1];
                yield return new WaitForSeconds(0.2f);
                image.sprite = sprites[0];
                PlaySe();
                yield return new WaitForSeconds(0.2f);
                // とんと
                image.sprite = sprites[1];
                yield return new WaitForSeconds(0.2f);
                image.sprite = sprites[0];
                PlaySe();
            }
        }

        private IEnumerator Balloon()
        {
            balloon.Show();
            yield return new WaitForSeconds(3f);
            balloon.Hide();
        }

        private IEnumerator Fever()
        {
            image.sprite = sprites[0];
            while (true)
            {
                // One Fever cycle lasts 1 + 0.1 + 0.1 + 0.1 = 1.3 seconds, with two sounds and one
                // balloon change.
                yield return new WaitForSeconds(1f);
                balloon.Change();
                // ぽっぽっぽ
                image.sprite = sprites[1];
                yield return new WaitForSeconds(0.1f);
                image.sprite = sprites[0];
                PlaySe();
                yield return new WaitForSeconds(0.1f);

                // ぽっぽっぽ
                image.sprite = sprites[1];
                yield return new WaitForSeconds(0.1f);
                image.sprite = sprites[0];
                PlaySe();
            }
        }

        private void PlaySe()
        {
            // FindObjectOfType searches the loaded scenes for an active object of each type, and
            // finding any one mutes this beat.
            if (FindObjectOfType(typeof(Affaire)) != null)
            {
                return;
            }

            if (FindObjectOfType(typeof(Collection)) != null)
            {
                return;
            }

            if (FindObjectOfType(typeof(DialogBase)) != null)
            {
                return;
            }

            if (FindObjectOfType(typeof(EndingSelect)) != null)
            {
                return;
            }

            if (mainStory.IsPlaying == true)
            {
                return;
            }

            se.Play();
        }
    }
}
