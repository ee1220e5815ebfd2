/*
 * Builds a three-row table once and shares it through a singleton that is created on first access.
 * Each lookup treats the id as a list position, cast from rowIds or parsed from its name. The enum
 * and the insertion order below must correspond. A name lookup that fails is logged, and the
 * caller receives null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Stage4_1 : IGoogleFuDB{

	public enum rowIds
	{
		Line01,
		Line02,
		Line03,
	}


#region Singleton
	private Stage4_1(){

		// The first Add is index 0 (Line01), then 1 (Line02) and 2 (Line03). Ids and rows stay
		// paired only while this order holds.
		Rows.Add(new Stage4_1Row(@"Story 4-1 line 1", @"Boss", @"Staff04", @"Left"));
		Rows.Add(new Stage4_1Row(@"Story 4-1 line 2", @"Boss", @"Staff04", @"Right"));
		Rows.Add(new Stage4_1Row(@"Story 4-1 line 3", @"Boss", @"Staff04", @"Both"));
	}

	public static Stage4_1 Instance
	{
		get
		{
			return NestedStage4_1.instance;
		}
	}

	private class NestedStage4_1
	{
		static NestedStage4_1() { }
		internal static readonly Stage4_1 instance = new Stage4_1();
	}
#endregion

	/// <summary>
	/// The names here repeat rowIds in order for other callers. None of this class's lookups reads
	/// them, so they can drift from the enum unnoticed.
	/// </summary>
	public string[] rowNames = {"Line01", "Line02", "Line03"};
	public List<Stage4_1Row> Rows = new List<Stage4_1Row>();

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

	public Stage4_1Row GetRow(rowIds in_RowID)
	{
		Stage4_1Row row = null;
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

	public Stage4_1Row GetRow(string in_RowString)
	{
		Stage4_1Row row = null;
		try
		{
			// The name must be an exact rowIds member, so wrong case throws ArgumentException. A
			// numeric input such as "13" parses, then overruns the list;
			// ArgumentOutOfRangeException derives from ArgumentException, so it is also caught.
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
