/*
 * Maps a name string to a StoryStaffNames row id. Enum.Parse throws on unknown names.
 */
using UnityEngine;

public static class GoogleFuStoryStaffNamesExtensions
{
	public static GoogleFu.StoryStaffNames.rowIds GetId(this GoogleFu.StoryStaffNames self, string name)
	{
		return (GoogleFu.StoryStaffNames.rowIds)System.Enum.Parse(typeof(GoogleFu.StoryStaffNames.rowIds), name);
	}
}
