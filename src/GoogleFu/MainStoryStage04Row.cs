/*
 * Stores one text value and serves it through the row interface, whether asked by position 0, by
 * the column name text, or through ToString.
 */
using UnityEngine;
using System;

namespace GoogleFu {
[Serializable]
public class MainStoryStage04Row : IGoogleFuRow {
	public string _text;

	public MainStoryStage04Row(string __text)
	{
		_text = __text;
	}

	public int Length { get { return 1; } }

	public string this[int i]
	{
		get { return GetStringDataByIndex(i); }
	}

	public string GetStringDataByIndex(int index)
	{
		string ret = string.Empty;
		switch (index)
		{
			case 0 : ret = _text.ToString(); break;
		}
		return ret;
	}

	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		switch (colID.ToLower())
		{
			case "text" : ret = _text.ToString(); break;
		}
		return ret;
	}

	public override string ToString()
	{
		string ret = string.Empty;
		// Produces "{text : value} " with a trailing space, e.g. "{text : Story after stage 4} ".
		ret += "{text : " + _text.ToString() + "} ";
		return ret;
	}
}
}
