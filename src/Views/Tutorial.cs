/*
 * Shows a sequence of tutorial background images loaded from StreamingAssets. Start loads the
 * first image into the background, also keeping it as the block sprite, and then preloads the
 * second into a cache. Next shows the cached image and starts loading the one after it. The index
 * field steps through the suffix list from GenerateSuffxes, which subclasses override to choose
 * their own pages. Once the index reaches the end of the list, loads finish without calling back.
 */
using System;
using System.Collections;
using LSLibrary.AttributeLoader;
using Models;
using UnityEngine;
using UnityUtility;
using Text = UnityEngine.UI.Text;
using System.IO;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace Views
{
    public class Tutorial : MonoBehaviour
    {
        public event EventHandler Click;

        [ChildComponent(false)]
        [HideInInspector]
        public Text text;

        [ChildComponent(false)] private Image background;

        private Sprite blockSprite;

        /// <summary>
        /// The next image, already loaded, so that Next can swap it in without waiting.
        /// </summary>
        private Sprite cache;

        private IEnumerator nextBackground;

        /// <summary>
        /// Position in the suffix list of the next image to load; every started load advances it by
        /// one, even when the request fails.
        /// </summary>
        private int index = 0;

        private IEnumerator Start()
        {
            background.gameObject.SetActive(false);
            Debug.Log("Start1");
            // The first load is awaited before the second starts, because starting a load stops
            // the running named coroutine and both loads share the index.
            yield return LoadNextBg(sprite =>
            {
                background.sprite = sprite;
                blockSprite = sprite;
                Debug.Log("Start Background: " + sprite.name);
            });
            Debug.Log("Start2");
            yield return LoadNextBg(sprite =>
            {
                cache = sprite;

                Debug.Log("Start Cache: " + sprite.name);
            });
        }

        public void Play()
        {
            background.gameObject.SetActive(true);
        }

        public void OnClick()
        {
            Click.SafeInvoke(this);
            Debug.Log("Tutorial Click");
        }

        public void Next()
        {
            // If the preload has not finished yet, cache still holds the image shown before.
            background.sprite = cache;

            Resources.UnloadUnusedAssets();

            // Not waited on, so a second Next before this finishes stops this load, and the index
            // it used is already spent.
            LoadNextBg(sprite =>
            {
                cache = sprite;

                Debug.Log("Next: " + sprite.name);

                text.text = string.Empty;

                Resources.UnloadUnusedAssets();
            });
        }

        private Coroutine LoadNextBg(Action<Sprite> finished)
        {
            // Only one load runs at a time; starting the coroutine by name is what lets this line
            // stop the previous one.
            StopCoroutine("_LoadNextBg");

            return StartCoroutine("_LoadNextBg", finished);
        }

        protected IEnumerator _LoadNextBg(Action<Sprite> finished)
        {
            var suffixes = GenerateSuffxes();
            // Past the last suffix, nothing loads and finished is never called.
            if (suffixes.Length == index)
            {
                yield break;
            }
            var name = string.Format("tutorial_{0}.png", suffixes[index++]);

            #region path取得手段妥協
            // WWW needs a URL: a plain file path (Editor, iOS) gets the file scheme; a path that is
            // already a URL (Android's jar:file://) is used as it is.
            var path = Application.streamingAssetsPath;

            if (!path.Contains("://"))
            {
                path = "file://" + Application.streamingAssetsPath;
            }
            Debug.Log(path);
            #endregion path取得手段妥協

            path = Path.Combine(path, name);

            Debug.LogWarning(path);

            var www = new WWW(path);

            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                var size = new Vector2(250, 334);


                // The sprite takes a fixed 250 by 334 pixel rect from the bottom-left corner of
                // the texture, with its pivot at the rect's centre.
                var sprite = Sprite.Create(www.texture, new Rect(0, 0, size.x, size.y), new Vector2(0.5f, 0.5f));

                finished(sprite);
            }
            else
            {
                Debug.LogWarning(www.error);
            }
            // Disposed on both the success and the error path, once the result has been read.
            www.Dispose();
        }

        /// <summary>
        /// Page order for the base tutorial; each suffix becomes a file named
        /// tutorial_&lt;suffix&gt;.png.
        /// </summary>
        protected virtual string[] GenerateSuffxes()
        {
            return new[]
            {
                "01",
                "02",
                "uri",
                "03",
                "pb",
                "04",
                "08",
                "09",
                "05",
            };
        }

        /// <summary>
        /// Shows the first page again, the sprite kept from Start.
        /// </summary>
        public void Block()
        {
            background.sprite = blockSprite;

            Debug.Log("Block: " + background.sprite.name);
        }
    }
}
