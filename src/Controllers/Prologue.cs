/*
 * Plays the opening story. Awake loads the attribute fields and hides ad icons. Start runs the
 * scripted sequence of fades, typed lines from MainStoryPrologue and the bone animation.
 * SakuraFadeOut runs beside it and fades the overlay to black once clip 1 passes frame 40. At the
 * end the music fades out, the player's prologue flag is set and the Main scene loads.
 */
using System;
using System.Collections;
using Ad;
using LSLibrary.AttributeLoader;
using Models;
using GoogleFu;
using SmoothMoves;
using UnityEngine;
using UnityEngine.UI;
using UnityUtility;

namespace Controllers
{
    public class Prologue : StoryBase
    {
        [TagComponent("Bgm", "Prologue")]
        private PlayBgm bgm;

        [TypeComponent("")]
        IconManager iconManager;

        [SerializeField]
        BoneAnimation bone;

        [SerializeField]
        Image black;
        [SerializeField]
        Text label;
        [SerializeField]
        Text topLabel;
        [SerializeField]
        Image topBlack;

        void Awake()
        {
            AttributeLoader.Load(this, true);
            SingletonMonoBehaviour<GoogleAnalytics>.SharedInstance.Analytics.TrackAppview("Prologue");
            // Icons are hidden only when an IconManager was found.
            if (iconManager != null)
            {
                iconManager.Hide();
            }
        }

        IEnumerator Start()
        {
            // Runs in parallel. It first waits until clip 1 starts on the bone animation further
            // down.
            StartCoroutine("SakuraFadeOut");
            bgm.Play();
            ClearLabel();
            yield return Fade(black, 1, new Color(0, 0, 0, 0));
            // Raises the overlay from transparent to 25% alpha as a backdrop for the typed lines.
            yield return Fade(black, 0.5f, new Color(0, 0, 0, 0.25f));
            yield return ShowText(label, GetText(MainStoryPrologue.rowIds.Line01));
            yield return ShowText(label, GetText(MainStoryPrologue.rowIds.Line02));
            yield return ShowText(label, GetText(MainStoryPrologue.rowIds.Line03));
            yield return ShowText(label, GetText(MainStoryPrologue.rowIds.Line04));
            ClearLabel();
            yield return Fade(black, 0.5f, new Color(0, 0, 0, 0));
            bone.Play(1);
            // Holds the sequence until clip 1 reaches frame 21, then dims the scene and shows the
            // top line.
            while (bone[1].frameInt < 21)
            {
                yield return null;
            }
            yield return Fade(black, 0.5f, new Color(0, 0, 0, 0.25f));
            // Not awaited, so the loop below waits for the clip to stop while the text types. The
            // next ShowText stops this one through StopCoroutine, even if it is still waiting for
            // a click.
            ShowText(topLabel, GetText(MainStoryPrologue.rowIds.Line05));
            while (bone[1].enabled)
            {
                yield return null;
            }
            ClearLabel();
            yield return ShowText(label, GetText(MainStoryPrologue.rowIds.Line06));
            yield return Fade(topBlack, 1, new Color(0, 0, 0, 1));
            // The volume is restored to 1 after Stop, so the music is audible the next time it
            // plays.
            yield return bgm.Fade(1, 0);
            bgm.Stop();
            bgm.Volume = 1;
            // Sets the flag before the scene change, so the Main scene can read it.
            Player.prologue = true;
            Application.LoadLevel("Main");
        }

        IEnumerator SakuraFadeOut()
        {
            while (!bone[1].enabled)
            {
                yield return null;
            }
            while (bone[1].frameInt < 40)
            {
                yield return null;
            }
            Fade(black, 2, new Color(0, 0, 0, 1));
        }

        string GetText(MainStoryPrologue.rowIds id)
        {
            return MainStoryPrologue.Instance.GetRow(id)._text;
        }

        void ClearLabel()
        {
            label.text = String.Empty;
            topLabel.text = String.Empty;
        }
    }
}
