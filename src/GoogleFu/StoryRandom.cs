/*
 * Keeps one row per random-story stage, giving how many Stage{stage}_{n} tables the stage has and
 * how many are shown. The table is built once, on the first read of Instance. A row's position
 * equals its rowIds ordinal, so Stage01 is Rows[0] and Stage06 is Rows[5]. The string lookups
 * first parse the name into rowIds, and they log and return null when the name does not parse.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class StoryRandom : IGoogleFuDB{

	public enum rowIds
	{
		Stage01,
		Stage02,
		Stage03,
		Stage04,
		Stage05,
		Stage06,
	}


#region Singleton
	private StoryRandom(){

		// One row per stage, in stage order: amount is the number of Stage{stage}_{n} tables; showcount <= amount.
		Rows.Add(new StoryRandomRow(@"3", @"3"));
		Rows.Add(new StoryRandomRow(@"5", @"3"));
		Rows.Add(new StoryRandomRow(@"6", @"3"));
		Rows.Add(new StoryRandomRow(@"6", @"3"));
		Rows.Add(new StoryRandomRow(@"7", @"3"));
		// Stage06 has nine tables, matching Stage6_9. Both counts are kept as strings.
		Rows.Add(new StoryRandomRow(@"9", @"3"));
	}

	public static StoryRandom Instance
	{
		get
		{
			return NestedStoryRandom.instance;
		}
	}

	private class NestedStoryRandom
	{
		static NestedStoryRandom() { }
		internal static readonly StoryRandom instance = new StoryRandom();
	}
#endregion

	public string[] rowNames = {"Stage01", "Stage02", "Stage03", "Stage04", "Stage05", "Stage06"};
	/// <summary>
	/// Field initializers run before the constructor body, so this list already exists when the
	/// constructor adds to it.
	/// </summary>
	public List<StoryRandomRow> Rows = new List<StoryRandomRow>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
		}
		catch (ArgumentException)
		{
			Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}

	public IGoogleFuRow GetGenRow(rowIds in_RowID)
	{
		IGoogleFuRow row = null;
		try
		{
			row = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return row;
	}

	public StoryRandomRow GetRow(rowIds in_RowID)
	{
		StoryRandomRow row = null;
		try
		{
			row = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return row;
	}

	public StoryRandomRow GetRow(string in_RowString)
	{
		StoryRandomRow row = null;
		try
		{
			row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
		}
		catch (ArgumentException)
		{
			Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}

}
}
