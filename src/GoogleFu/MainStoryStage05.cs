/*
 * Keeps one story line in a singleton table that is built on first use. Typed and interface
 * lookups share the same rule: a rowIds value, given directly or parsed from its name, is cast to
 * an index into Rows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class MainStoryStage05 : IGoogleFuDB{

	public enum rowIds
	{
		Line01,
	}


#region Singleton
	private MainStoryStage05(){

		Rows.Add(new MainStoryStage05Row(@"Story after stage 5"));
	}

	public static MainStoryStage05 Instance
	{
		get
		{
			return NestedMainStoryStage05.instance;
		}
	}

	private class NestedMainStoryStage05
	{
		static NestedMainStoryStage05() { }
		internal static readonly MainStoryStage05 instance = new MainStoryStage05();
	}
#endregion

	/// <summary>
	/// Mirrors the rowIds member names in order, and nothing here keeps the two in step. Adding a
	/// row therefore means updating the enum, this array and the constructor together.
	/// </summary>
	public string[] rowNames = {"Line01"};
	public List<MainStoryStage05Row> Rows = new List<MainStoryStage05Row>();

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

	public MainStoryStage05Row GetRow(rowIds in_RowID)
	{
		MainStoryStage05Row row = null;
		try
		{
			// The enum value is cast straight to an index, so Line01 gives Rows[0].
			row = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return row;
	}

	public MainStoryStage05Row GetRow(string in_RowString)
	{
		MainStoryStage05Row row = null;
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
