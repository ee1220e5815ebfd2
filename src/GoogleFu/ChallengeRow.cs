/*
 * Parses one challenge's twelve text cells into typed fields and reads them back as text, by
 * column index or by column name. A numeric cell that fails to parse is logged and keeps its
 * default of 0. A percentage entry that fails is logged and dropped. The readers format the
 * percentage list the way the constructor parses it: comma-joined, in invariant culture.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GoogleFu {
/// <summary>
/// One boss challenge. percentages: the success chance (0..100) per difficulty step; a failure
/// moves the challenge to the next, harder step.
/// </summary>
[Serializable]
public class ChallengeRow : IGoogleFuRow {
	public string _titlelocalizeid;
	public string _presidentlocalizeid;
	public string _stafflocalizeid;
	public string _failedlocalizeid;
	public int _price;
	public int _succeedexperience;
	public int _succeedsales;
	/// <summary>
	/// Initialized here so that a cell with no entries still leaves an empty list rather than null.
	/// </summary>
	public List<float> _percentages = new List<float>();
	public string _failedimage;
	public string _challengeimage;
	public string _minichallengeimage;
	public string _listimage;

	public ChallengeRow(string __titlelocalizeid, string __presidentlocalizeid, string __stafflocalizeid, string __failedlocalizeid, string __price, string __succeedexperience, string __succeedsales, string __percentages, string __failedimage, string __challengeimage, string __minichallengeimage, string __listimage)
	{
		_titlelocalizeid = __titlelocalizeid;
		_presidentlocalizeid = __presidentlocalizeid;
		_stafflocalizeid = __stafflocalizeid;
		_failedlocalizeid = __failedlocalizeid;
		int iPrice;
		// int.TryParse uses the current culture, unlike the invariant float parse below; a failure
		// leaves _price at 0 and the other cells are still parsed.
		if (int.TryParse(__price, out iPrice))
		{
			_price = iPrice;
		}
		else
		{
			Debug.LogError("Failed To Convert price string: " + __price + " to int");
		}
		int iSucceedexperience;
		if (int.TryParse(__succeedexperience, out iSucceedexperience))
		{
			_succeedexperience = iSucceedexperience;
		}
		else
		{
			Debug.LogError("Failed To Convert succeedexperience string: " + __succeedexperience + " to int");
		}
		int iSucceedsales;
		if (int.TryParse(__succeedsales, out iSucceedsales))
		{
			_succeedsales = iSucceedsales;
		}
		else
		{
			Debug.LogError("Failed To Convert succeedsales string: " + __succeedsales + " to int");
		}
		// One cell, comma-separated, e.g. "70,80,90".
		foreach (var one in __percentages.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			float fPercentages;
			if (float.TryParse(one.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out fPercentages))
			{
				_percentages.Add(fPercentages);
			}
			else
			{
				// The bad entry is left out, so the list can be shorter than the cell's entry
				// count, and the entries after it each move down one step.
				Debug.LogError("Failed To Convert percentages string: " + one + " to float");
			}
		}
		_failedimage = __failedimage;
		_challengeimage = __challengeimage;
		_minichallengeimage = __minichallengeimage;
		_listimage = __listimage;
	}

	/// <summary>
	/// Matches the twelve cases in GetStringDataByIndex and the twelve cells the constructor takes.
	/// </summary>
	public int Length { get { return 12; } }

	public string this[int i]
	{
		get { return GetStringDataByIndex(i); }
	}

	public string GetStringDataByIndex(int index)
	{
		// An index outside 0..11 falls through the switch and returns this empty string.
		string ret = string.Empty;
		switch (index)
		{
			case 0 : ret = _titlelocalizeid.ToString(); break;
			case 1 : ret = _presidentlocalizeid.ToString(); break;
			case 2 : ret = _stafflocalizeid.ToString(); break;
			case 3 : ret = _failedlocalizeid.ToString(); break;
			case 4 : ret = _price.ToString(); break;
			case 5 : ret = _succeedexperience.ToString(); break;
			case 6 : ret = _succeedsales.ToString(); break;
			// Invariant formatting mirrors the constructor's parse: [75, 65, 55, 45] becomes
			// "75,65,55,45", which parses back to the same list.
			case 7 : ret = string.Join(",", _percentages.ConvertAll(one => one.ToString(CultureInfo.InvariantCulture)).ToArray()); break;
			case 8 : ret = _failedimage.ToString(); break;
			case 9 : ret = _challengeimage.ToString(); break;
			case 10 : ret = _minichallengeimage.ToString(); break;
			case 11 : ret = _listimage.ToString(); break;
		}
		return ret;
	}

	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		// The name is lower-cased first, so "Price" and "PRICE" both match. An unknown name
		// returns the empty string, and a null colID throws on ToLower.
		switch (colID.ToLower())
		{
			case "titlelocalizeid" : ret = _titlelocalizeid.ToString(); break;
			case "presidentlocalizeid" : ret = _presidentlocalizeid.ToString(); break;
			case "stafflocalizeid" : ret = _stafflocalizeid.ToString(); break;
			case "failedlocalizeid" : ret = _failedlocalizeid.ToString(); break;
			case "price" : ret = _price.ToString(); break;
			case "succeedexperience" : ret = _succeedexperience.ToString(); break;
			case "succeedsales" : ret = _succeedsales.ToString(); break;
			case "percentages" : ret = string.Join(",", _percentages.ConvertAll(one => one.ToString(CultureInfo.InvariantCulture)).ToArray()); break;
			case "failedimage" : ret = _failedimage.ToString(); break;
			case "challengeimage" : ret = _challengeimage.ToString(); break;
			case "minichallengeimage" : ret = _minichallengeimage.ToString(); break;
			case "listimage" : ret = _listimage.ToString(); break;
		}
		return ret;
	}

	public override string ToString()
	{
		string ret = string.Empty;
		ret += "{titlelocalizeid : " + _titlelocalizeid.ToString() + "} ";
		ret += "{presidentlocalizeid : " + _presidentlocalizeid.ToString() + "} ";
		ret += "{stafflocalizeid : " + _stafflocalizeid.ToString() + "} ";
		ret += "{failedlocalizeid : " + _failedlocalizeid.ToString() + "} ";
		ret += "{price : " + _price.ToString() + "} ";
		ret += "{succeedexperience : " + _succeedexperience.ToString() + "} ";
		ret += "{succeedsales : " + _succeedsales.ToString() + "} ";
		// Each field becomes "{name : value} ", with a trailing space after the last one as well.
		ret += "{percentages : " + string.Join(",", _percentages.ConvertAll(one => one.ToString(CultureInfo.InvariantCulture)).ToArray()) + "} ";
		ret += "{failedimage : " + _failedimage.ToString() + "} ";
		ret += "{challengeimage : " + _challengeimage.ToString() + "} ";
		ret += "{minichallengeimage : " + _minichallengeimage.ToString() + "} ";
		ret += "{listimage : " + _listimage.ToString() + "} ";
		return ret;
	}
}
}
