/*
 * Creates the single row of this story table once, on first access to Instance, and serves it by
 * enum id or by name. Lookups use the id's ordinal as a list index, so Line01 reads Rows[0].
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class MainStoryStage02 : IGoogleFuDB{

	/// <summary>
	/// Ordinals must match the order of Rows and rowNames, since lookups index by ordinal.
	/// </summary>
	public enum rowIds
	{
		Line01,
	}


#region Singleton
	private MainStoryStage02(){

		// This Add gives the row index 0, the ordinal of Line01.
		Rows.Add(new MainStoryStage02Row(@"Story after stage 2"));
	}

	public static MainStoryStage02 Instance
	{
		get
		{
			return NestedMainStoryStage02.instance;
		}
	}

	private class NestedMainStoryStage02
	{
		/// <summary>
		/// The nested holder delays creating instance until Instance is first read; the runtime
		/// runs this initialization once.
		/// </summary>
		static NestedMainStoryStage02() { }
		internal static readonly MainStoryStage02 instance = new MainStoryStage02();
	}
#endregion

	public string[] rowNames = {"Line01"};
	public List<MainStoryStage02Row> Rows = new List<MainStoryStage02Row>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// A name that does not parse, a null string, or a number other than 0 ends in an
			// ArgumentException subtype, which is logged, and null is returned.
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
			// rowIds.Line01 casts to 0, the one valid index into Rows.
			row = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return row;
	}

	public MainStoryStage02Row GetRow(rowIds in_RowID)
	{
		MainStoryStage02Row row = null;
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

	public MainStoryStage02Row GetRow(string in_RowString)
	{
		MainStoryStage02Row row = null;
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
