/*
 * Provides shared story helpers. Fade tweens an Image's color with GoKit and completes when the
 * tween reports it is done. ShowText types text into a label one character per 0.1 s with a sound,
 * then waits for OnClick. A click during typing reveals the rest at once; after typing, ClickWait
 * is raised, and the next click ends the coroutine and raises Next. Only one _ShowText runs at a
 * time, because ShowText stops the previous one.
 */
using System;
using System.Collections;
using System.Text;
using LSLibrary.AttributeLoader;
using Models;
using UnityEngine;
using UnityEngine.UI;
using UnityUtility;

namespace Controllers
{
    public class StoryBase : MonoBehaviour
    {
        [TagComponent("Se", "Text")]
        PlaySe textSe;

        bool click;

        protected event EventHandler ClickWait;
        protected event EventHandler Next;

        /// <summary>
        /// Bundles the arguments, because starting a coroutine by name passes a single argument
        /// object.
        /// </summary>
        struct TextData
        {
            public Text targetLabel;
            public String text;
            public bool append;
            public TextData(Text targetLabel, string text, bool append)
            {
                this.targetLabel = targetLabel;
                this.text = text;
                this.append = append;
            }
        }

        protected Player Player
        {
            get
            {
                return SingletonMonoBehaviour<GameData>.SharedInstance.player;
            }
        }

        protected Coroutine Fade(Image target, float time, Color color)
        {
            return StartCoroutine(_Fade(target, time, color));
        }

        IEnumerator _Fade(Image target, float time, Color color)
        {
            bool finished = false;
            var tween = Go.to(
                target,
                time,
                new GoTweenConfig().colorProp("color", color));
            tween.setOnCompleteHandler(t =>
            {
                finished = true;
            });
            while (!finished)
            {
                yield return null;
            }
        }

        protected Coroutine ShowText(Text targetLabel, string text, bool append = false)
        {
            // Unity's StopCoroutine by name only stops coroutines that were started by name, which
            // is why the coroutine below is started with a string.
            StopCoroutine("_ShowText");
            return StartCoroutine("_ShowText", new TextData(targetLabel, text, append));
        }

        IEnumerator _ShowText(TextData data)
        {
            var targetLabel = data.targetLabel;
            var text = data.text;
            var append = data.append;
            StringBuilder builder = new StringBuilder();
            Debug.Log("_ShowText");
            // Clears any click made before this text so it cannot skip the typing.
            click = false;
            if (!append)
            {
                targetLabel.text = String.Empty;
            }
            // Empty text skips typing and goes straight to waiting for a click. Otherwise ten
            // characters take about one second without clicks.
            foreach (var one in text)
            {
                builder.Append(one);
                targetLabel.text = builder.ToString();
                textSe.PlayOneShot();
                yield return new WaitForSeconds(0.1f);
                // The click is checked after each wait, so the full text appears up to 0.1 s after
                // the click.
                if (click)
                {
                    targetLabel.text = text;
                    break;
                }
            }
            ClickWait.SafeInvoke(this);
            // Reset so the click that skipped typing does not also pass the wait for the next
            // click.
            click = false;
            while (!click)
            {
                yield return null;
            }
            Next.SafeInvoke(this);
        }

        public void OnClick()
        {
            Debug.Log("OnClick");
            click = true;
        }
    }
}
