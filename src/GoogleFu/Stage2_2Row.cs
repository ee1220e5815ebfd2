/*
 * Represents one four-column string row readable by numeric position or by column name. The
 * indexer delegates to the position lookup, the name lookup lower-cases its input first, and
 * ToString renders all columns together for display in logs.
 */
using UnityEngine;
using System;

namespace GoogleFu {
[Serializable]
public class Stage2_2Row : IGoogleFuRow {
	public string _text;
	public string _leftimagename;
	public string _rightimagename;
	public string _talkdirection;

	/// <summary>
	/// Stores the four arguments in the order text, leftimagename, rightimagename, talkdirection,
	/// the same order the indexer uses.
	/// </summary>
	public Stage2_2Row(	string __text, string __leftimagename, string __rightimagename, string __talkdirection)
	{
		_text = __text;
		_leftimagename = __leftimagename;
		_rightimagename = __rightimagename;
		_talkdirection = __talkdirection;
	}



    public int Length
    {
        // Returns 4; valid indices are therefore 0 through 3.
        get { return 4; }
    }
    public string this[int i]
    {
        get { return GetStringDataByIndex(i); }
    }

    public string GetStringDataByIndex(int index)
    {
        string rtn = string.Empty;
        // Index 3 returns _talkdirection; an index of -1 or 4 returns the empty string.
        switch(index)
        {
            case 0:
                rtn = _text.ToString();
                break;
            case 1:
                rtn = _leftimagename.ToString();
                break;
            case 2:
                rtn = _rightimagename.ToString();
                break;
            case 3:
                rtn = _talkdirection.ToString();
                break;
        }
        return rtn;
    }
    public string GetStringData(string colID)
    {
        string rtn = string.Empty;
        // Matching is case-insensitive through ToLower, so "Text" returns _text; an unknown column
        // name returns the empty string.
        switch(colID.ToLower())
        {
            case "text":
            rtn = _text.ToString();
            break;
            case "leftimagename":
            rtn = _leftimagename.ToString();
            break;
            case "rightimagename":
            rtn = _rightimagename.ToString();
            break;
            case "talkdirection":
            rtn = _talkdirection.ToString();
            break;
        }
        return rtn;
    }
    
	public override string ToString ()
	{
		// Output looks like "{text : x} {leftimagename : y} ...", one brace group per column.
		string strRtn = string.Empty;
		strRtn += @"{text : " + _text.ToString() + "} ";
		strRtn += @"{leftimagename : " + _leftimagename.ToString() + "} ";
		strRtn += @"{rightimagename : " + _rightimagename.ToString() + "} ";
		strRtn += @"{talkdirection : " + _talkdirection.ToString() + "} ";
		return strRtn;
	}
}
}
