/*
 * Holds the single row of game constants as a lazily built singleton. rowIds has only Value, at
 * ordinal 0, so every successful lookup returns Rows[0].
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Constants : IGoogleFuDB{

	public enum rowIds
	{
		Value,
	}


#region Singleton
	private Constants(){

		// Cells are positional, in ConstantsRow order: video recovery 1800, challenge recovery
		// 3600, fifty-fever 3000, stage fever 60, fever 10, staff-fail chance 5, tutorial
		// experience 20, tutorial sales 10.
		Rows.Add(new ConstantsRow(@"1800", @"3600", @"3000", @"60", @"10", @"5", @"20", @"10"));
	}

	public static Constants Instance
	{
		get
		{
			return NestedConstants.instance;
		}
	}

	private class NestedConstants
	{
		static NestedConstants() { }
		internal static readonly Constants instance = new Constants();
	}
#endregion

	public string[] rowNames = {"Value"};
	public List<ConstantsRow> Rows = new List<ConstantsRow>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Only "Value" or "0" reaches the row. Other names, including "1" (which parses but
			// overruns Rows), are logged and give null.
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

	public ConstantsRow GetRow(rowIds in_RowID)
	{
		ConstantsRow row = null;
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

	public ConstantsRow GetRow(string in_RowString)
	{
		ConstantsRow row = null;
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
