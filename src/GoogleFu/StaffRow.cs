/*
 * Turns one staff type's ten text cells into typed fields and reads them back as strings by column
 * position or by lowercased column name. The three integer cells and the percentage list are
 * parsed once in the constructor. Each read path then formats the stored values again, so bad
 * input shows up as 0 or as a missing entry rather than as the original text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GoogleFu {
/// <summary>
/// One staff type. percentages: the chance (0..100) that a staged failure is survived,
/// one value per tier; the staff moves to the next tier after each bankruptcy.
/// </summary>
[Serializable]
public class StaffRow : IGoogleFuRow {
	public string _titlelocalizeid;
	public string _descriptionlocalizeid;
	/// <summary>
	/// _price, _salesamount and _experience stay 0 when their cells do not parse as integers.
	/// </summary>
	public int _price;
	public int _salesamount;
	public int _experience;
	/// <summary>
	/// Holds only the entries that parsed, so its count can be lower than the number of
	/// comma-separated pieces in the cell.
	/// </summary>
	public List<float> _percentages = new List<float>();
	public string _failedlocalizeid;
	public string _failedimage;
	public string _normalimage;
	public string _lockimage;

	public StaffRow(string __titlelocalizeid, string __descriptionlocalizeid, string __price, string __salesamount, string __experience, string __percentages, string __failedlocalizeid, string __failedimage, string __normalimage, string __lockimage)
	{
		_titlelocalizeid = __titlelocalizeid;
		_descriptionlocalizeid = __descriptionlocalizeid;
		int iPrice;
		// int.TryParse here uses the current culture, unlike the invariant-culture float parse
		// below.
		if (int.TryParse(__price, out iPrice))
		{
			_price = iPrice;
		}
		else
		{
			Debug.LogError("Failed To Convert price string: " + __price + " to int");
		}
		int iSalesamount;
		if (int.TryParse(__salesamount, out iSalesamount))
		{
			_salesamount = iSalesamount;
		}
		else
		{
			Debug.LogError("Failed To Convert salesamount string: " + __salesamount + " to int");
		}
		int iExperience;
		if (int.TryParse(__experience, out iExperience))
		{
			_experience = iExperience;
		}
		else
		{
			Debug.LogError("Failed To Convert experience string: " + __experience + " to int");
		}
		// One cell, comma-separated, e.g. "70,80,90".
		foreach (var one in __percentages.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			float fPercentages;
			// Invariant culture makes "72.5" parse the same on every locale. A bad piece, such as
			// "x" in "70,x,90", is logged and skipped, leaving [70, 90].
			if (float.TryParse(one.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out fPercentages))
			{
				_percentages.Add(fPercentages);
			}
			else
			{
				Debug.LogError("Failed To Convert percentages string: " + one + " to float");
			}
		}
		_failedlocalizeid = __failedlocalizeid;
		_failedimage = __failedimage;
		_normalimage = __normalimage;
		_lockimage = __lockimage;
	}

	/// <summary>
	/// Ten columns, matching cases 0 to 9 below and the constructor's argument order.
	/// </summary>
	public int Length { get { return 10; } }

	public string this[int i]
	{
		get { return GetStringDataByIndex(i); }
	}

	public string GetStringDataByIndex(int index)
	{
		string ret = string.Empty;
		switch (index)
		{
			// An index outside 0 to 9 matches no case and returns an empty string.
			case 0 : ret = _titlelocalizeid.ToString(); break;
			case 1 : ret = _descriptionlocalizeid.ToString(); break;
			case 2 : ret = _price.ToString(); break;
			case 3 : ret = _salesamount.ToString(); break;
			case 4 : ret = _experience.ToString(); break;
			// Formats with invariant culture and no spaces, so a cell of "70, 80" reads back as
			// "70,80" and 72.5 never becomes "72,5".
			case 5 : ret = string.Join(",", _percentages.ConvertAll(one => one.ToString(CultureInfo.InvariantCulture)).ToArray()); break;
			case 6 : ret = _failedlocalizeid.ToString(); break;
			case 7 : ret = _failedimage.ToString(); break;
			case 8 : ret = _normalimage.ToString(); break;
			case 9 : ret = _lockimage.ToString(); break;
		}
		return ret;
	}

	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		// ToLower makes "Price" and "PRICE" hit the same case, while a null colID throws before
		// any match.
		switch (colID.ToLower())
		{
			case "titlelocalizeid" : ret = _titlelocalizeid.ToString(); break;
			case "descriptionlocalizeid" : ret = _descriptionlocalizeid.ToString(); break;
			case "price" : ret = _price.ToString(); break;
			case "salesamount" : ret = _salesamount.ToString(); break;
			case "experience" : ret = _experience.ToString(); break;
			case "percentages" : ret = string.Join(",", _percentages.ConvertAll(one => one.ToString(CultureInfo.InvariantCulture)).ToArray()); break;
			case "failedlocalizeid" : ret = _failedlocalizeid.ToString(); break;
			case "failedimage" : ret = _failedimage.ToString(); break;
			case "normalimage" : ret = _normalimage.ToString(); break;
			case "lockimage" : ret = _lockimage.ToString(); break;
		}
		return ret;
	}

	public override string ToString()
	{
		string ret = string.Empty;
		// Each field becomes "{name : value} " in column order, trailing space included.
		ret += "{titlelocalizeid : " + _titlelocalizeid.ToString() + "} ";
		ret += "{descriptionlocalizeid : " + _descriptionlocalizeid.ToString() + "} ";
		ret += "{price : " + _price.ToString() + "} ";
		ret += "{salesamount : " + _salesamount.ToString() + "} ";
		ret += "{experience : " + _experience.ToString() + "} ";
		ret += "{percentages : " + string.Join(",", _percentages.ConvertAll(one => one.ToString(CultureInfo.InvariantCulture)).ToArray()) + "} ";
		ret += "{failedlocalizeid : " + _failedlocalizeid.ToString() + "} ";
		ret += "{failedimage : " + _failedimage.ToString() + "} ";
		ret += "{normalimage : " + _normalimage.ToString() + "} ";
		ret += "{lockimage : " + _lockimage.ToString() + "} ";
		return ret;
	}
}
}
