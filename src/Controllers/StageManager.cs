/*
 * Runs the in-stage flow. It loads the current stage prefab and reacts to the player's fever and
 * full-sales events. Stage advance and bankruptcy share one path: a handler stores the model
 * change (NextStage or Bankrupt) in changeModelData and starts a fade to black. FadeOutFinished
 * applies that change and rebuilds the stage, then either plays the main story for the new stage
 * or fades back in. On the last stage at full sales, the ending selection is shown instead. A
 * stage load may also place one SNS drop item.
 */
using LSLibrary.AttributeLoader;
using System;
using UnityEngine;
using Views;
using Models;
using GoogleFu;
using UnityUtility;

namespace Controllers
{
    public class StageManager : MonoBehaviour
    {
        [TagComponent("Se", "BlackMeterFull")]
        PlaySe fullSe;
        [TagComponent("ScreenFade", "")]
        ScreenFade fade;
        [TagComponent("GameData", "")]
        GameData gameData;

        [TagComponent("ChallengeManager", "")]
        ChallengeManager challengeManager;
        [TagComponent("IconManager", "")]
        Ad.IconManager iconManager;
        [TagComponent("MainStory", "")]
        MainStory mainStory;
        [TagComponent("RandomStory", "")]
        Views.RandomStory randomStory;
        [TagComponent("DialogCanvas","")]
        Transform dialogCanvas;
        [TagComponent("StageBgm","")]
        StageBgm stageBgm;
        [TagComponent("RemoteAdShare", "")]
        RemoteAdVisibleChecker remoteAdShare;

        [ResourcesObject("Prefabs/SnsDropItem")]
        SnsDropItem dropItemPrefab;
        [ResourcesObject("Prefabs/SnsDropItemDialog")]
        SnsDropItemDialog dropItemDialogPrefab;

        [ResourcesObject("Prefabs/EndingSelect")]
        EndingSelect endingSelectPrefab;

        Views.Stage currentStage;

        /// <summary>
        /// Holds the model change to apply after the fade-out. It is compared with player.NextStage
        /// to tell a stage advance from a bankruptcy.
        /// </summary>
        Action changeModelData;

        public event EventHandler<Player.StaffEventArgs> Bankrupt;
        public event EventHandler BeforeFadeIn;

        void Start()
        {
            gameData.player.UpdateFever += HandleUpdateFever;
            gameData.player.FullSalesAmount += HandleFullSalesAmount;
            // Unlike the staff generator's bankruptcy handler in LoadStage, this path does not
            // raise this class's Bankrupt event.
            challengeManager.Bankrupt += (sender, e) =>
            {
                changeModelData = gameData.player.Bankrupt;
                fade.FadeOut(Color.black, 1, FadeOutFinished);
            };
            // After the between-stage story, random stories resume, icons return, the screen fades
            // in and stage fever is enabled.
            mainStory.Finished += (sender, e) =>
            {
                randomStory.Resume();
                iconManager.Show();
                FadeIn();
                gameData.player.StageFever = true;
            };
            // When the ending selection opens at startup, no stage is loaded and the screen is not
            // faded in.
            if (EndingSelect()) return;

            iconManager.Show();
            LoadStage();

            FadeIn();
        }

        void OnDestroy()
        {
            if (gameData != null)
            {
                gameData.player.UpdateFever -= HandleUpdateFever;
                gameData.player.FullSalesAmount -= HandleFullSalesAmount;
            }
        }

        void HandleUpdateFever(object sender, EventArgs e)
        {
            if (gameData.player.Fever) {
                currentStage.ShowClock();
            }
            else {
                currentStage.HideClock();
            }
        }

        void HandleFullSalesAmount(object sender, EventArgs e)
        {
            // The sound plays even when the ending selection follows.
            fullSe.Play();
            if (EndingSelect())
            {
                return;
            }

            changeModelData = gameData.player.NextStage;
            fade.FadeOut(Color.black, 1, FadeOutFinished);
        }

        bool EndingSelect() {
            // Matches only when the player's stage number equals the count of Stage rows, that is
            // the final stage, and its sales fraction is exactly 1.
            if (GoogleFu.Stage.Instance.rowNames.Length == gameData.player.Stage) {
                Debug.Log("Can go to EndingSelect " + gameData.player.PercentageSalesAmount);
                if (gameData.player.PercentageSalesAmount == 1) {
                    gameData.player.Fever = false;
                    var endingSelect = Instantiate(endingSelectPrefab);
                    endingSelect.transform.SetParent(dialogCanvas, false);
                    endingSelect.transform.Reset();
                    return true;
                }
            }
            return false; 
        }

