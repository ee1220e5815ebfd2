/*
 * Holds three rows for this stage in a list built once when the shared instance is first
 * requested. Rows are looked up by position, using a rowIds value or a parsed member name as the
 * index. The enum and the Add order must match. A string that fails to parse produces a logged
 * error and a null row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Stage4_2 : IGoogleFuDB{

	public enum rowIds
	{
		Line01,
		Line02,
		Line03,
	}


#region Singleton
	private Stage4_2(){

		// Tracing rowIds.Line02: its value is 1, so it returns the second row added here.
		// Appending is the only change that leaves existing ids intact.
		Rows.Add(new Stage4_2Row(@"Story 4-2 line 1", @"Boss", @"Staff05", @"Left"));
		Rows.Add(new Stage4_2Row(@"Story 4-2 line 2", @"Boss", @"Staff05", @"Right"));
		Rows.Add(new Stage4_2Row(@"Story 4-2 line 3", @"Boss", @"Staff05", @"Both"));
	}

	public static Stage4_2 Instance
	{
		get
		{
			return NestedStage4_2.instance;
		}
	}

	private class NestedStage4_2
	{
		/// <summary>
		/// With an explicit static constructor, the nested type initializes only when Instance is
		/// first read. The list is built exactly once, and the runtime's initialization lock covers
		/// concurrent callers.
		/// </summary>
		static NestedStage4_2() { }
		internal static readonly Stage4_2 instance = new Stage4_2();
	}
#endregion

	public string[] rowNames = {"Line01", "Line02", "Line03"};
	public List<Stage4_2Row> Rows = new List<Stage4_2Row>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Parsing needs the exact member name. A numeric string like "14" becomes a value with
			// no row, and the list's ArgumentOutOfRangeException is an ArgumentException, so it is
			// logged here instead of escaping.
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

	public Stage4_2Row GetRow(rowIds in_RowID)
	{
		Stage4_2Row row = null;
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

	public Stage4_2Row GetRow(string in_RowString)
	{
		Stage4_2Row row = null;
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
