/*
 * Holds the boss-challenge table as a lazily built singleton whose private constructor adds one
 * ChallengeRow per rowIds member, in enum order. Lookups turn a rowIds value, or a name parsed
 * into one, into its ordinal and index Rows with it. The enum, Rows and rowNames are therefore
 * tied only by position and must keep one order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Challenge : IGoogleFuDB{

	/// <summary>
	/// Each member's ordinal is its index in Rows: Challenge01 is 0 and Challenge06 is 5.
	/// </summary>
	public enum rowIds
	{
		Challenge01,
		Challenge02,
		Challenge03,
		Challenge04,
		Challenge05,
		Challenge06,
	}


#region Singleton
	private Challenge(){

		// Challenge01 is owned from the start, so its price is 0.
		Rows.Add(new ChallengeRow(@"ChallengeTitle01", @"ChallengePresident01", @"ChallengeStaff01", @"ChallengeFailed01", @"0", @"10", @"20", @"80,70,60,50", @"challengefail01", @"challenge01", @"challenge01_mini", @"challenge01"));
		// Cells follow ChallengeRow's constructor: price 50, success experience 30, success sales
		// 100, then the per-step chances. Each row's chances start 5 lower than the row before and
		// drop 10 per step.
		Rows.Add(new ChallengeRow(@"ChallengeTitle02", @"ChallengePresident02", @"ChallengeStaff02", @"ChallengeFailed02", @"50", @"30", @"100", @"75,65,55,45", @"challengefail02", @"challenge02", @"challenge02_mini", @"challenge02"));
		Rows.Add(new ChallengeRow(@"ChallengeTitle03", @"ChallengePresident03", @"ChallengeStaff03", @"ChallengeFailed03", @"200", @"80", @"400", @"70,60,50,40", @"challengefail03", @"challenge03", @"challenge03_mini", @"challenge03"));
		Rows.Add(new ChallengeRow(@"ChallengeTitle04", @"ChallengePresident04", @"ChallengeStaff04", @"ChallengeFailed04", @"600", @"200", @"1500", @"65,55,45,35", @"challengefail04", @"challenge04", @"challenge04_mini", @"challenge04"));
		Rows.Add(new ChallengeRow(@"ChallengeTitle05", @"ChallengePresident05", @"ChallengeStaff05", @"ChallengeFailed05", @"1500", @"500", @"5000", @"60,50,40,30", @"challengefail05", @"challenge05", @"challenge05_mini", @"challenge05"));
		Rows.Add(new ChallengeRow(@"ChallengeTitle06", @"ChallengePresident06", @"ChallengeStaff06", @"ChallengeFailed06", @"4000", @"1200", @"12000", @"55,45,35,25", @"challengefail06", @"challenge06", @"challenge06_mini", @"challenge06"));
	}

	public static Challenge Instance
	{
		get
		{
			return NestedChallenge.instance;
		}
	}

	private class NestedChallenge
	{
		static NestedChallenge() { }
		/// <summary>
		/// Built the first time Instance is read; the empty static constructor keeps the runtime
		/// from running this initializer any earlier.
		/// </summary>
		internal static readonly Challenge instance = new Challenge();
	}
#endregion

	public string[] rowNames = {"Challenge01", "Challenge02", "Challenge03", "Challenge04", "Challenge05", "Challenge06"};
	public List<ChallengeRow> Rows = new List<ChallengeRow>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Enum.Parse is case-sensitive. An unknown name, a null name, or a numeric string past
			// the last row raises ArgumentException or a subclass, which is logged and leaves
			// null. Example: "Challenge03" parses to 2 and returns the third row.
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

	public ChallengeRow GetRow(rowIds in_RowID)
	{
		ChallengeRow row = null;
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

	public ChallengeRow GetRow(string in_RowString)
	{
		ChallengeRow row = null;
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
