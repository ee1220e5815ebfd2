/*
 * Holds the store-product table as a lazily built singleton. The private constructor adds one
 * InAppPurchaseRow per rowIds member in enum order, and lookups index Rows by the enum ordinal.
 * For example, GetRow(rowIds.InAppPurchase03) returns the Bp100 row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
public sealed class InAppPurchase : IGoogleFuDB{

	public enum rowIds
	{
		InAppPurchase01,
		InAppPurchase02,
		InAppPurchase03,
		InAppPurchase04,
		InAppPurchase05,
	}


#region Singleton
	private InAppPurchase(){

		// The first two SKUs are the ids AndroidStoreManager handles by name (double BP, order charge).
		Rows.Add(new InAppPurchaseRow(@"DoubleBp", AndroidStoreManager.DOUBLE_EXP_ID, @"0"));
		Rows.Add(new InAppPurchaseRow(@"Charge", AndroidStoreManager.PURCHASE_CHARGE_ID, @"0"));
		// These are the BP packs: each SKU's number matches the BP it grants (100, 500 and 1500).
		// The first two rows grant 0.
		Rows.Add(new InAppPurchaseRow(@"Bp100", @"iaps.bp100", @"100"));
		Rows.Add(new InAppPurchaseRow(@"Bp500", @"iaps.bp500", @"500"));
		Rows.Add(new InAppPurchaseRow(@"Bp1500", @"iaps.bp1500", @"1500"));
	}

	public static InAppPurchase Instance
	{
		get
		{
			return NestedInAppPurchase.instance;
		}
	}

	private class NestedInAppPurchase
	{
		static NestedInAppPurchase() { }
		/// <summary>
		/// Built on the first read of Instance; the empty static constructor keeps the runtime from
		/// running this initializer earlier.
		/// </summary>
		internal static readonly InAppPurchase instance = new InAppPurchase();
	}
#endregion

	public string[] rowNames = {"InAppPurchase01", "InAppPurchase02", "InAppPurchase03", "InAppPurchase04", "InAppPurchase05"};
	public List<InAppPurchaseRow> Rows = new List<InAppPurchaseRow>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// Parsing is case-sensitive. "InAppPurchase05" gives the Bp1500 row, while an unknown
			// or wrongly cased name is logged and yields null.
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

	public InAppPurchaseRow GetRow(rowIds in_RowID)
	{
		InAppPurchaseRow row = null;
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

	public InAppPurchaseRow GetRow(string in_RowString)
	{
		InAppPurchaseRow row = null;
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
