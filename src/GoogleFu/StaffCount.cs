/*
 * Keeps nine StaffCount rows in a singleton table that is filled once in its private constructor
 * on first access. Callers fetch a row by rowIds member or by member name, and either way the
 * member's integer value is the list index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class StaffCount : IGoogleFuDB{

	public enum rowIds
	{
		/// <summary>
		/// Nine members valued 0 to 8, so StaffCount01 maps to the first row added below.
		/// </summary>
		StaffCount01,
		StaffCount02,
		StaffCount03,
		StaffCount04,
		StaffCount05,
		StaffCount06,
		StaffCount07,
		StaffCount08,
		StaffCount09,
	}


#region Singleton
	private StaffCount(){

		// count is the number of staff on screen after buying the row; the player starts with 1.
		Rows.Add(new StaffCountRow(@"2", @"20"));
		// The first argument climbs by one per row, from 2 to 10, while the second rises from 20
		// to 6000, roughly doubling from 50 onward.
		Rows.Add(new StaffCountRow(@"3", @"50"));
		Rows.Add(new StaffCountRow(@"4", @"100"));
		Rows.Add(new StaffCountRow(@"5", @"200"));
		Rows.Add(new StaffCountRow(@"6", @"400"));
		Rows.Add(new StaffCountRow(@"7", @"800"));
		Rows.Add(new StaffCountRow(@"8", @"1500"));
		Rows.Add(new StaffCountRow(@"9", @"3000"));
		Rows.Add(new StaffCountRow(@"10", @"6000"));
	}

	public static StaffCount Instance
	{
		get
		{
			return NestedStaffCount.instance;
		}
	}

	private class NestedStaffCount
	{
		static NestedStaffCount() { }
		internal static readonly StaffCount instance = new StaffCount();
	}
#endregion

	public string[] rowNames = {"StaffCount01", "StaffCount02", "StaffCount03", "StaffCount04", "StaffCount05", "StaffCount06", "StaffCount07", "StaffCount08", "StaffCount09"};
	public List<StaffCountRow> Rows = new List<StaffCountRow>();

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

	public StaffCountRow GetRow(rowIds in_RowID)
	{
		StaffCountRow row = null;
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

	public StaffCountRow GetRow(string in_RowString)
	{
		StaffCountRow row = null;
		try
		{
			// GetRow("StaffCount09") parses to 8 and returns the last row, built from "10" and
			// "6000". An unknown name is logged and gives null.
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
