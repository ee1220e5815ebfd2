/*
 * Maps a row name string to a Challenge row id by enum name. Enum.Parse throws on unknown names.
 */
using UnityEngine;

public static class GoogleFuChallengeExtensions
{
	public static GoogleFu.Challenge.rowIds GetRowId(this GoogleFu.Challenge self, string id)
	{
		return (GoogleFu.Challenge.rowIds)System.Enum.Parse(typeof(GoogleFu.Challenge.rowIds), id);
	}
}
