/*
 * Defines the six SNS drop items as a singleton table that is created on first use. The
 * constructor hands each row's text cells to SnsItemsRow, which parses them into typed fields.
 * Lookups map a rowIds member or its name onto a list index, and a name that does not parse is
 * logged and gives null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class SnsItems : IGoogleFuDB{

	public enum rowIds
	{
		SnsItems01,
		SnsItems02,
		SnsItems03,
		SnsItems04,
		SnsItems05,
		SnsItems06,
	}


#region Singleton
	/// <summary>
	/// Each row passes stage, clearloop, a comma-joined frame list, a post image name and a
	/// localize id, all as text for SnsItemsRow to parse.
	/// </summary>
	private SnsItems(){

		// One row per clear loop, so every play-through drops one item, on a different stage.
		Rows.Add(new SnsItemsRow(@"1", @"0", @"snsitem01_1,snsitem01_2,snsitem01_3", @"snsitem01_post", @"SnsItem01"));
		// Across the six rows stage runs 1 to 6 and clearloop 0 to 5, and each frame cell splits
		// into three names.
		Rows.Add(new SnsItemsRow(@"2", @"1", @"snsitem02_1,snsitem02_2,snsitem02_3", @"snsitem02_post", @"SnsItem02"));
		Rows.Add(new SnsItemsRow(@"3", @"2", @"snsitem03_1,snsitem03_2,snsitem03_3", @"snsitem03_post", @"SnsItem03"));
		Rows.Add(new SnsItemsRow(@"4", @"3", @"snsitem04_1,snsitem04_2,snsitem04_3", @"snsitem04_post", @"SnsItem04"));
		Rows.Add(new SnsItemsRow(@"5", @"4", @"snsitem05_1,snsitem05_2,snsitem05_3", @"snsitem05_post", @"SnsItem05"));
		Rows.Add(new SnsItemsRow(@"6", @"5", @"snsitem06_1,snsitem06_2,snsitem06_3", @"snsitem06_post", @"SnsItem06"));
	}

	public static SnsItems Instance
	{
		get
		{
			return NestedSnsItems.instance;
		}
	}

	private class NestedSnsItems
	{
		static NestedSnsItems() { }
		internal static readonly SnsItems instance = new SnsItems();
	}
#endregion

	public string[] rowNames = {"SnsItems01", "SnsItems02", "SnsItems03", "SnsItems04", "SnsItems05", "SnsItems06"};
	public List<SnsItemsRow> Rows = new List<SnsItemsRow>();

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

	public SnsItemsRow GetRow(rowIds in_RowID)
	{
		SnsItemsRow row = null;
		try
		{
			// SnsItems03 has value 2, so this returns the third row, with stage 3 and clearloop 2.
			row = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return row;
	}

	public SnsItemsRow GetRow(string in_RowString)
	{
		SnsItemsRow row = null;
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
