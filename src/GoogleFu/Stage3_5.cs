/*
 * Serves three fixed rows from a list that the shared instance fills the first time it is used.
 * Lookups map an id to a list index, cast directly from rowIds or parsed from a member name. The
 * enum and the Add order must match. A failed name parse logs an error and returns null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Stage3_5 : IGoogleFuDB{

	public enum rowIds
	{
		Line01,
		Line02,
		Line03,
	}


#region Singleton
	private Stage3_5(){

		// Worked case: GetRow("Line03") parses to 2 and reads this third row. A new row must be
		// appended here and given a matching enum member after Line03.
		Rows.Add(new Stage3_5Row(@"Story 3-5 line 1", @"Boss", @"Staff07", @"Left"));
		Rows.Add(new Stage3_5Row(@"Story 3-5 line 2", @"Boss", @"Staff07", @"Right"));
		Rows.Add(new Stage3_5Row(@"Story 3-5 line 3", @"Boss", @"Staff07", @"Both"));
	}

	public static Stage3_5 Instance
	{
		get
		{
			return NestedStage3_5.instance;
		}
	}

	private class NestedStage3_5
	{
		static NestedStage3_5() { }
		internal static readonly Stage3_5 instance = new Stage3_5();
	}
#endregion

	/// <summary>
	/// The array mirrors the enum's three names in order. No lookup uses it, so it has to be
	/// updated in step with rowIds.
	/// </summary>
	public string[] rowNames = {"Line01", "Line02", "Line03"};
	public List<Stage3_5Row> Rows = new List<Stage3_5Row>();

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

	public Stage3_5Row GetRow(rowIds in_RowID)
	{
		Stage3_5Row row = null;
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

	public Stage3_5Row GetRow(string in_RowString)
	{
		Stage3_5Row row = null;
		try
		{
			// Names must match exactly, so "line03" is refused. A numeric string such as "15"
			// parses but has no row; the list throws ArgumentOutOfRangeException, an
			// ArgumentException subtype, which this catch logs before null is returned.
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
