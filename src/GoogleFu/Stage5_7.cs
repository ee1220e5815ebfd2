/*
 * Builds three rows of string data once and shares them through a single instance. Callers name a
 * row by rowIds or by its text name, and both forms become an index into Rows. The enum member
 * order and the Add order must stay in step, or names will reach the wrong rows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Stage5_7 : IGoogleFuDB{

	public enum rowIds
	{
		Line01,
		Line02,
		Line03,
	}


#region Singleton
	private Stage5_7(){

		Rows.Add(new Stage5_7Row(@"Story 5-7 line 1", @"Boss", @"Staff01", @"Left"));
		Rows.Add(new Stage5_7Row(@"Story 5-7 line 2", @"Boss", @"Staff01", @"Right"));
		Rows.Add(new Stage5_7Row(@"Story 5-7 line 3", @"Boss", @"Staff01", @"Both"));
	}

	/// <summary>
	/// Every read returns the same object, so changes made to its public Rows or rowNames are seen
	/// by all callers.
	/// </summary>
	public static Stage5_7 Instance
	{
		get
		{
			return NestedStage5_7.instance;
		}
	}

	private class NestedStage5_7
	{
		static NestedStage5_7() { }
		internal static readonly Stage5_7 instance = new Stage5_7();
	}
#endregion

	public string[] rowNames = {"Line01", "Line02", "Line03"};
	/// <summary>
	/// Lookups index this list by position; inserting or removing an entry shifts which rowIds
	/// value reaches which row.
	/// </summary>
	public List<Stage5_7Row> Rows = new List<Stage5_7Row>();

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

	public Stage5_7Row GetRow(rowIds in_RowID)
	{
		Stage5_7Row row = null;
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

	public Stage5_7Row GetRow(string in_RowString)
	{
		Stage5_7Row row = null;
		try
		{
			// A null name raises ArgumentNullException, which is a kind of ArgumentException, so
			// it is logged and null comes back just as for an unknown name.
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
