/*
 * Provides three rows by id from one lazily created, shared instance. The constructor fills the
 * list, and each getter uses the rowIds value, given directly or parsed from a string, as the list
 * index. The enum's order must match the order rows are added. An unparseable string is logged and
 * yields null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Stage3_6 : IGoogleFuDB{

	public enum rowIds
	{
		Line01,
		Line02,
		Line03,
	}


#region Singleton
	private Stage3_6(){

		// Id values follow Add order: Line01 is 0, Line02 is 1 and Line03 is 2. Changing the order
		// changes what every lookup returns.
		Rows.Add(new Stage3_6Row(@"Story 3-6 line 1", @"Boss", @"Staff08", @"Left"));
		Rows.Add(new Stage3_6Row(@"Story 3-6 line 2", @"Boss", @"Staff08", @"Right"));
		Rows.Add(new Stage3_6Row(@"Story 3-6 line 3", @"Boss", @"Staff08", @"Both"));
	}

	public static Stage3_6 Instance
	{
		get
		{
			return NestedStage3_6.instance;
		}
	}

	private class NestedStage3_6
	{
		/// <summary>
		/// This empty static constructor keeps the type from being initialized early. The runtime
		/// then builds the instance once, on the first Instance read, and holds other threads until
		/// it is ready.
		/// </summary>
		static NestedStage3_6() { }
		internal static readonly Stage3_6 instance = new Stage3_6();
	}
#endregion

	public string[] rowNames = {"Line01", "Line02", "Line03"};
	public List<Stage3_6Row> Rows = new List<Stage3_6Row>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Enum.Parse is case-sensitive here. A digit string such as "30" is accepted as an
			// enum value but has no matching row, and the list's ArgumentOutOfRangeException is
			// caught by this ArgumentException handler.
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

	public Stage3_6Row GetRow(rowIds in_RowID)
	{
		Stage3_6Row row = null;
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

	public Stage3_6Row GetRow(string in_RowString)
	{
		Stage3_6Row row = null;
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
