using UnityEngine;
using System;

namespace GoogleFu {
/// <summary>
/// One text per language; the column is the two-letter language code. An empty cell falls back to ja.
/// </summary>
[Serializable]
public class LocalizeRow : IGoogleFuRow {
	public string _ja;
	public string _en;

	public LocalizeRow(string __ja, string __en)
	{
		_ja = __ja;
		_en = __en;
	}

	public int Length { get { return 2; } }

	public string this[int i]
	{
		get { return GetStringDataByIndex(i); }
	}

	public string GetStringDataByIndex(int index)
	{
		string ret = string.Empty;
		switch (index)
		{
			case 0 : ret = _ja.ToString(); break;
			case 1 : ret = _en.ToString(); break;
		}
		return ret;
	}

	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		switch (colID.ToLower())
		{
			case "ja" : ret = _ja.ToString(); break;
			case "en" : ret = _en.ToString(); break;
		}
		return ret;
	}

	public override string ToString()
	{
		string ret = string.Empty;
		ret += "{ja : " + _ja.ToString() + "} ";
		ret += "{en : " + _en.ToString() + "} ";
		return ret;
	}
}
}
