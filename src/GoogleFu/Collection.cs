/*
 * Holds the collection-card table as a lazily built singleton whose private constructor adds one
 * CollectionRow per rowIds member, in enum order. Each row names a condition kind, the Staff or
 * Challenge row it refers to, and the number it needs. Lookups map a rowIds value, or its parsed
 * name, to its ordinal and index Rows with it. rowIds, Rows and rowNames must therefore keep one
 * order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class Collection : IGoogleFuDB{

	/// <summary>
	/// Ordinals 0..19 are the Rows indexes: Collection01 is 0 and Collection20 is 19.
	/// </summary>
	public enum rowIds
	{
		Collection01,
		Collection02,
		Collection03,
		Collection04,
		Collection05,
		Collection06,
		Collection07,
		Collection08,
		Collection09,
		Collection10,
		Collection11,
		Collection12,
		Collection13,
		Collection14,
		Collection15,
		Collection16,
		Collection17,
		Collection18,
		Collection19,
		Collection20,
	}


#region Singleton
	private Collection(){

		// Collection01 (rating), 03 and 04 (first and second clear) are granted by code, not by a
		// condition: they use Office with conditionvalue 0, a stage that never occurs.
		Rows.Add(new CollectionRow(@"Review", @"Office", @"0", @"CollectionTitle01", @"CollectionSeriesSpecial", @"CollectionDescription01", @"CollectionLockTitle01", @"CollectionHint01", @"collection01", @"collection01"));
		// This is an Office card with an empty id. Its value 1, together with rows 07 through 11,
		// gives one card per stage number: Collection02 at 1 up to Collection11 at 6.
		Rows.Add(new CollectionRow(@"", @"Office", @"1", @"CollectionTitle02", @"CollectionSeriesOffice", @"CollectionDescription02", @"CollectionLockTitle02", @"CollectionHint02", @"collection02", @"collection02"));
		Rows.Add(new CollectionRow(@"Clear01", @"Office", @"0", @"CollectionTitle03", @"CollectionSeriesSpecial", @"CollectionDescription03", @"CollectionLockTitle03", @"CollectionHint03", @"collection03", @"collection03"));
		Rows.Add(new CollectionRow(@"Clear02", @"Office", @"0", @"CollectionTitle04", @"CollectionSeriesSpecial", @"CollectionDescription04", @"CollectionLockTitle04", @"CollectionHint04", @"collection04", @"collection04"));
		// StaffRelease rows carry the staff row name in id and 0 as the value. Collection05 points
		// at Staff02 and Collection06 at Staff01, so table order need not follow staff order.
		Rows.Add(new CollectionRow(@"Staff02", @"StaffRelease", @"0", @"CollectionTitle05", @"CollectionSeriesStaff", @"CollectionDescription05", @"CollectionLockTitle05", @"CollectionHint05", @"collection05", @"collection05"));
		Rows.Add(new CollectionRow(@"Staff01", @"StaffRelease", @"0", @"CollectionTitle06", @"CollectionSeriesStaff", @"CollectionDescription06", @"CollectionLockTitle06", @"CollectionHint06", @"collection06", @"collection06"));
		Rows.Add(new CollectionRow(@"", @"Office", @"2", @"CollectionTitle07", @"CollectionSeriesOffice", @"CollectionDescription07", @"CollectionLockTitle07", @"CollectionHint07", @"collection07", @"collection07"));
		Rows.Add(new CollectionRow(@"", @"Office", @"3", @"CollectionTitle08", @"CollectionSeriesOffice", @"CollectionDescription08", @"CollectionLockTitle08", @"CollectionHint08", @"collection08", @"collection08"));
		Rows.Add(new CollectionRow(@"", @"Office", @"4", @"CollectionTitle09", @"CollectionSeriesOffice", @"CollectionDescription09", @"CollectionLockTitle09", @"CollectionHint09", @"collection09", @"collection09"));
		Rows.Add(new CollectionRow(@"", @"Office", @"5", @"CollectionTitle10", @"CollectionSeriesOffice", @"CollectionDescription10", @"CollectionLockTitle10", @"CollectionHint10", @"collection10", @"collection10"));
		Rows.Add(new CollectionRow(@"", @"Office", @"6", @"CollectionTitle11", @"CollectionSeriesOffice", @"CollectionDescription11", @"CollectionLockTitle11", @"CollectionHint11", @"collection11", @"collection11"));
		Rows.Add(new CollectionRow(@"Staff05", @"StaffRelease", @"0", @"CollectionTitle12", @"CollectionSeriesStaff", @"CollectionDescription12", @"CollectionLockTitle12", @"CollectionHint12", @"collection12", @"collection12"));
		Rows.Add(new CollectionRow(@"Staff10", @"StaffRelease", @"0", @"CollectionTitle13", @"CollectionSeriesStaff", @"CollectionDescription13", @"CollectionLockTitle13", @"CollectionHint13", @"collection13", @"collection13"));
		// StaffCount rows leave id empty and put the count in the value: 3 for Collection14 and 6
		// for Collection15.
		Rows.Add(new CollectionRow(@"", @"StaffCount", @"3", @"CollectionTitle14", @"CollectionSeriesStaff", @"CollectionDescription14", @"CollectionLockTitle14", @"CollectionHint14", @"collection14", @"collection14"));
		Rows.Add(new CollectionRow(@"", @"StaffCount", @"6", @"CollectionTitle15", @"CollectionSeriesStaff", @"CollectionDescription15", @"CollectionLockTitle15", @"CollectionHint15", @"collection15", @"collection15"));
		// The only StaffClickCount row: it refers to Staff01 and needs 50.
		Rows.Add(new CollectionRow(@"Staff01", @"StaffClickCount", @"50", @"CollectionTitle16", @"CollectionSeriesStaff", @"CollectionDescription16", @"CollectionLockTitle16", @"CollectionHint16", @"collection16", @"collection16"));
		// Cards in the failure series: Collection17 is tied to Staff01 with StaffFail, and
		// Collection19 to Challenge01 with ChallengeFail. Both have the value 0.
		Rows.Add(new CollectionRow(@"Staff01", @"StaffFail", @"0", @"CollectionTitle17", @"CollectionSeriesFailure", @"CollectionDescription17", @"CollectionLockTitle17", @"CollectionHint17", @"collection17", @"collection17"));
		// ChallengeRelease of Challenge02 backs Collection18.
		Rows.Add(new CollectionRow(@"Challenge02", @"ChallengeRelease", @"0", @"CollectionTitle18", @"CollectionSeriesChallenge", @"CollectionDescription18", @"CollectionLockTitle18", @"CollectionHint18", @"collection18", @"collection18"));
		Rows.Add(new CollectionRow(@"Challenge01", @"ChallengeFail", @"0", @"CollectionTitle19", @"CollectionSeriesFailure", @"CollectionDescription19", @"CollectionLockTitle19", @"CollectionHint19", @"collection19", @"collection19"));
		// The Sns row has an empty id and a value of 0.
		Rows.Add(new CollectionRow(@"", @"Sns", @"0", @"CollectionTitle20", @"CollectionSeriesSns", @"CollectionDescription20", @"CollectionLockTitle20", @"CollectionHint20", @"collection20", @"collection20"));
	}

	public static Collection Instance
	{
		get
		{
			return NestedCollection.instance;
		}
	}

	private class NestedCollection
	{
		static NestedCollection() { }
		/// <summary>
		/// Created on the first read of Instance; the empty static constructor keeps the runtime
		/// from running this initializer earlier.
		/// </summary>
		internal static readonly Collection instance = new Collection();
	}
#endregion

	/// <summary>
	/// Holds the same names in the same order as rowIds; the lookups below go through rowIds, not
	/// through this array.
	/// </summary>
	public string[] rowNames = {"Collection01", "Collection02", "Collection03", "Collection04", "Collection05", "Collection06", "Collection07", "Collection08", "Collection09", "Collection10", "Collection11", "Collection12", "Collection13", "Collection14", "Collection15", "Collection16", "Collection17", "Collection18", "Collection19", "Collection20"};
	public List<CollectionRow> Rows = new List<CollectionRow>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Example: "Collection14" parses to 13 and returns the StaffCount row needing 3.
			// "collection14" fails the case-sensitive parse, is logged and yields null. A null
			// name or an out-of-range numeric string is caught the same way.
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

	public CollectionRow GetRow(rowIds in_RowID)
	{
		CollectionRow row = null;
		try
		{
			// The enum's ordinal is the index, so GetRow(rowIds.Collection18) returns the
			// ChallengeRelease row for Challenge02.
			row = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return row;
	}

	public CollectionRow GetRow(string in_RowString)
	{
		CollectionRow row = null;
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
