/*
 * Moves between Challenge sheet rows through the Challenge singleton. It converts among id, row,
 * name and list index, and steps to the neighbouring rows.
 */
using UnityEngine;

public static class GoogleFuChallengeRowExtensions
{
	public static GoogleFu.ChallengeRow GetRow(this GoogleFu.Challenge.rowIds id)
	{
		return GoogleFu.Challenge.Instance.GetRow(id);
	}

	public static GoogleFu.Challenge.rowIds GetId(this GoogleFu.ChallengeRow row)
	{
		return GoogleFu.Challenge.Instance.GetRowId(row.GetName());
	}

	/// <summary>
	/// Assumes rowNames and Rows list the same rows in the same order.
	/// </summary>
	public static string GetName(this GoogleFu.ChallengeRow row)
	{
		return GoogleFu.Challenge.Instance.rowNames[row.GetIndex()];
	}

	public static int GetIndex(this GoogleFu.ChallengeRow row)
	{
		// Matches by reference and returns -1 if the row is not in Rows.
		return GoogleFu.Challenge.Instance.Rows.FindIndex(one => one == row);
	}

	public static GoogleFu.ChallengeRow GetPrev(this GoogleFu.ChallengeRow row)
	{
		var index = row.GetIndex() - 1;
		// The first row has no previous row.
		if(index < 0)
		{
			return null;
		}
		var name = GoogleFu.Challenge.Instance.rowNames[index];
		return GoogleFu.Challenge.Instance.GetRow(name);
	}

	public static GoogleFu.ChallengeRow GetNext(this GoogleFu.ChallengeRow row)
	{
		var index = row.GetIndex() + 1;
		// For example, with 5 rows the row at index 4 gives 5, which is not below Length, so null
		// is returned.
		if(index >= GoogleFu.Challenge.Instance.rowNames.Length)
		{
			return null;
		}
		var name = GoogleFu.Challenge.Instance.rowNames[index];
		return GoogleFu.Challenge.Instance.GetRow(name);
	}
}
