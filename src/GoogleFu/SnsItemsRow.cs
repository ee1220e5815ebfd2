/*
 * Parses one SNS item's text cells into typed fields and exposes them again as strings by
 * position, by column name or as a dump. Numeric cells become ints and the frame cell becomes a
 * list. The string views rebuild the same comma-joined form from those fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
/// <summary>
/// One SNS drop item: dropped on stage when ClearCount % row count == clearloop.
/// </summary>
[Serializable]
public class SnsItemsRow : IGoogleFuRow {
	public int _stage;
	public int _clearloop;
	public List<string> _animationframes = new List<string>();
	public string _postimagename;
	public string _snslocalizeid;

	public SnsItemsRow(string __stage, string __clearloop, string __animationframes, string __postimagename, string __snslocalizeid)
	{
		// A cell that fails to parse is logged and leaves _stage at its default 0, so construction
		// goes on with bad data.
		int iStage;
		if (int.TryParse(__stage, out iStage))
		{
			_stage = iStage;
		}
		else
		{
			Debug.LogError("Failed To Convert stage string: " + __stage + " to int");
		}
		int iClearloop;
		if (int.TryParse(__clearloop, out iClearloop))
		{
			_clearloop = iClearloop;
		}
		else
		{
			Debug.LogError("Failed To Convert clearloop string: " + __clearloop + " to int");
		}
		// One cell, comma-separated, e.g. "a,b,c".
		foreach (var one in __animationframes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			// Empty pieces are dropped and each piece is trimmed, so "a,,b" and " a, b" both give
			// [a, b], and an empty cell gives an empty list.
			_animationframes.Add(one.Trim());
		}
		_postimagename = __postimagename;
		_snslocalizeid = __snslocalizeid;
	}

	/// <summary>
	/// Matches the five cases in GetStringDataByIndex, indices 0 to 4.
	/// </summary>
	public int Length { get { return 5; } }

	public string this[int i]
	{
		get { return GetStringDataByIndex(i); }
	}

	public string GetStringDataByIndex(int index)
	{
		string ret = string.Empty;
		switch (index)
		{
			case 0 : ret = _stage.ToString(); break;
			case 1 : ret = _clearloop.ToString(); break;
			// Rejoins without spaces, so a cell written as "a, b" reads back as "a,b".
			case 2 : ret = string.Join(",", _animationframes.ToArray()); break;
			case 3 : ret = _postimagename.ToString(); break;
			case 4 : ret = _snslocalizeid.ToString(); break;
		}
		return ret;
	}

	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		// Column names match case-insensitively; an unknown name returns an empty string.
		switch (colID.ToLower())
		{
			case "stage" : ret = _stage.ToString(); break;
			case "clearloop" : ret = _clearloop.ToString(); break;
			case "animationframes" : ret = string.Join(",", _animationframes.ToArray()); break;
			case "postimagename" : ret = _postimagename.ToString(); break;
			case "snslocalizeid" : ret = _snslocalizeid.ToString(); break;
		}
		return ret;
	}

	public override string ToString()
	{
		string ret = string.Empty;
		ret += "{stage : " + _stage.ToString() + "} ";
		ret += "{clearloop : " + _clearloop.ToString() + "} ";
		ret += "{animationframes : " + string.Join(",", _animationframes.ToArray()) + "} ";
		ret += "{postimagename : " + _postimagename.ToString() + "} ";
		ret += "{snslocalizeid : " + _snslocalizeid.ToString() + "} ";
		return ret;
	}
}
}
