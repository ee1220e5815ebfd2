/*
 * Maps a name string to a Localize row id, and Enum.Parse throws on unknown names.
 */
using UnityEngine;

public static class GoogleFuLocalizeExtensions
{
	public static GoogleFu.Localize.rowIds GetRowId(this GoogleFu.Localize self, string id)
	{
		return (GoogleFu.Localize.rowIds)System.Enum.Parse(typeof(GoogleFu.Localize.rowIds), id);
	}
}
