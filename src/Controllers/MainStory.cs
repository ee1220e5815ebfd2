/*
 * Shows a one-page story screen between stages. Play builds the GoogleFu sheet of the given type
 * and reads the Text column of row Line01. When that text is non-empty, Play starts _Play, which
 * shows the text over a background chosen from StoryMain by the type's name. _Play waits for
 * OnNext, fades out the music, fades the black overlay to opaque, raises Finished and hides the
 * group. The ClickWait handler shows the Next button once StoryBase finishes typing.
 */
using GoogleFu;
using LSLibrary.AttributeLoader;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Views;

namespace Controllers
{
    public class MainStory : StoryBase
    {
        const string RESOURCES_PATH = "TexturePrefabs/Story/Main";

        [TagComponent("Bgm", "Stage_To_Stage")]
        PlayBgm bgm;
        [ChildComponent("Text", true)]
        Text label;
        [ChildComponent("CenterImage", true)]
        Image centerImage;
        [ChildComponent("Black", true)]
        Image black;
        [ChildComponent("Group", true)]
        GameObject group;
        [ChildComponent("Next", true)]
        GameObject next;
        [TagComponent("Se", "Click")]
        protected PlaySe clickSe;

        bool nextClicked;

        public event EventHandler Finished;

        /// <summary>
        /// True from the moment _Play activates the group until after Finished has been raised.
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                return group.activeSelf;
            }
        }

        void Start()
        {
            group.SetActive(false);

            ClickWait += (sender, e) => {
                nextClicked = false;
                next.SetActive(true);
            };
        }

        public void Play(Type type)
        {
            var db = Activator.CreateInstance(type, true) as IGoogleFuDB;
            if (db != null)
            {
                var row1 = db.GetGenRow("Line01");
                var text = row1.GetStringData("Text");
                if (!String.IsNullOrEmpty(text))
                {
                    // Starts the overlay almost transparent (0.25 / 64 = 0.00390625 alpha), ready
                    // for the fade to opaque at the end.
                    black.color = new Color(0, 0, 0, 0.25f / 64);
                    StartCoroutine(_Play(text));
                }
            }
            // Runs even when the sheet cannot be built or its text is empty; in that case only the
            // sprite changes and the group stays hidden.
            var rowMain = StoryMain.Instance.GetRow(type.Name);
            centerImage.sprite = ResourcesSpriteUtility.GetSpriteFromResourcesPrefab(RESOURCES_PATH, rowMain._bgname);
        }

        IEnumerator _Play(string text)
        {
            group.SetActive(true);
            bgm.Play();
            // Not awaited: typing runs while the loop below waits, so OnNext can end the screen
            // before the text is fully shown.
            ShowText(label, text);
            // Discards any earlier click so only a click made on this screen counts.
            nextClicked = false;
            while (!nextClicked)
            {
                yield return null;
            }
            next.SetActive(false);
            bgm.Fade(1, 0, () => {
                bgm.Stop();
                bgm.Source.volume = 1;
            });
            yield return Fade(black, 1, new Color(0, 0, 0, 1));
            // Raised before the group is hidden, so listeners still see IsPlaying as true.
            Finished.SafeInvoke(this);
            group.SetActive(false);
        }

        public void OnNext()
        {
            nextClicked = true;
            clickSe.PlayOneShot();
        }
    }
}
