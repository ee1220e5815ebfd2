/*
 * Holds the three scripted lines for stage 1-1 as a singleton table that is created on first
 * access. Each row is built from four strings, and lookups turn a rowIds member or its parsed name
 * into a Rows index, logging and returning null for a name that is not a member.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Stage1_1 : IGoogleFuDB{

	public enum rowIds
	{
		Line01,
		Line02,
		Line03,
	}


#region Singleton
	/// <summary>
	/// Each Add passes the line text, "Boss", "Staff01" and one of Left, Right or Both. The order
	/// here fixes which rowIds member reaches which line.
	/// </summary>
	private Stage1_1(){

		Rows.Add(new Stage1_1Row(@"Story 1-1 line 1", @"Boss", @"Staff01", @"Left"));
		Rows.Add(new Stage1_1Row(@"Story 1-1 line 2", @"Boss", @"Staff01", @"Right"));
		Rows.Add(new Stage1_1Row(@"Story 1-1 line 3", @"Boss", @"Staff01", @"Both"));
	}

	public static Stage1_1 Instance
	{
		get
		{
			return NestedStage1_1.instance;
		}
	}

	private class NestedStage1_1
	{
		static NestedStage1_1() { }
		internal static readonly Stage1_1 instance = new Stage1_1();
	}
#endregion

	public string[] rowNames = {"Line01", "Line02", "Line03"};
	public List<Stage1_1Row> Rows = new List<Stage1_1Row>();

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

	public Stage1_1Row GetRow(rowIds in_RowID)
	{
		Stage1_1Row row = null;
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

	public Stage1_1Row GetRow(string in_RowString)
	{
		Stage1_1Row row = null;
		try
		{
			// GetRow("Line02") parses to 1 and returns the row ending in "Right"; "Line04" is
			// logged and yields null.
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
