/*
 * Serves a single story line from a lazily created singleton whose Rows list is filled once in the
 * private constructor. All four lookups resolve to an index into that list, either directly from a
 * rowIds value or by parsing its name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class MainStoryStage04 : IGoogleFuDB{

	public enum rowIds
	{
		Line01,
	}


#region Singleton
	/// <summary>
	/// Rows is already an empty list here, even though it is declared further down, because field
	/// initializers run before the constructor body.
	/// </summary>
	private MainStoryStage04(){

		Rows.Add(new MainStoryStage04Row(@"Story after stage 4"));
	}

	public static MainStoryStage04 Instance
	{
		get
		{
			return NestedMainStoryStage04.instance;
		}
	}

	private class NestedMainStoryStage04
	{
		static NestedMainStoryStage04() { }
		internal static readonly MainStoryStage04 instance = new MainStoryStage04();
	}
#endregion

	public string[] rowNames = {"Line01"};
	public List<MainStoryStage04Row> Rows = new List<MainStoryStage04Row>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Enum.Parse is case-sensitive, so "line01" is rejected and logged. A numeric string
			// such as "3" parses but overruns the one-row list, and that
			// ArgumentOutOfRangeException is also an ArgumentException, so it is logged the same
			// way.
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

	public MainStoryStage04Row GetRow(rowIds in_RowID)
	{
		MainStoryStage04Row row = null;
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

	public MainStoryStage04Row GetRow(string in_RowString)
	{
		MainStoryStage04Row row = null;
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
