/*
 * Stores the four cells of one row and hands them out by position, by lower-cased column name, or
 * as a single summary string. Length is 4, matching the positions the indexer accepts through
 * GetStringDataByIndex. Each getter calls ToString on a field, so a null field makes that getter
 * throw.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu{

	[Serializable]
	public class Stage4_2Row  : IGoogleFuRow
	{


		public string _text;
		public string _leftimagename;
		public string _rightimagename;
		public string _talkdirection;

		private static Dictionary<string, int> s_cachedColIDs;
		
		public Stage4_2Row(string __text, string __leftimagename, string __rightimagename, string __talkdirection)
		{
			_text = __text;
			_leftimagename = __leftimagename;
			_rightimagename = __rightimagename;
			_talkdirection = __talkdirection;
		}
		
		public int Length
		{
			get
			{
				return 4;
			}
		}
		
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
		
		/// <summary>
		/// Index 0 maps to _text and 3 maps to _talkdirection, in constructor order. Anything else
		/// returns an empty string rather than throwing.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string result = string.Empty;
			switch(index)
			{
			case 0:
				result = _text.ToString();
				break;
			case 1:
				result = _leftimagename.ToString();
				break;
			case 2:
				result = _rightimagename.ToString();
				break;
			case 3:
				result = _talkdirection.ToString();
				break;
			}
			return result;
		}
		
		public string GetStringData(string colID)
		{
			string result = string.Empty;
			switch(colID.ToLower())
			{
			case "text":
				result = _text.ToString();
				break;
			case "leftimagename":
				result = _leftimagename.ToString();
				break;
			case "rightimagename":
				result = _rightimagename.ToString();
				break;
			case "talkdirection":
				result = _talkdirection.ToString();
				break;
			}
			return result;
		}
		
		/// <summary>
		/// Builds one "{name : value} " segment per column in column order, so a row with text "hi"
		/// starts with "{text : hi} " and ends with a trailing space.
		/// </summary>
		public override string ToString()
		{
			string result = string.Empty;
			result += "{text : " + _text.ToString() + "} ";
			result += "{leftimagename : " + _leftimagename.ToString() + "} ";
			result += "{rightimagename : " + _rightimagename.ToString() + "} ";
			result += "{talkdirection : " + _talkdirection.ToString() + "} ";
			return result;
		}
	}
}
