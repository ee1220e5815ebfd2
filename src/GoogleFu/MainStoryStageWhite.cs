/*
 * Holds the fifteen lines of one ending in a singleton table that is created on first access to
 * Instance. Lines are appended once in the constructor. Each lookup casts a rowIds member to a
 * list index, and the string overloads parse the member name first, logging and returning null
 * when the name is unknown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class MainStoryStageWhite : IGoogleFuDB{

	/// <summary>
	/// Fifteen members valued 0 to 14. The value of each is the Rows index of the line added at the
	/// same position below.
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
		Line12,
		Line13,
		Line14,
		Line15,
	}


#region Singleton
	private MainStoryStageWhite(){

		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 01"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 02"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 03"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 04"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 05"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 06"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 07"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 08"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 09"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 10"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 11"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 12"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 13"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 14"));
		Rows.Add(new MainStoryStageWhiteRow(@"White ending line 15"));
	}

	public static MainStoryStageWhite Instance
	{
		get
		{
			return NestedMainStoryStageWhite.instance;
		}
	}

	private class NestedMainStoryStageWhite
	{
		static NestedMainStoryStageWhite() { }
		internal static readonly MainStoryStageWhite instance = new MainStoryStageWhite();
	}
#endregion

	/// <summary>
	/// Lists the same fifteen names in enum order, so position i here names the row at Rows[i].
	/// </summary>
	public string[] rowNames = {"Line01", "Line02", "Line03", "Line04", "Line05", "Line06", "Line07", "Line08", "Line09", "Line10", "Line11", "Line12", "Line13", "Line14", "Line15"};
	public List<MainStoryStageWhiteRow> Rows = new List<MainStoryStageWhiteRow>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Parsing is case-sensitive: "Line15" returns the last row, while "line15" or "Line16"
			// is logged and yields null.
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

	public MainStoryStageWhiteRow GetRow(rowIds in_RowID)
	{
		MainStoryStageWhiteRow row = null;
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

	public MainStoryStageWhiteRow GetRow(string in_RowString)
	{
		MainStoryStageWhiteRow row = null;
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
