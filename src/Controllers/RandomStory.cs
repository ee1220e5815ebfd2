/*
 * Decides when to show random side stories. On start it subscribes to the player's sales updates
 * and builds a list of story class names for each StoryRandom row. Each update cancels any pending
 * check and restarts StartStory. StartStory checks the stage's show limit and sales threshold,
 * picks an unseen name at random, records it on the player and passes the matching GoogleFu sheet
 * to the view.
 */
using GoogleFu;
using LSLibrary.AttributeLoader;
using Models;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityUtility;
using Views;

namespace Controllers
{
    public class RandomStory : MonoBehaviour
    {
        [ChildComponent("RandomStory", false)]
        Views.RandomStory randomStory;

        string className = string.Empty;
        Player player;
        StoryRandomRow row;
        List<List<string>> storyNames;

        List<string> StageStoryNames
        {
            get
            {
                // Player.Stage is 1-based, so stage 1 reads storyNames[0].
                return storyNames[player.Stage - 1];
            }
        }

        void Start()
        {
            AttributeLoader.Load(this, true);
            player = SingletonMonoBehaviour<GameData>.SharedInstance.player;
            player.UpdateSalesAmount += HandleUpdateSalesAmount;

            CreateStoryClassNames();
        }

        /// <summary>
        /// Removes the handler so the player no longer calls into a destroyed component.
        /// </summary>
        void OnDestroy()
        {
            if (player != null)
            {
                player.UpdateSalesAmount -= HandleUpdateSalesAmount;
            }
        }

        void CreateStoryClassNames()
        {
            storyNames = new List<List<string>>();
            var rows = StoryRandom.Instance.Rows;
            for (var i = 0; i < rows.Count; i++)
            {
                var classNames = new List<string>();
                var row = rows[i];
                for (var j = 0; j < row._amount; j++)
                {
                    // For example, row index 1 with _amount 3 gives Stage2_1, Stage2_2 and
                    // Stage2_3.
                    classNames.Add(string.Format("Stage{0}_{1}", i + 1, j + 1));
                }
                storyNames.Add(classNames);
            }
        }

        int GetShowedCount()
        {
            var count = 0;
            foreach (var one in StageStoryNames)
            {
                if (player.ContainsStory(one))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Tries one random name per frame and retries on the next frame until it finds one the
        /// player has not seen. The chosen name is recorded on the player at once.
        /// </summary>
        IEnumerator GetDontShowStory()
        {
            var classNames = StageStoryNames;

            Debug.Log("GetDontShowStory Start");
            while (true)
            {
                className = classNames[Random.Range(0, classNames.Count)];
                if (!player.ContainsStory(className))
                {
                    Debug.Log("GetDontShowStory End " + className);
                    player.AddStory(className);
                    yield break;
                }
                yield return null;
            }
        }

        IEnumerator StartStory()
        {
            row = StoryRandom.Instance.Rows[player.Stage - 1];
            var showedCount = GetShowedCount();
            if (showedCount >= row._showcount)
            {
                yield break;
            }

            // エンディング選択出現中なら表示しない
            if (null != FindObjectOfType(typeof(EndingSelect)))
            {
                yield break;
            }

            // Spreads the stories evenly over the stage's sales. For example, _showcount 3 gives
            // steps of 0.25; after one story has been shown, the next needs PercentageSalesAmount
            // of at least 0.5.
            var onePercentage = 1.0f / (row._showcount + 1);
            var nextPercentage = onePercentage * (showedCount + 1);
            if (player.PercentageSalesAmount < nextPercentage)
            {
                yield break;
            }

            yield return StartCoroutine(GetDontShowStory());

            // Resolves the name inside the GoogleFu namespace. When no type matches, nothing is
            // shown, although the name was already added to the player.
            var type = System.Type.GetType("GoogleFu." + className);
            if (type != null)
            {
                var db = System.Activator.CreateInstance(type, true) as IGoogleFuDB;
                randomStory.Initialize(db);
            }
        }

        void HandleUpdateSalesAmount(object sender, System.EventArgs e)
        {
            // Cancels any pending StartStory or GetDontShowStory, so only the latest sales update
            // is evaluated.
            StopAllCoroutines();
            StartCoroutine(StartStory());
        }
    }
}
