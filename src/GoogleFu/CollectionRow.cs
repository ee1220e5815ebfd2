/*
 * Parses one collection card's ten cells into fields and reads them back as text, by index 0..9 or
 * by column name. Only conditionvalue is converted to an int. A conditionvalue that fails to parse
 * is logged and stays 0.
 */
using UnityEngine;
using System;

namespace GoogleFu {
/// <summary>
/// One collection card. condition is a Models.CollectionCondition name; id is the Staff or
/// Challenge row name the condition refers to; conditionvalue is the stage, spawn count or
/// click count it needs.
/// </summary>
[Serializable]
public class CollectionRow : IGoogleFuRow {
	public string _id;
	public string _condition;
	/// <summary>
	/// Holds 0 when the cell fails to parse, which is the same value the table uses for rows whose
	/// condition needs no number.
	/// </summary>
	public int _conditionvalue;
	public string _titlelocalizeid;
	public string _serieslocalizeid;
	public string _descriptionlocalizeid;
	public string _locktitlelocalizeid;
	public string _hintlocalizeid;
	public string _detailimage;
	public string _listimage;

	public CollectionRow(string __id, string __condition, string __conditionvalue, string __titlelocalizeid, string __serieslocalizeid, string __descriptionlocalizeid, string __locktitlelocalizeid, string __hintlocalizeid, string __detailimage, string __listimage)
	{
		// Stored as given; the table passes an empty string rather than null for conditions with
		// no referenced row.
		_id = __id;
		_condition = __condition;
		int iConditionvalue;
		// int.TryParse uses the current culture and accepts surrounding whitespace and a leading
		// sign, so " 6" parses to 6 while "6.0" fails.
		if (int.TryParse(__conditionvalue, out iConditionvalue))
		{
			_conditionvalue = iConditionvalue;
		}
		else
		{
			Debug.LogError("Failed To Convert conditionvalue string: " + __conditionvalue + " to int");
		}
		_titlelocalizeid = __titlelocalizeid;
		_serieslocalizeid = __serieslocalizeid;
		_descriptionlocalizeid = __descriptionlocalizeid;
		_locktitlelocalizeid = __locktitlelocalizeid;
		_hintlocalizeid = __hintlocalizeid;
		_detailimage = __detailimage;
		_listimage = __listimage;
	}

	public int Length { get { return 10; } }

	public string this[int i]
	{
		get { return GetStringDataByIndex(i); }
	}

	public string GetStringDataByIndex(int index)
	{
		string ret = string.Empty;
		// Index 2 gives conditionvalue back as text, so 50 becomes "50". An index outside 0..9
		// returns the empty string.
		switch (index)
		{
			case 0 : ret = _id.ToString(); break;
			case 1 : ret = _condition.ToString(); break;
			case 2 : ret = _conditionvalue.ToString(); break;
			case 3 : ret = _titlelocalizeid.ToString(); break;
			case 4 : ret = _serieslocalizeid.ToString(); break;
			case 5 : ret = _descriptionlocalizeid.ToString(); break;
			case 6 : ret = _locktitlelocalizeid.ToString(); break;
			case 7 : ret = _hintlocalizeid.ToString(); break;
			case 8 : ret = _detailimage.ToString(); break;
			case 9 : ret = _listimage.ToString(); break;
		}
		return ret;
	}

	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		// colID is lower-cased before matching, so "ConditionValue" works. An unmatched name gives
		// the empty string, and a null colID throws.
		switch (colID.ToLower())
		{
			case "id" : ret = _id.ToString(); break;
			case "condition" : ret = _condition.ToString(); break;
			case "conditionvalue" : ret = _conditionvalue.ToString(); break;
			case "titlelocalizeid" : ret = _titlelocalizeid.ToString(); break;
			case "serieslocalizeid" : ret = _serieslocalizeid.ToString(); break;
			case "descriptionlocalizeid" : ret = _descriptionlocalizeid.ToString(); break;
			case "locktitlelocalizeid" : ret = _locktitlelocalizeid.ToString(); break;
			case "hintlocalizeid" : ret = _hintlocalizeid.ToString(); break;
			case "detailimage" : ret = _detailimage.ToString(); break;
			case "listimage" : ret = _listimage.ToString(); break;
		}
		return ret;
	}

	public override string ToString()
	{
		string ret = string.Empty;
		// Fields appear in constructor order, each as "{name : value} ".
		ret += "{id : " + _id.ToString() + "} ";
		ret += "{condition : " + _condition.ToString() + "} ";
		ret += "{conditionvalue : " + _conditionvalue.ToString() + "} ";
		ret += "{titlelocalizeid : " + _titlelocalizeid.ToString() + "} ";
		ret += "{serieslocalizeid : " + _serieslocalizeid.ToString() + "} ";
		ret += "{descriptionlocalizeid : " + _descriptionlocalizeid.ToString() + "} ";
		ret += "{locktitlelocalizeid : " + _locktitlelocalizeid.ToString() + "} ";
		ret += "{hintlocalizeid : " + _hintlocalizeid.ToString() + "} ";
		ret += "{detailimage : " + _detailimage.ToString() + "} ";
		ret += "{listimage : " + _listimage.ToString() + "} ";
		return ret;
	}
}
}
