/*
 * Stores one product's id, store SKU and BP amount, parsing only the amount; a non-numeric amount
 * is logged and leaves 0. Fields read back as text by index 0..2 or by lower-cased column name,
 * and an unmatched key gives the empty string.
 */
using UnityEngine;
using System;

namespace GoogleFu {
/// <summary>
/// One store product: androidid is the store SKU, blackpoint the BP it grants.
/// </summary>
[Serializable]
public class InAppPurchaseRow : IGoogleFuRow {
	public string _id;
	public string _androidid;
	public int _blackpoint;

	public InAppPurchaseRow(string __id, string __androidid, string __blackpoint)
	{
		_id = __id;
		_androidid = __androidid;
		int iBlackpoint;
		// This is a current-culture int parse: "1500" gives 1500, while "1,500" fails.
		if (int.TryParse(__blackpoint, out iBlackpoint))
		{
			_blackpoint = iBlackpoint;
		}
		else
		{
			Debug.LogError("Failed To Convert blackpoint string: " + __blackpoint + " to int");
		}
	}

	public int Length { get { return 3; } }

	public string this[int i]
	{
		get { return GetStringDataByIndex(i); }
	}

	public string GetStringDataByIndex(int index)
	{
		string ret = string.Empty;
		switch (index)
		{
			case 0 : ret = _id.ToString(); break;
			case 1 : ret = _androidid.ToString(); break;
			case 2 : ret = _blackpoint.ToString(); break;
		}
		return ret;
	}

	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		switch (colID.ToLower())
		{
			case "id" : ret = _id.ToString(); break;
			case "androidid" : ret = _androidid.ToString(); break;
			case "blackpoint" : ret = _blackpoint.ToString(); break;
		}
		return ret;
	}

	public override string ToString()
	{
		string ret = string.Empty;
		// Produces, for example, "{id : Bp100} {androidid : iaps.bp100} {blackpoint : 100} ".
		ret += "{id : " + _id.ToString() + "} ";
		ret += "{androidid : " + _androidid.ToString() + "} ";
		ret += "{blackpoint : " + _blackpoint.ToString() + "} ";
		return ret;
	}
}
}
