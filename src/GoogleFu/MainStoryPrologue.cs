/*
 * Builds a fixed table of six prologue text rows on first read of Instance and returns them by row
 * id. Every lookup turns the id into its enum ordinal and uses it as the index into Rows, so
 * rowIds, the constructor's Add calls and rowNames must keep the same order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class MainStoryPrologue : IGoogleFuDB{

	/// <summary>
	/// Each member's ordinal is its position in Rows: Line01 is 0 and Line06 is 5.
	/// </summary>
	public enum rowIds
	{
		Line01,
		Line02,
		Line03,
		Line04,
		Line05,
		Line06,
	}


#region Singleton
	private MainStoryPrologue(){

		// Field initializers run before this body, so Rows already exists, and each Add takes the
		// next index in step with rowIds.
		Rows.Add(new MainStoryPrologueRow(@"Prologue line 01"));
		Rows.Add(new MainStoryPrologueRow(@"Prologue line 02"));
		Rows.Add(new MainStoryPrologueRow(@"Prologue line 03"));
		Rows.Add(new MainStoryPrologueRow(@"Prologue line 04"));
		Rows.Add(new MainStoryPrologueRow(@"Prologue line 05"));
		Rows.Add(new MainStoryPrologueRow(@"Prologue line 06"));
	}

	public static MainStoryPrologue Instance
	{
		get
		{
			return NestedMainStoryPrologue.instance;
		}
	}

	private class NestedMainStoryPrologue
	{
		/// <summary>
		/// The empty static constructor makes the runtime create instance only when Instance is
		/// first read, once and thread-safely.
		/// </summary>
		static NestedMainStoryPrologue() { }
		internal static readonly MainStoryPrologue instance = new MainStoryPrologue();
	}
#endregion

	public string[] rowNames = {"Line01", "Line02", "Line03", "Line04", "Line05", "Line06"};
	public List<MainStoryPrologueRow> Rows = new List<MainStoryPrologueRow>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Enum.Parse is case-sensitive here, so "line01" fails; a bad name, null, or a numeric
			// string past 5 raises an ArgumentException subtype, which is logged and gives null.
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

	public MainStoryPrologueRow GetRow(rowIds in_RowID)
	{
		MainStoryPrologueRow row = null;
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

	public MainStoryPrologueRow GetRow(string in_RowString)
	{
		MainStoryPrologueRow row = null;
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
