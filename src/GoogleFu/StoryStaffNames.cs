/*
 * Maps the boss and ten staff ids to their name-image rows, as a table built once on the first
 * read of Instance. A row's place in Rows is its rowIds ordinal: Boss is 0, Staff01 is 1, and so
 * on up to Staff10 at 10. Story line tables such as Stage6_9 carry these id names ("Boss",
 * "Staff04"), which is the form GetRow(string) takes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class StoryStaffNames : IGoogleFuDB{

	public enum rowIds
	{
		Boss,
		Staff01,
		Staff02,
		Staff03,
		Staff04,
		Staff05,
		Staff06,
		Staff07,
		Staff08,
		Staff09,
		Staff10,
	}


#region Singleton
	private StoryStaffNames(){

		// Row names are the face image names used in the Stage{i}_{j} random stories.
		Rows.Add(new StoryStaffNamesRow(@"StoryNameBoss"));
		// Boss is added first so that rowIds.Boss, ordinal 0, lands on it. StaffNN is then ordinal
		// NN, so Staff04 reads StaffTitle04.
		Rows.Add(new StoryStaffNamesRow(@"StaffTitle01"));
		Rows.Add(new StoryStaffNamesRow(@"StaffTitle02"));
		Rows.Add(new StoryStaffNamesRow(@"StaffTitle03"));
		Rows.Add(new StoryStaffNamesRow(@"StaffTitle04"));
		Rows.Add(new StoryStaffNamesRow(@"StaffTitle05"));
		Rows.Add(new StoryStaffNamesRow(@"StaffTitle06"));
		Rows.Add(new StoryStaffNamesRow(@"StaffTitle07"));
		Rows.Add(new StoryStaffNamesRow(@"StaffTitle08"));
		Rows.Add(new StoryStaffNamesRow(@"StaffTitle09"));
		Rows.Add(new StoryStaffNamesRow(@"StaffTitle10"));
	}

	public static StoryStaffNames Instance
	{
		get
		{
			return NestedStoryStaffNames.instance;
		}
	}

	private class NestedStoryStaffNames
	{
		static NestedStoryStaffNames() { }
		internal static readonly StoryStaffNames instance = new StoryStaffNames();
	}
#endregion

	/// <summary>
	/// Repeats the enum names in the same order. A new row must go into rowIds, into this array and
	/// into the constructor, all at the same position.
	/// </summary>
	public string[] rowNames = {"Boss", "Staff01", "Staff02", "Staff03", "Staff04", "Staff05", "Staff06", "Staff07", "Staff08", "Staff09", "Staff10"};
	public List<StoryStaffNamesRow> Rows = new List<StoryStaffNamesRow>();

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

	public StoryStaffNamesRow GetRow(rowIds in_RowID)
	{
		StoryStaffNamesRow row = null;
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

	public StoryStaffNamesRow GetRow(string in_RowString)
	{
		StoryStaffNamesRow row = null;
		try
		{
			// "Staff10" parses to 10, the last index. "Staff11" is not a member, so it is logged
			// and null comes back.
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
