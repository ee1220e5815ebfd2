/*
 * Challenge button showing the player's OrderOfTheBoss count. It uses the zero sprite at 0 and
 * turns on the single counter object matching 1, 2 or 3. It refreshes on every UpdateOderOfTheBoss
 * event. Clicking plays the click sound and opens the challenge manager.
 */
using UnityEngine;
using UnityEngine.UI;
using LSLibrary.AttributeLoader;
using Controllers;
using Models;

namespace Views {
  public class ChallengeButton : ButtonSe {

    [SerializeField]
    Sprite normal;

    [SerializeField]
    Sprite zero;

    [TagComponent("ChallengeManager")]
    ChallengeManager challengeManager;

    [ChildComponent("Image", false)]
    Image image;

    [ChildComponent("Count1", false)]
    GameObject count1;

    [ChildComponent("Count2", false)]
    GameObject count2;

    [ChildComponent("Count3", false)]
    GameObject count3;

    Player player;

    void Start() {
      player = UnityUtility.SingletonMonoBehaviour<Models.GameData>.SharedInstance.player;
      player.UpdateOderOfTheBoss += HandleUpdateOderOfTheBoss;
      UpdateOrderOfTheBoss();
    }

    void OnDestroy() {
      if (player != null) {
        player.UpdateOderOfTheBoss -= HandleUpdateOderOfTheBoss;
      }
    }

    void HandleUpdateOderOfTheBoss(object sender, System.EventArgs e) {
      UpdateOrderOfTheBoss();
    }

    void UpdateOrderOfTheBoss() {
      if (player.OrderOfTheBoss == 0) {
        image.sprite = zero;
      } else {
        image.sprite = normal;
      }
      // Counts of 0 or above 3 turn on no counter. For example, 2 plus the 3 added by a purchase
      // gives 5.
      count1.SetActive(player.OrderOfTheBoss == 1);
      count2.SetActive(player.OrderOfTheBoss == 2);
      count3.SetActive(player.OrderOfTheBoss == 3);
    }

    public override void OnClick() {
      base.OnClick();
      challengeManager.Show();
    }
  }
}
