/*
 * Shows the player's experience in a localized label and keeps it current: Start hooks the
 * player's UpdateExperience event, each raise re-renders the text through the same Modify format,
 * and OnDestroy unhooks it.
 */
using UnityEngine;
using LSLibrary.AttributeLoader;

public class HeaderExpLabel : MonoBehaviour 
{
	[ChildComponent("expLabel", false)]
	TextLocalize expLocalize;

	Models.Player Player
	{
		get
		{
			return Models.GameData.SharedInstance.player;
		}
	}
	
	// Use this for initialization
	void Start () {
		Player.UpdateExperience += HandleUpdateExperience;
		expLocalize.Modify = text => string.Format(text, Player.Experience);
		expLocalize.UpdateText();
	}

	void HandleUpdateExperience (object sender, System.EventArgs e)
	{
		expLocalize.UpdateText();
	}

	void OnDestroy()
	{
		Player.UpdateExperience -= HandleUpdateExperience;
	}

}
