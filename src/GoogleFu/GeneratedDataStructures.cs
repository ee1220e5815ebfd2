/*
 * Holds table rows as plain objects, one class per table, each implementing IGoogleFuRow so a
 * caller can read any cell as a string. Every class follows the same pattern. The constructor
 * takes one string per column, in column order, and stores it in a public field. Length gives the
 * fixed column count, and the indexer forwards to GetStringDataByIndex. GetStringData looks a
 * column up by name, and ToString joins every column into "{name : value} " blocks for display. No
 * method here changes a row after construction.
 */
using System; using UnityEngine; using System.Collections; using System.Collections.Generic; using GoogleFu; 
namespace GoogleFu {
/// <summary>
/// Marked Serializable so Unity can serialize the public fields. The row holds four string columns,
/// stored exactly as passed with no parsing or validation.
/// </summary>
[Serializable]
public class Stage6_6Row : IGoogleFuRow
{
			public string _text;
		
			public string _leftimagename;
		
			public string _rightimagename;
		
			public string _talkdirection;
		
	static Dictionary<string, int> s_cachedColIDs;
	/// <summary>
	/// Arguments are stored in the same order the index accessor numbers them: text is 0,
	/// leftimagename 1, rightimagename 2 and talkdirection 3.
	/// </summary>
	public Stage6_6Row(string __text, string __leftimagename, string __rightimagename, string __talkdirection)
	{
			_text = __text;
			_leftimagename = __leftimagename;
			_rightimagename = __rightimagename;
			_talkdirection = __talkdirection;
	}
	/// <summary>
	/// Fixed at 4 to match the four cases in GetStringDataByIndex, so a loop from 0 to Length - 1
	/// reaches every column.
	/// </summary>
	public int Length { get{return 4;} }
	public string this[int i]
	{
		get{
		    return GetStringDataByIndex(i);
        }
	}
	/// <summary>
	/// Any index outside 0 to 3, including negatives, matches no case and returns the empty string
	/// rather than throwing. Each field is read through ToString, so a field holding null makes the
	/// read throw a NullReferenceException.
	/// </summary>
	public string GetStringDataByIndex(int index)
	{
        string ret = string.Empty;
	    switch(index)
	    {	case 0:
				ret = _text.ToString();
				break;
			
			case 1:
				ret = _leftimagename.ToString();
				break;
			
			case 2:
				ret = _rightimagename.ToString();
				break;
			
			case 3:
				ret = _talkdirection.ToString();
				break;
			
        }
	    return ret;
	}
	/// <summary>
	/// The name is lowercased before matching, so "Text", "TEXT" and "text" all return _text.
	/// Unknown names return the empty string, and a null colID throws when ToLower is called.
	/// </summary>
	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		switch(colID.ToLower())
	    {	case "text":
				ret = _text.ToString();
				break;
			
			case "leftimagename":
				ret = _leftimagename.ToString();
				break;
			
			case "rightimagename":
				ret = _rightimagename.ToString();
				break;
			
			case "talkdirection":
				ret = _talkdirection.ToString();
				break;
			
        }
	    return ret;
	}
	/// <summary>
	/// Produces one "{name : value} " block per column, each with a trailing space. For example,
	/// values "Hi", "a", "b" and "L" give "{text : Hi} {leftimagename : a} {rightimagename : b}
	/// {talkdirection : L} ".
	/// </summary>
	public override string ToString()
	{
		string ret = string.Empty;
		ret += "{text : " + _text.ToString() + "} ";
		ret += "{leftimagename : " + _leftimagename.ToString() + "} ";
		ret += "{rightimagename : " + _rightimagename.ToString() + "} ";
		ret += "{talkdirection : " + _talkdirection.ToString() + "} ";
		return ret;
	}

}

/// <summary>
/// Same four string columns and lookups as Stage6_6Row; only the class name differs. Edits to the
/// shared pattern have to be made in each class separately.
/// </summary>
[Serializable]
public class Stage6_7Row : IGoogleFuRow
{
			public string _text;
		
			public string _leftimagename;
		
			public string _rightimagename;
		
			public string _talkdirection;
		
