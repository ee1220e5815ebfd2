/*
 * Plays a short dialogue panel. Initialize reads every row named in a story table, slides the
 * panel group into view and starts a coroutine that shows the rows one after another. Each row
 * sets the left and right faces and names and greys the side that is not speaking. It then types
 * its text one character every 0.1 seconds with a sound and holds the text for a time based on its
 * length. Pause and Resume set a flag that both the typing loop and the hold loop poll. When fever
 * starts on the shared Player, Stop ends the coroutines and slides the panel out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GoogleFu;
using LSLibrary.AttributeLoader;
using Models;
using UnityEngine;
using UnityEngine.UI;
using UnityUtility;
using Text = UnityEngine.UI.Text;

namespace Views
{
    public class RandomStory : MonoBehaviour
    {
        private const string ROW_FORMAT = "Line{0:D2}";
        /// <summary>
        /// Column names read from each story row.
        /// </summary>
        private const string TEXT = "text";
        private const string LEFT_IMAGE_NAME = "leftimagename";
        private const string RIGHT_IMAGE_NAME = "rightimagename";
        private const string TALK_DIRECTION = "talkdirection";

        /// <summary>
        /// Resources path passed to ResourcesSpriteUtility when loading face sprites.
        /// </summary>
        private const string RESOURCES_PATH = "TexturePrefabs/Story/Random";

        /// <summary>
        /// Seconds between typed characters.
        /// </summary>
        private const float WORD_WAIT_TIME = 0.1f;
        /// <summary>
        /// Hold time per character once a line is typed; ReadEndWait raises any total below 2
        /// seconds to 2.
        /// </summary>
        private const float WORD_READ_TIME = 0.05f;

        [ChildComponent("Group", true)] private RectTransform group;
        [ChildComponent("LeftFace", true)] private Image leftFace;
        [ChildComponent("RightFace", true)] private Image rightFace;
        [ChildComponent("Text", true)] private Text textLabel;
        [ChildComponent("LeftName", true)] private Text leftName;
        [ChildComponent("RightName", true)] private Text rightName;

        [TagComponent("Se", "Text")] private PlaySe textSe;

        /// <summary>
        /// Polled by the typing and hold loops; Initialize clears it so that a new story starts
        /// unpaused.
        /// </summary>
        private bool pause = false;

        private Player Player
        {
            get { return GameData.SharedInstance.player; }
        }

        /// <summary>
        /// Rebuilt on each Initialize, in the order of the table's rowNames.
        /// </summary>
        private List<IGoogleFuRow> rows = new List<IGoogleFuRow>();

        /// <summary>
        /// Fields are filled here, so they are usable before Start. Bonus mode hides the panel until
        /// this panel is destroyed.
        /// </summary>
        private void Awake()
        {
            AttributeLoader.Load(this, true);

            textLabel.text = string.Empty;
            // Subscribed here and removed in OnDestroy, so a destroyed panel stops receiving fever
            // changes.
            Player.UpdateFever += HandleUpdateFever;
        }

        private void OnDestroy()
        {
            if (Player != null)
            {
                Player.UpdateFever -= HandleUpdateFever;
            }
        }

        private void HandleUpdateFever(object sender, EventArgs e)
        {
            // Only entering fever stops the story. Leaving it does nothing, and a later Initialize
            // starts playback again.
            if (Player.Fever)
            {
                Stop();
            }
        }

        public void Initialize(IGoogleFuDB story)
        {
            // No story starts while fever is on, and any story already playing is left as it is.
            if (Player.Fever == true)
            {
                return;
            }

            rows.Clear();
            // rowNames is read by reflection as a field of the concrete table type; if there is no
            // such field, GetField returns null and this line throws.
            var rowNames = (string[])story.GetType().GetField("rowNames").GetValue(story);
            foreach (var line in rowNames)
            {
                rows.Add(story.GetGenRow(line));
            }
            pause = false;
            leftFace.sprite = null;
            rightFace.sprite = null;
            // Tweens the group's anchoredPosition to 0,0 over 0.25 seconds to show it; Stop and
            // the end of ProcessLines move it back to y 190.
            Go.to(group, 0.25f, new GoTweenConfig().vector2Prop("anchoredPosition", new Vector2(0f, 0f)));
            // Stops a story that is already running, so that two sequences of lines do not run
            // interleaved.
            StopAllCoroutines();
            StartCoroutine(ProcessLines());
        }

        public void Pause()
        {
            pause = true;
            Debug.Log("RandomStory Pause ");
        }

        public void Resume()
        {
            pause = false;
            Debug.Log("RandomStory Resume");
        }

        public void Stop()
        {
            StopAllCoroutines();
            Go.to(group, 0.25f, new GoTweenConfig().vector2Prop("anchoredPosition", new Vector2(0f, 190f)));
        }

        private IEnumerator ProcessLines()
        {
            foreach (var row in rows)
            {
                // Waiting on the nested coroutine makes each row finish typing and holding before
                // the next one begins.
                yield return StartCoroutine(ProcessLine(row));
            }
            // After the last row the panel slides out, the same as Stop.
            Go.to(group, 0.25f, new GoTweenConfig().vector2Prop("anchoredPosition", new Vector2(0f, 190f)));
        }

        /// <summary>
        /// Sets the sprite and speaker name only when the row names an image. An empty name keeps
        /// the previous sprite and name, and the face is hidden while it has no sprite. A face that
        /// is not speaking is tinted grey at 0.5.
        /// </summary>
        private void SetFace(IGoogleFuRow row, Image face, UnityEngine.UI.Text name, string faceId, bool enable)
        {
            var imageName = row.GetStringData(faceId);
            if (string.IsNullOrEmpty(imageName) == false)
            {
                face.sprite = ResourcesSpriteUtility.GetSpriteFromResourcesPrefab(RESOURCES_PATH, imageName);
                var id = StoryStaffNames.Instance.GetId(imageName);
                // The displayed name comes from StoryStaffNames, looked up by the id of the image
                // name.
                name.text = StoryStaffNames.Instance.GetRow(id).GetLocalizeText();
            }
            face.gameObject.SetActive(face.sprite != null);

            face.color = enable ? Color.white : new Color(0.5f, 0.5f, 0.5f);
        }

        /// <summary>
        /// Waits at least 2 seconds of unpaused frame time; frames spent paused do not count down.
        /// </summary>
        private IEnumerator ReadEndWait(float time)
        {
            if (time < 2f)
            {
                time = 2f;
            }

            while (time > 0f)
            {
                yield return null;
                while (pause)
                {
                    yield return null;
                }
                time -= Time.deltaTime;
            }
        }

        private IEnumerator ProcessLine(IGoogleFuRow row)
        {
            textLabel.text = string.Empty;
            // The talkdirection cell must hold an enum name exactly, such as Left, Right, Both or
            // None, or Enum.Parse throws.
            var direction = (TalkDirection)Enum.Parse(typeof(TalkDirection), row.GetStringData(TALK_DIRECTION));
            // The left face is lit for Left or Both and the right for Right or Both; None greys
            // both.
            SetFace(row, leftFace, leftName, LEFT_IMAGE_NAME, direction == TalkDirection.Left || direction == TalkDirection.Both);
            SetFace(row, rightFace, rightName, RIGHT_IMAGE_NAME, direction == TalkDirection.Right || direction == TalkDirection.Both);

            var text = row.GetStringData(TEXT);
            for (var i = 0; i < text.Length; ++i)
            {
                // Each step appends one character, plays the text sound and waits 0.1 seconds, so
                // 20 characters take about 2 seconds to type.
                textLabel.text += text[i];
                textSe.PlayOneShot();
                yield return new WaitForSeconds(WORD_WAIT_TIME);
                while (pause)
                {
                    yield return null;
                }
            }

            // Example: 30 characters give 30 × 0.05 = 1.5 seconds, which is raised to 2; 60
            // characters give 3 seconds.
            yield return StartCoroutine(ReadEndWait(text.Length * WORD_READ_TIME));
        }

        private enum TalkDirection
        {
            Left,
            Right,
            Both,
            None
        }
    }
}