        void LoadStage() {
            // ToString("00") pads the number, so stage 3 loads "Prefabs/Stage03".
            var path = "Prefabs/Stage" + gameData.player.Stage.ToString("00");
            var stagePrefab = Resources.Load<Views.Stage>(path);
            currentStage = Instantiate(stagePrefab);

            var generator = currentStage.StaffGenerator;
            // A new handler is attached for each loaded stage; the old stage object is destroyed
            // in ChangeStage.
            generator.Bankrupt += (sender, e) => {
                changeModelData = gameData.player.Bankrupt;
                fade.FadeOut(Color.black, 1, FadeOutFinished);

                Bankrupt.SafeInvoke(this, e);
            };

            currentStage.BossClick += (sender, e) => {
                if (gameData.player.CanFever) {
                    Debug.Log("Fever Start!");
                    gameData.player.Fever = true;
                }
            };

            // Must follow the assignment of currentStage, because drop items are parented under
            // its StaffGenerator.
            DropItem();

            UnityUtility.SingletonMonoBehaviour<GoogleAnalytics>.SharedInstance.Analytics.TrackAppview("Stage" + gameData.player.Stage);
        }

        /// <summary>
        /// Loads the new stage before destroying the old one, so staff can still be copied from the
        /// old generator.
        /// </summary>
        void ChangeStage()
        {
            var oldStage = currentStage;

            LoadStage();

            // ステージ遷移時はスタッフを引き継ぐ
            if (changeModelData == new Action(gameData.player.NextStage)) {
                currentStage.StaffGenerator.CopyFrom(oldStage.StaffGenerator);
            }
   
            Destroy(oldStage.gameObject);

            gameData.player.Save();
        }

        void FadeOutFinished()
        {
            // The model change runs first so LoadStage reads the updated stage number.
            changeModelData();
            ChangeStage();

            if (changeModelData == new Action(gameData.player.NextStage))
            {
                iconManager.Hide();
                randomStory.Pause();
                mainStory.Play(GetStoryType());
            }
            else {
                FadeIn();
            }
        }

        /// <summary>
        /// Maps the stage just entered to a story: stage 2 gets MainStoryStage01, up to stage 6,
        /// which gets MainStoryStage05. Any other stage gives null.
        /// </summary>
        Type GetStoryType() {
            switch(gameData.player.Stage) {
            case 2:
                return typeof(MainStoryStage01);
            case 3:
                return typeof(MainStoryStage02);
            case 4:
                return typeof(MainStoryStage03);
            case 5:
                return typeof(MainStoryStage04);
            case 6:
                return typeof(MainStoryStage05);
            }
            return null;
        }

        void FadeIn()
        {
            BeforeFadeIn.SafeInvoke(this);
            // The empty callback means nothing else happens when the fade-in completes.
            fade.FadeIn(Color.black, 1, () => { });
        }

        void DropItem() {
            // No drop item is placed unless the remote status is true.
            if (!remoteAdShare.Status)
            {
                return;
            }

            var player = SingletonMonoBehaviour<GameData>.SharedInstance.player;
            foreach (var one in SnsItems.Instance.Rows) {
                // ClearCount wraps by the total row count, not a per-stage count. For example,
                // with 4 rows and ClearCount 5, a row matches when its _clearloop is 1.
                if (one._stage == player.Stage &&
                    one._clearloop == player.ClearCount % SnsItems.Instance.Rows.Count) {

                    var item = Instantiate(dropItemPrefab);
                    item.Initialize(one);
                    item.transform.SetParent(currentStage.StaffGenerator.transform);
                    item.transform.Reset();
                    item.Click += (sender, e) => {

                        // Clicking the item removes it and opens a dialog. Posting from that
                        // dialog lets the next boss click start fever.
                        GameObject.Destroy(item.gameObject);

                        var dialog = Instantiate(dropItemDialogPrefab);
                        dialog.Initialize(one);
                        dialog.transform.SetParent(dialogCanvas);
                        dialog.transform.Reset();
                        dialog.Post += (_sender, _e) => {
                            player.CanFever = true;
                        };
                    };

                    // At most one drop item is placed per stage load.
                    break;
                }
            }
        }
    }
}