	static Dictionary<string, int> s_cachedColIDs;
	public Stage6_7Row(string __text, string __leftimagename, string __rightimagename, string __talkdirection)
	{
			_text = __text;
			_leftimagename = __leftimagename;
			_rightimagename = __rightimagename;
			_talkdirection = __talkdirection;
	}
	public int Length { get{return 4;} }
	public string this[int i]
	{
		get{
		    return GetStringDataByIndex(i);
        }
	}
	public string GetStringDataByIndex(int index)
	{
        string ret = string.Empty;
	    switch(index)
	    {	case 0:
				ret = _text.ToString();
				break;
			
			case 1:
				ret = _leftimagename.ToString();
				break;
			
			case 2:
				ret = _rightimagename.ToString();
				break;
			
			case 3:
				ret = _talkdirection.ToString();
				break;
			
        }
	    return ret;
	}
	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		switch(colID.ToLower())
	    {	case "text":
				ret = _text.ToString();
				break;
			
			case "leftimagename":
				ret = _leftimagename.ToString();
				break;
			
			case "rightimagename":
				ret = _rightimagename.ToString();
				break;
			
			case "talkdirection":
				ret = _talkdirection.ToString();
				break;
			
        }
	    return ret;
	}
	public override string ToString()
	{
		string ret = string.Empty;
		ret += "{text : " + _text.ToString() + "} ";
		ret += "{leftimagename : " + _leftimagename.ToString() + "} ";
		ret += "{rightimagename : " + _rightimagename.ToString() + "} ";
		ret += "{talkdirection : " + _talkdirection.ToString() + "} ";
		return ret;
	}

}

/// <summary>
/// Same layout as Stage6_6Row and Stage6_7Row: indexes 0 to 3 map to text, leftimagename,
/// rightimagename and talkdirection, and names are matched case-insensitively.
/// </summary>
[Serializable]
public class Stage6_8Row : IGoogleFuRow
{
			public string _text;
		
			public string _leftimagename;
		
			public string _rightimagename;
		
			public string _talkdirection;
		
	static Dictionary<string, int> s_cachedColIDs;
	public Stage6_8Row(string __text, string __leftimagename, string __rightimagename, string __talkdirection)
	{
			_text = __text;
			_leftimagename = __leftimagename;
			_rightimagename = __rightimagename;
			_talkdirection = __talkdirection;
	}
	public int Length { get{return 4;} }
	public string this[int i]
	{
		get{
		    return GetStringDataByIndex(i);
        }
	}
	public string GetStringDataByIndex(int index)
	{
        string ret = string.Empty;
	    switch(index)
	    {	case 0:
				ret = _text.ToString();
				break;
			
			case 1:
				ret = _leftimagename.ToString();
				break;
			
			case 2:
				ret = _rightimagename.ToString();
				break;
			
			case 3:
				ret = _talkdirection.ToString();
				break;
			
        }
	    return ret;
	}
	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		switch(colID.ToLower())
	    {	case "text":
				ret = _text.ToString();
				break;
			
			case "leftimagename":
				ret = _leftimagename.ToString();
				break;
			
			case "rightimagename":
				ret = _rightimagename.ToString();
				break;
			
			case "talkdirection":
				ret = _talkdirection.ToString();
				break;
			
        }
	    return ret;
	}
	public override string ToString()
	{
		string ret = string.Empty;
		ret += "{text : " + _text.ToString() + "} ";
		ret += "{leftimagename : " + _leftimagename.ToString() + "} ";
		ret += "{rightimagename : " + _rightimagename.ToString() + "} ";
		ret += "{talkdirection : " + _talkdirection.ToString() + "} ";
		return ret;
	}

}

/// <summary>
/// Another copy of the same four-column layout; here too, out-of-range indexes and unknown names
/// return the empty string.
/// </summary>
[Serializable]
public class Stage6_9Row : IGoogleFuRow
{
			public string _text;
		
			public string _leftimagename;
		
			public string _rightimagename;
		
			public string _talkdirection;
		
	static Dictionary<string, int> s_cachedColIDs;
	public Stage6_9Row(string __text, string __leftimagename, string __rightimagename, string __talkdirection)
	{
			_text = __text;
			_leftimagename = __leftimagename;
			_rightimagename = __rightimagename;
			_talkdirection = __talkdirection;
	}
	public int Length { get{return 4;} }
	public string this[int i]
	{
		get{
		    return GetStringDataByIndex(i);
        }
	}
	public string GetStringDataByIndex(int index)
	{
        string ret = string.Empty;
	    switch(index)
	    {	case 0:
				ret = _text.ToString();
				break;
			
			case 1:
				ret = _leftimagename.ToString();
				break;
			
			case 2:
				ret = _rightimagename.ToString();
				break;
			
			case 3:
				ret = _talkdirection.ToString();
				break;
			
        }
	    return ret;
	}
	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		switch(colID.ToLower())
	    {	case "text":
				ret = _text.ToString();
				break;
			
			case "leftimagename":
				ret = _leftimagename.ToString();
				break;
			
			case "rightimagename":
				ret = _rightimagename.ToString();
				break;
			
			case "talkdirection":
				ret = _talkdirection.ToString();
				break;
			
        }
	    return ret;
	}
	public override string ToString()
	{
		string ret = string.Empty;
		ret += "{text : " + _text.ToString() + "} ";
		ret += "{leftimagename : " + _leftimagename.ToString() + "} ";
		ret += "{rightimagename : " + _rightimagename.ToString() + "} ";
		ret += "{talkdirection : " + _talkdirection.ToString() + "} ";
		return ret;
	}

}

