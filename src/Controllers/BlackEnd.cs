/*
 * Plays a scripted ending cutscene. On start it hooks a sound-effect callback into every bone
 * animation, then runs one Play coroutine that alternates fades, typed lines from the
 * MainStoryStageBlack sheet and switches between three animations. When that finishes it unhooks
 * the callbacks. Sound effects are fired by tags inside the animations through SeEvents, while the
 * script fades out the music and the building sound itself. Play ends with the inherited Finished,
 * which clears the saved player and reloads the prologue scene.
 */
using LSLibrary.AttributeLoader;
using System.Collections;
using UnityEngine;
using SmoothMoves;
using UnityEngine.UI;
using UnityUtility;
using GoogleFu;
using System.Collections.Generic;

namespace Controllers
{
    public class BlackEnd : EndingBase
    {
        [TagComponent("Bgm", "BlackEnd")]
        private PlayBgm bgm;

        [TagComponent("Se", "BlackEndRun")]
        private PlaySe run;

        [TagComponent("Se", "BlackEndKnock")]
        private PlaySe knock;

        [TagComponent("Se", "BlackEndHandCuffs")]
        private PlaySe handCuffs;

        [TagComponent("Se", "BlackEndOpenTheDoor")]
        private PlaySe openTheDoor;

        [TagComponent("Se", "BrokenBuilding")]
        private PlaySe brokenBuilding;

        /// <summary>
        /// Play indexes elements 0, 1 and 2 and Start registers a callback on every element, so the
        /// array needs at least three animations.
        /// </summary>
        [SerializeField]
        BoneAnimation[] bones;

        [SerializeField]
        Image bottomBlack;
        [SerializeField]
        Text label;
        [SerializeField]
        Text topLabel;
        [SerializeField]
        Image topBlack;

        void Awake()
        {
            SingletonMonoBehaviour<GoogleAnalytics>.SharedInstance.Analytics.TrackAppview("BlackEnd");
        }

        IEnumerator Start()
        {
            // ユーザーアニメーションストリングコールバック ユーザーが作成したタグによって再生ごとに1回、デリゲートを呼び出す 
            // URL http://www.smoothmoves.com/forum/viewtopic.php?f=12&t=119
            foreach (var one in bones)
            {
                one.RegisterUserTriggerDelegate(SeEvents);
            }

            // Waits for the whole sequence before the delegates are removed, so animation tags
            // keep triggering sounds throughout.
            yield return StartCoroutine("Play");

            foreach (var one in bones)
            {
                one.UnregisterUserTriggerDelegate(SeEvents);
            }
        }

        IEnumerator Play()
        {
            bgm.Play();
            // Clearing topBlack reveals the scene, and then bottomBlack dims it to 25% alpha as a
            // backdrop for the text.
            yield return Fade(topBlack, 1, new Color(0, 0, 0, 0));
            yield return Fade(bottomBlack, 1, new Color(0, 0, 0, 0.25f));
            yield return ShowText(label, GetText(MainStoryStageBlack.rowIds.Line01));
            bones[0].Stop();
            bones[0].Play(1);
            yield return ShowText(label, GetText(MainStoryStageBlack.rowIds.Line02));
            yield return ShowText(label, GetText(MainStoryStageBlack.rowIds.Line03));
            // Jumps clip to its end so the first animation rests on its final pose before it is
            // hidden and the second one starts.
            bones[0].SeekEnd();
            yield return new WaitForSeconds(0.25f);
            bones[0].gameObject.SetActive(false);
            bones[1].gameObject.SetActive(true);
            bones[1].Play(0);
            yield return ShowText(label, GetText(MainStoryStageBlack.rowIds.Line04));
            yield return ShowText(label, GetText(MainStoryStageBlack.rowIds.Line05));
            bones[1].SeekEnd();
            // Waits one frame after SeekEnd before clip 1 starts on the same animation.
            yield return null;
            bones[1].Play(1);
            yield return ShowText(label, GetText(MainStoryStageBlack.rowIds.Line06));
            bones[1].SeekEnd();
            yield return new WaitForSeconds(0.25f);
            // The music fade runs alongside the following screen fade; its callback stops the
            // track and puts volume back to 1 so a later Play is audible.
            bgm.Fade(1, 0, () => {
                bgm.Stop();
                bgm.Volume = 1;
            });
            // The screen stays black because bottomBlack turns opaque in the same frame that
            // topBlack is cleared, which frees topBlack for later fades.
            yield return Fade(topBlack, 1, new Color(0, 0, 0, 1));
            bottomBlack.color = new Color(0, 0, 0, 1);
            topBlack.color = new Color(0, 0, 0, 0);
            label.text = string.Empty;
            yield return ShowText(label, GetText(MainStoryStageBlack.rowIds.Line07));
            yield return ShowText(label, GetText(MainStoryStageBlack.rowIds.Line08));
            // The building sound keeps playing across the next scene change and is faded out after
            // Line10.
            brokenBuilding.Play();
            yield return Fade(topBlack, 1, new Color(0, 0, 0, 1));
            label.text = string.Empty;
            bones[1].gameObject.SetActive(false);
            bones[2].gameObject.SetActive(true);
            bones[2].Play(0);
            // bottomBlack is cleared while topBlack still covers the screen, so the third
            // animation appears only when topBlack fades.
            bottomBlack.color = new Color(0, 0, 0, 0);
            yield return Fade(topBlack, 1, new Color(0, 0, 0, 0));
            yield return Fade(bottomBlack, 1, new Color(0, 0, 0, 0.25f));
            yield return ShowText(label, GetText(MainStoryStageBlack.rowIds.Line09));
            yield return ShowText(label, GetText(MainStoryStageBlack.rowIds.Line10));
            brokenBuilding.Fade(1, 0, () => {
                brokenBuilding.Stop();
                brokenBuilding.Volume = 1;
            });
            yield return Fade(topBlack, 1, new Color(0, 0, 0, 1));
            topBlack.color = new Color(0, 0, 0, 0);
            bottomBlack.color = new Color(0, 0, 0, 1);
            yield return ShowText(label, GetText(MainStoryStageBlack.rowIds.Line11));
            yield return Fade(topBlack, 1, new Color(0, 0, 0, 1));
            yield return Finished();
        }

        /// <summary>
        /// Tags other than these four are ignored. Knock also stops the running sound that Run
        /// started.
        /// </summary>
        public void SeEvents(UserTriggerEvent ute)
        {
            switch (ute.tag)
            {
                case "Run":
                    this.run.Play();
                    break;
                case "Knock":
                    this.knock.Play();
                    this.run.Stop();
                    break;
                case "OpenTheDoor":
                    this.openTheDoor.Play();
                    break;
                case "HandCuffs":
                    this.handCuffs.Play();
                    break;
            }
        }

        /// <summary>
        /// Looks up the row by its id in the sheet singleton and returns its _text column.
        /// </summary>
        string GetText(MainStoryStageBlack.rowIds id)
        {
            return MainStoryStageBlack.Instance.GetRow(id)._text;
        }
    }
}
