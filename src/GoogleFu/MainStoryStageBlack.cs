/*
 * Holds the eleven lines of one ending as a singleton table built on first access. The constructor
 * appends the lines in order, and each lookup converts a rowIds member, given directly or parsed
 * from its name, into the matching Rows position. A name that fails to parse is logged and gives
 * null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class MainStoryStageBlack : IGoogleFuDB{

	/// <summary>
	/// Eleven members, Line01 through Line11, valued 0 to 10; each value indexes the row added at
	/// the same position in the constructor.
	/// </summary>
	public enum rowIds
	{
		Line01,
		Line02,
		Line03,
		Line04,
		Line05,
		Line06,
		Line07,
		Line08,
		Line09,
		Line10,
		Line11,
	}


#region Singleton
	private MainStoryStageBlack(){

		Rows.Add(new MainStoryStageBlackRow(@"Black ending line 01"));
		Rows.Add(new MainStoryStageBlackRow(@"Black ending line 02"));
		Rows.Add(new MainStoryStageBlackRow(@"Black ending line 03"));
		Rows.Add(new MainStoryStageBlackRow(@"Black ending line 04"));
		Rows.Add(new MainStoryStageBlackRow(@"Black ending line 05"));
		Rows.Add(new MainStoryStageBlackRow(@"Black ending line 06"));
		Rows.Add(new MainStoryStageBlackRow(@"Black ending line 07"));
		Rows.Add(new MainStoryStageBlackRow(@"Black ending line 08"));
		Rows.Add(new MainStoryStageBlackRow(@"Black ending line 09"));
		Rows.Add(new MainStoryStageBlackRow(@"Black ending line 10"));
		Rows.Add(new MainStoryStageBlackRow(@"Black ending line 11"));
	}

	public static MainStoryStageBlack Instance
	{
		get
		{
			return NestedMainStoryStageBlack.instance;
		}
	}

	private class NestedMainStoryStageBlack
	{
		static NestedMainStoryStageBlack() { }
		internal static readonly MainStoryStageBlack instance = new MainStoryStageBlack();
	}
#endregion

	public string[] rowNames = {"Line01", "Line02", "Line03", "Line04", "Line05", "Line06", "Line07", "Line08", "Line09", "Line10", "Line11"};
	public List<MainStoryStageBlackRow> Rows = new List<MainStoryStageBlackRow>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// GetGenRow("Line05") parses to 4 and returns Rows[4]. "Line12" is not a member, so
			// Enum.Parse throws, the error is logged and null comes back.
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

	public MainStoryStageBlackRow GetRow(rowIds in_RowID)
	{
		MainStoryStageBlackRow row = null;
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

	public MainStoryStageBlackRow GetRow(string in_RowString)
	{
		MainStoryStageBlackRow row = null;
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
