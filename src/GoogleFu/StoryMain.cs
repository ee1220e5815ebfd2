/*
 * Lists the five main story stages, with one row naming each stage's table. Instance builds the
 * table on first use through the nested holder class. rowIds, rowNames and the order of the Add
 * calls line up, so an id's ordinal is its index in Rows. GetRow and GetGenRow return the same
 * rows, either typed or as IGoogleFuRow.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class StoryMain : IGoogleFuDB{

	public enum rowIds
	{
		MainStoryStage01,
		MainStoryStage02,
		MainStoryStage03,
		MainStoryStage04,
		MainStoryStage05,
	}


#region Singleton
	private StoryMain(){

		// Row names are the MainStoryStage table class names (MainStory looks them up by Type.Name).
		Rows.Add(new StoryMainRow(@"main01"));
		Rows.Add(new StoryMainRow(@"main02"));
		Rows.Add(new StoryMainRow(@"main03"));
		Rows.Add(new StoryMainRow(@"main04"));
		Rows.Add(new StoryMainRow(@"main05"));
	}

	public static StoryMain Instance
	{
		get
		{
			return NestedStoryMain.instance;
		}
	}

	/// <summary>
	/// The empty static constructor keeps the runtime from running the field initializer early. The
	/// constructor and its five Add calls therefore run at the first read of Instance. The runtime
	/// runs a type initializer only once, even when several threads make that first read together.
	/// </summary>
	private class NestedStoryMain
	{
		static NestedStoryMain() { }
		internal static readonly StoryMain instance = new StoryMain();
	}
#endregion

	public string[] rowNames = {"MainStoryStage01", "MainStoryStage02", "MainStoryStage03", "MainStoryStage04", "MainStoryStage05"};
	public List<StoryMainRow> Rows = new List<StoryMainRow>();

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

	public StoryMainRow GetRow(rowIds in_RowID)
	{
		StoryMainRow row = null;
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

	public StoryMainRow GetRow(string in_RowString)
	{
		StoryMainRow row = null;
		try
		{
			// Parsing is case sensitive: "mainstorystage01" is not a member, so it is logged and
			// gives null. "MainStoryStage03" gives index 2, the main03 row.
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
