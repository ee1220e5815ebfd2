/*
 * Waits one second with multitouch off, then loads Main if the player has seen the prologue,
 * otherwise Prologue.
 */
using System.Collections;
 
using UnityEngine;
using UnityUtility;
using Models;
 
public class Boot : MonoBehaviour {
	IEnumerator Start () {
		// 複数タッチを禁止
		Input.multiTouchEnabled = false;
		
		yield return new WaitForSeconds (1f);
		string scene;
		if (GameData.SharedInstance.player.prologue) {
			scene = "Main";
		} else {
			scene = "Prologue";
		}
		Application.LoadLevel (scene);
	}
}
