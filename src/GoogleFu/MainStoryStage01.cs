/*
 * Builds a one-row story table lazily on first read of Instance and returns that row by id. The
 * id's enum ordinal is the index into Rows, so Line01 maps to index 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class MainStoryStage01 : IGoogleFuDB{

	/// <summary>
	/// A new line needs a member here, a matching Add in the constructor and an entry in rowNames,
	/// all at the same position.
	/// </summary>
	public enum rowIds
	{
		Line01,
	}


#region Singleton
	private MainStoryStage01(){

		Rows.Add(new MainStoryStage01Row(@"Story after stage 1"));
	}

	public static MainStoryStage01 Instance
	{
		get
		{
			return NestedMainStoryStage01.instance;
		}
	}

	private class NestedMainStoryStage01
	{
		/// <summary>
		/// Without this empty static constructor the runtime could build instance earlier than the
		/// first read of Instance.
		/// </summary>
		static NestedMainStoryStage01() { }
		internal static readonly MainStoryStage01 instance = new MainStoryStage01();
	}
#endregion

	public string[] rowNames = {"Line01"};
	public List<MainStoryStage01Row> Rows = new List<MainStoryStage01Row>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Only "Line01" or "0" reaches the single row; any other name, null, or a number such
			// as "1", which indexes past the end, is caught as an ArgumentException, logged, and
			// yields null.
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
			// The cast gives the ordinal directly, so rowIds.Line01 reads Rows[0].
			row = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return row;
	}

	public MainStoryStage01Row GetRow(rowIds in_RowID)
	{
		MainStoryStage01Row row = null;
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

	public MainStoryStage01Row GetRow(string in_RowString)
	{
		MainStoryStage01Row row = null;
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
