/*
 * Resolves a story staff name row's localize id to text through the Localize singleton.
 */
using UnityEngine;

public static class GoogleFuStoryStaffNamesRowExtensions
{
	public static string GetLocalizeText(this GoogleFu.StoryStaffNamesRow self)
	{
		return UnityUtility.SingletonMonoBehaviour<Localize>.SharedInstance.GetText(self._localizeid);
	}
}
