/*
 * Button that opens the collection dialog and shows a New badge while the player has something
 * unlocked. The badge is set on start and refreshed by both collection events. The subscriptions
 * are removed on destroy.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;
using UnityUtility;
using Models;

namespace Views {
  public class BlackcardButton : ButtonSe {
    [TagComponent("DialogCanvas")]
    Transform dialogCanvas;

    [ResourcesObject("Prefabs/Collection")]
    GameObject collectionPrefab;

    [ChildComponent("New", false)]
    GameObject newImage;

    /// <summary>
    /// Reads the singleton on every access rather than caching the player.
    /// </summary>
    Player Player {
      get {
        return SingletonMonoBehaviour<GameData>.SharedInstance.player;
      }
    }

    void Start() {
      newImage.SetActive(Player.HasUnlock());
      Player.UpdateCollections += HandleUpdateCollections;
      Player.UpdateCollectionFlag += HandleUpdateCollectionFlag;
    }

    void OnDestroy() {
      if (Player != null) {
        Player.UpdateCollections -= HandleUpdateCollections;
        Player.UpdateCollectionFlag -= HandleUpdateCollectionFlag;
      }
    }

    void HandleUpdateCollections(object sender, System.EventArgs e) {
      newImage.SetActive(Player.HasUnlock());
    }

    void HandleUpdateCollectionFlag(object sender, System.EventArgs e) {
      newImage.SetActive(Player.HasUnlock());
    }

    public override void OnClick() {
      base.OnClick();
      // Plays the click sound first, then places the collection prefab under the dialog canvas.
      var collection = Instantiate(collectionPrefab);
      collection.transform.SetParent(dialogCanvas);
      collection.transform.Reset();
      Debug.Log("BlackcardButton Click");
    }
  }
}
