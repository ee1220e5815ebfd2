/*
 * Builds a fixed three-row table once, inside a lazily created shared instance, and returns rows
 * by rowIds member or by that member's name. Each id is cast straight to a list index, so the enum
 * order and the order rows are added must match. A name that fails to parse is logged and gives
 * null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Stage1_2 : IGoogleFuDB{

	public enum rowIds
	{
		Line01,
		Line02,
		Line03,
	}


#region Singleton
	/// <summary>
	/// Add order is the mapping: Line01 reads index 0, Line02 index 1 and Line03 index 2. Swapping
	/// two calls swaps what those ids return, with no error.
	/// </summary>
	private Stage1_2(){

		Rows.Add(new Stage1_2Row(@"Story 1-2 line 1", @"Boss", @"Staff02", @"Left"));
		Rows.Add(new Stage1_2Row(@"Story 1-2 line 2", @"Boss", @"Staff02", @"Right"));
		Rows.Add(new Stage1_2Row(@"Story 1-2 line 3", @"Boss", @"Staff02", @"Both"));
	}

	public static Stage1_2 Instance
	{
		get
		{
			return NestedStage1_2.instance;
		}
	}

	private class NestedStage1_2
	{
		/// <summary>
		/// The empty static constructor stops the runtime from initializing the type early, so the
		/// table is built on the first Instance access, once, under the runtime's
		/// type-initialization lock.
		/// </summary>
		static NestedStage1_2() { }
		internal static readonly Stage1_2 instance = new Stage1_2();
	}
#endregion

	public string[] rowNames = {"Line01", "Line02", "Line03"};
	public List<Stage1_2Row> Rows = new List<Stage1_2Row>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Parsing is case-sensitive, so "line01" fails. A numeric string such as "7" parses
			// but points past the list; that out-of-range exception derives from
			// ArgumentException, so it is logged too.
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

	public Stage1_2Row GetRow(rowIds in_RowID)
	{
		Stage1_2Row row = null;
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

	public Stage1_2Row GetRow(string in_RowString)
	{
		Stage1_2Row row = null;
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
