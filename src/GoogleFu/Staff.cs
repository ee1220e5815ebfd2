/*
 * Holds the ten staff types as a singleton table that is built the first time Instance is read.
 * Each row's ten text cells go to StaffRow, which parses prices, amounts and the percentage list.
 * Lookups cast a rowIds member, or the member parsed from its name, to a Rows index; an unknown
 * name is logged and gives null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Staff : IGoogleFuDB{

	/// <summary>
	/// Ten members valued 0 to 9, one per row added below in the same order.
	/// </summary>
	public enum rowIds
	{
		Staff01,
		Staff02,
		Staff03,
		Staff04,
		Staff05,
		Staff06,
		Staff07,
		Staff08,
		Staff09,
		Staff10,
	}


#region Singleton
	/// <summary>
	/// Arguments per row, in order: title id, description id, price, salesamount, experience, a
	/// comma-joined list of five percentages, failed id, failed image, normal image and lock image.
	/// </summary>
	private Staff(){

		// Staff01 is owned from the start, so its price is 0.
		Rows.Add(new StaffRow(@"StaffTitle01", @"StaffDescription01", @"0", @"1", @"1", @"70,80,90,95,99", @"StaffFailed01", @"stafffail01", @"staff01", @"staff01_lock"));
		// Down the rows, price rises from 0 to 12000, salesamount from 1 to 500 and experience
		// from 1 to 60. Each row's five percentages sit 2 below the row above, starting at 70 for
		// Staff01 and 52 for Staff10.
		Rows.Add(new StaffRow(@"StaffTitle02", @"StaffDescription02", @"10", @"2", @"1", @"68,78,88,93,97", @"StaffFailed02", @"stafffail02", @"staff02", @"staff02_lock"));
		Rows.Add(new StaffRow(@"StaffTitle03", @"StaffDescription03", @"40", @"4", @"2", @"66,76,86,91,95", @"StaffFailed03", @"stafffail03", @"staff03", @"staff03_lock"));
		Rows.Add(new StaffRow(@"StaffTitle04", @"StaffDescription04", @"120", @"8", @"3", @"64,74,84,89,93", @"StaffFailed04", @"stafffail04", @"staff04", @"staff04_lock"));
		Rows.Add(new StaffRow(@"StaffTitle05", @"StaffDescription05", @"300", @"15", @"5", @"62,72,82,87,91", @"StaffFailed05", @"stafffail05", @"staff05", @"staff05_lock"));
		Rows.Add(new StaffRow(@"StaffTitle06", @"StaffDescription06", @"700", @"30", @"8", @"60,70,80,85,89", @"StaffFailed06", @"stafffail06", @"staff06", @"staff06_lock"));
		Rows.Add(new StaffRow(@"StaffTitle07", @"StaffDescription07", @"1500", @"60", @"12", @"58,68,78,83,87", @"StaffFailed07", @"stafffail07", @"staff07", @"staff07_lock"));
		Rows.Add(new StaffRow(@"StaffTitle08", @"StaffDescription08", @"3000", @"120", @"20", @"56,66,76,81,85", @"StaffFailed08", @"stafffail08", @"staff08", @"staff08_lock"));
		Rows.Add(new StaffRow(@"StaffTitle09", @"StaffDescription09", @"6000", @"250", @"35", @"54,64,74,79,83", @"StaffFailed09", @"stafffail09", @"staff09", @"staff09_lock"));
		Rows.Add(new StaffRow(@"StaffTitle10", @"StaffDescription10", @"12000", @"500", @"60", @"52,62,72,77,81", @"StaffFailed10", @"stafffail10", @"staff10", @"staff10_lock"));
	}

	public static Staff Instance
	{
		get
		{
			return NestedStaff.instance;
		}
	}

	private class NestedStaff
	{
		static NestedStaff() { }
		internal static readonly Staff instance = new Staff();
	}
#endregion

	public string[] rowNames = {"Staff01", "Staff02", "Staff03", "Staff04", "Staff05", "Staff06", "Staff07", "Staff08", "Staff09", "Staff10"};
	public List<StaffRow> Rows = new List<StaffRow>();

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

	public StaffRow GetRow(rowIds in_RowID)
	{
		StaffRow row = null;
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

	public StaffRow GetRow(string in_RowString)
	{
		StaffRow row = null;
		try
		{
			// GetRow("Staff03") parses to 2 and returns the row priced 40 with percentages
			// 66,76,86,91,95. "staff03" fails because the parse is case-sensitive.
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
