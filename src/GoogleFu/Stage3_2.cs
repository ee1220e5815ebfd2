/*
 * Holds one stage's three rows in a list created once, on demand, by the singleton. A rowIds
 * member selects the row at its numeric position, and the string overloads parse a member name
 * into that position first. The insertion order and the enum order must therefore agree. A bad
 * string is logged and null is returned.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Stage3_2 : IGoogleFuDB{

	public enum rowIds
	{
		Line01,
		Line02,
		Line03,
	}


#region Singleton
	private Stage3_2(){

		// Insertion order defines ids: the first row is Line01 at 0, the second Line02 at 1 and
		// the third Line03 at 2.
		Rows.Add(new Stage3_2Row(@"Story 3-2 line 1", @"Boss", @"Staff04", @"Left"));
		Rows.Add(new Stage3_2Row(@"Story 3-2 line 2", @"Boss", @"Staff04", @"Right"));
		Rows.Add(new Stage3_2Row(@"Story 3-2 line 3", @"Boss", @"Staff04", @"Both"));
	}

	public static Stage3_2 Instance
	{
		get
		{
			return NestedStage3_2.instance;
		}
	}

	private class NestedStage3_2
	{
		/// <summary>
		/// The static constructor keeps the nested type from being initialized before it is needed.
		/// The table is then built on the first Instance call and never rebuilt.
		/// </summary>
		static NestedStage3_2() { }
		internal static readonly Stage3_2 instance = new Stage3_2();
	}
#endregion

	public string[] rowNames = {"Line01", "Line02", "Line03"};
	public List<Stage3_2Row> Rows = new List<Stage3_2Row>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Names are compared exactly, so wrong case fails. A numeric string like "12" passes
			// parsing but points past index 2; the list's out-of-range exception is an
			// ArgumentException, so this clause logs it.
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

	public Stage3_2Row GetRow(rowIds in_RowID)
	{
		Stage3_2Row row = null;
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

	public Stage3_2Row GetRow(string in_RowString)
	{
		Stage3_2Row row = null;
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
