/*
 * Keeps a three-row table of string values in one lazily built instance and finds rows by
 * position. A name passes through Enum.Parse to a rowIds value and then to an int index, while a
 * rowIds value is cast straight to that index. Rows are added in enum order, and that order binds
 * each name to its row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Stage5_3 : IGoogleFuDB{

	public enum rowIds
	{
		Line01,
		Line02,
		Line03,
	}


#region Singleton
	private Stage5_3(){

		Rows.Add(new Stage5_3Row(@"Story 5-3 line 1", @"Boss", @"Staff07", @"Left"));
		Rows.Add(new Stage5_3Row(@"Story 5-3 line 2", @"Boss", @"Staff07", @"Right"));
		Rows.Add(new Stage5_3Row(@"Story 5-3 line 3", @"Boss", @"Staff07", @"Both"));
	}

	public static Stage5_3 Instance
	{
		get
		{
			return NestedStage5_3.instance;
		}
	}

	private class NestedStage5_3
	{
		static NestedStage5_3() { }
		/// <summary>
		/// The empty static constructor stops the runtime from running this initializer early, so
		/// the instance is built once, on the first read of Instance.
		/// </summary>
		internal static readonly Stage5_3 instance = new Stage5_3();
	}
#endregion

	/// <summary>
	/// These names mirror the rowIds members in order; the lookups below never read this array.
	/// </summary>
	public string[] rowNames = {"Line01", "Line02", "Line03"};
	public List<Stage5_3Row> Rows = new List<Stage5_3Row>();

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

	public Stage5_3Row GetRow(rowIds in_RowID)
	{
		Stage5_3Row row = null;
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

	public Stage5_3Row GetRow(string in_RowString)
	{
		Stage5_3Row row = null;
		try
		{
			// A numeric string also parses: "2" becomes Line03 and returns Rows[2], while "9"
			// parses but is past the end of the list and is logged as an unknown name.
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
