/*
 * Holds a one-row story table as a lazily built singleton. The private constructor fills Rows
 * once, and lookups by enum or by name turn the enum's integer value into a list index. A name
 * that does not parse is logged and gives null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class MainStoryStage03 : IGoogleFuDB{

	/// <summary>
	/// Member order must match the order rows are added in the constructor, because each member's
	/// integer value is used directly as the Rows index.
	/// </summary>
	public enum rowIds
	{
		Line01,
	}


#region Singleton
	private MainStoryStage03(){

		Rows.Add(new MainStoryStage03Row(@"Story after stage 3"));
	}

	public static MainStoryStage03 Instance
	{
		get
		{
			return NestedMainStoryStage03.instance;
		}
	}

	private class NestedMainStoryStage03
	{
		/// <summary>
		/// The empty static constructor holds off creating the instance until Instance is first
		/// read, and the runtime runs this initializer at most once.
		/// </summary>
		static NestedMainStoryStage03() { }
		internal static readonly MainStoryStage03 instance = new MainStoryStage03();
	}
#endregion

	public string[] rowNames = {"Line01"};
	public List<MainStoryStage03Row> Rows = new List<MainStoryStage03Row>();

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

	public MainStoryStage03Row GetRow(rowIds in_RowID)
	{
		MainStoryStage03Row row = null;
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

	public MainStoryStage03Row GetRow(string in_RowString)
	{
		MainStoryStage03Row row = null;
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
