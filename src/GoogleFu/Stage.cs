/*
 * Holds a fixed table of six stage rows as a lazily created singleton and looks rows up by enum
 * value or by name. Every lookup turns a rowIds value into a list index by its ordinal, so the
 * enum, rowNames and the Add calls must stay in the same order. A failed lookup is logged and
 * returns null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Stage : IGoogleFuDB{

	/// <summary>
	/// The ordinals index Rows directly, so Stage03 is 2 and selects the third Add call.
	/// </summary>
	public enum rowIds
	{
		Stage01,
		Stage02,
		Stage03,
		Stage04,
		Stage05,
		Stage06,
	}


#region Singleton
    private Stage(){

		Rows.Add(new StageRow(@"StageTitle01", @"50", @"0", @"30"));
		Rows.Add(new StageRow(@"StageTitle02", @"200", @"30", @"120"));
		Rows.Add(new StageRow(@"StageTitle03", @"900", @"60", @"240"));
		Rows.Add(new StageRow(@"StageTitle04", @"3200", @"90", @"560"));
		Rows.Add(new StageRow(@"StageTitle05", @"10000", @"140", @"900"));
		Rows.Add(new StageRow(@"StageTitle06", @"25000", @"360", @"1950"));
	}

    /// <summary>
    /// Singleton Accessor
    /// </summary>
    public static Stage Instance
    {
        get
        {
            return NestedStage.instance;
        }
    }

    private class NestedStage
    {
        /// <summary>
        /// The empty static constructor stops the runtime from creating instance early, so the
        /// table is built on first access to Instance.
        /// </summary>
        static NestedStage() { }
        internal static readonly Stage instance = new Stage();
    }
#endregion

	public string[] rowNames = {"Stage01", "Stage02", "Stage03", "Stage04", "Stage05", "Stage06"};
	public List<StageRow> Rows = new List<StageRow>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try 
		{
			// Enum.Parse is case-sensitive. An unknown or null name throws a subtype of
			// ArgumentException, which is caught, so the caller gets null. A numeric string such
			// as "2" also parses and selects Stage03.
			row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];	
		} 
		catch (ArgumentException)
		{
			//error is handled in the returned row
			Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
		}	
		return row;
	}
		public IGoogleFuRow GetGenRow(rowIds in_RowID)
	{
		IGoogleFuRow row = null;
		try 
		{
			// A value cast from an int past 5, such as 6, makes the list indexer throw
			// ArgumentOutOfRangeException, which this catch does not handle.
			row = Rows[(int)in_RowID];	
		} 
		catch (KeyNotFoundException e)
		{
			//error is handled in the returned row
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}	
		return row;
	}

public StageRow GetRow(rowIds in_RowID)
{
	StageRow row = null;
	try 
	{
		row = Rows[(int)in_RowID];	
	} 
	catch (KeyNotFoundException e)
	{
		//error is handled in the returned row
		Debug.LogError(in_RowID + " not found: " + e.Message);
	}	
	return row;
}
public StageRow GetRow(string in_RowString)
{
	StageRow row = null;
	try 
	{
		row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];	
	} 
	catch (ArgumentException)
	{
		//error is handled in the returned row
		Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
	}	
	return row;
}

}
}
