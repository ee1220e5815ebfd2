/*
 * Click handler with an empty body; clicking does nothing.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;
using UnityUtility;
using Models;
using LSLibrary;

namespace Views {
  public class SaveButton : MonoBehaviour {
    public void OnClick() {

    }
  }
}