/// <summary>
/// One-column row holding a single string, so Length is 1, and index 0 or the name "bgname" are the
/// only keys that reach the value.
/// </summary>
[Serializable]
public class StoryMainRow : IGoogleFuRow
{
			public string _bgname;
		
	static Dictionary<string, int> s_cachedColIDs;
	public StoryMainRow(string __bgname)
	{
			_bgname = __bgname;
	}
	public int Length { get{return 1;} }
	public string this[int i]
	{
		get{
		    return GetStringDataByIndex(i);
        }
	}
	/// <summary>
	/// Only index 0 is handled; index 1 or higher returns the empty string.
	/// </summary>
	public string GetStringDataByIndex(int index)
	{
        string ret = string.Empty;
	    switch(index)
	    {	case 0:
				ret = _bgname.ToString();
				break;
			
        }
	    return ret;
	}
	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		switch(colID.ToLower())
	    {	case "bgname":
				ret = _bgname.ToString();
				break;
			
        }
	    return ret;
	}
	public override string ToString()
	{
		string ret = string.Empty;
		ret += "{bgname : " + _bgname.ToString() + "} ";
		return ret;
	}

}

/// <summary>
/// Unlike the other tables, both columns are stored as ints parsed from the constructor's strings,
/// and the read methods turn them back into text with ToString.
/// </summary>
[Serializable]
public class StoryRandomRow : IGoogleFuRow
{
			public int _amount;
		
			public int _showcount;
		
	static Dictionary<string, int> s_cachedColIDs;
	/// <summary>
	/// A value that fails int.TryParse, such as "abc", an empty string or null, is logged through
	/// Debug.LogError, and the field keeps its default of 0, so construction goes on despite bad
	/// input. For example, ("12", "x") yields _amount 12 and _showcount 0, plus one error log.
	/// </summary>
	public StoryRandomRow(string __amount, string __showcount)
	{
			int _amount_parsed;
		if(int.TryParse(__amount, out _amount_parsed))
		{		_amount = _amount_parsed;
		}else
		{		Debug.LogError("Failed To Convert amount string: " + __amount + " to int");
		}
			int _showcount_parsed;
		if(int.TryParse(__showcount, out _showcount_parsed))
		{		_showcount = _showcount_parsed;
		}else
		{		Debug.LogError("Failed To Convert showcount string: " + __showcount + " to int");
		}
	}
	public int Length { get{return 2;} }
	public string this[int i]
	{
		get{
		    return GetStringDataByIndex(i);
        }
	}
	/// <summary>
	/// Because the fields are ints, these reads cannot meet a null field. Index 0 gives amount and
	/// index 1 gives showcount as text, for example "12".
	/// </summary>
	public string GetStringDataByIndex(int index)
	{
        string ret = string.Empty;
	    switch(index)
	    {	case 0:
				ret = _amount.ToString();
				break;
			
			case 1:
				ret = _showcount.ToString();
				break;
			
        }
	    return ret;
	}
	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		switch(colID.ToLower())
	    {	case "amount":
				ret = _amount.ToString();
				break;
			
			case "showcount":
				ret = _showcount.ToString();
				break;
			
        }
	    return ret;
	}
	/// <summary>
	/// With the constructor example above, the result is "{amount : 12} {showcount : 0} ".
	/// </summary>
	public override string ToString()
	{
		string ret = string.Empty;
		ret += "{amount : " + _amount.ToString() + "} ";
		ret += "{showcount : " + _showcount.ToString() + "} ";
		return ret;
	}

}

/// <summary>
/// Single-column row like StoryMainRow, read through index 0 or the name "localizeid".
/// </summary>
[Serializable]
public class StoryStaffNamesRow : IGoogleFuRow
{
			public string _localizeid;
		
	static Dictionary<string, int> s_cachedColIDs;
	public StoryStaffNamesRow(string __localizeid)
	{
			_localizeid = __localizeid;
	}
	public int Length { get{return 1;} }
	public string this[int i]
	{
		get{
		    return GetStringDataByIndex(i);
        }
	}
	public string GetStringDataByIndex(int index)
	{
        string ret = string.Empty;
	    switch(index)
	    {	case 0:
				ret = _localizeid.ToString();
				break;
			
        }
	    return ret;
	}
	/// <summary>
	/// Matching is case-insensitive, so "LocalizeId" finds the column; any other name returns the
	/// empty string.
	/// </summary>
	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		switch(colID.ToLower())
	    {	case "localizeid":
				ret = _localizeid.ToString();
				break;
			
        }
	    return ret;
	}
	public override string ToString()
	{
		string ret = string.Empty;
		ret += "{localizeid : " + _localizeid.ToString() + "} ";
		return ret;
	}

}



}
