/*
 * Carries one row of four text columns, returned by index 0 to 3, by case-insensitive column name,
 * or as one formatted line; the indexer passes each index to GetStringDataByIndex, and Length
 * gives 4 for loops.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GoogleFu{
 [System.SerializableAttribute]
 public class Stage6_4Row : IGoogleFuRow {
  public string _text;
	public string _leftimagename;
	public string _rightimagename;
	public string _talkdirection;
  
  private static Dictionary<string, int> s_cachedColIDs;
  public Stage6_4Row(string __text, string __leftimagename, string __rightimagename, string __talkdirection) {
   _text = __text;
		_leftimagename = __leftimagename;
		_rightimagename = __rightimagename;
		_talkdirection = __talkdirection;
  }
  public int Length {
   get {
    return 4;
   }
  }
  public string this[int i] {
   get {
    return GetStringDataByIndex (i);
   }
  }
  /// <summary>
  /// Index 1 is _leftimagename and 2 is _rightimagename, as in the constructor; any index outside 0
  /// to 3 returns an empty string.
  /// </summary>
  public string GetStringDataByIndex (int index) {
   string retValue = string.Empty;
   switch (index) {
   case 0: retValue = _text.ToString (); break;
			case 1: retValue = _leftimagename.ToString (); break;
			case 2: retValue = _rightimagename.ToString (); break;
			case 3: retValue = _talkdirection.ToString (); break;
   }
   return retValue;
  }
  public string GetStringData (string colID) {
   string retValue = string.Empty;
   // Because the name is lowercased, "RIGHTIMAGENAME" returns _rightimagename; an unknown name
   // yields an empty string, and a null colID throws.
   switch (colID.ToLower ()) {
   case "text": retValue = _text.ToString (); break;
			case "leftimagename": retValue = _leftimagename.ToString (); break;
			case "rightimagename": retValue = _rightimagename.ToString (); break;
			case "talkdirection": retValue = _talkdirection.ToString (); break;
   }
   return retValue;
  }
  public override string ToString () {
   string retValue = string.Empty;
   // Each column appends "{name : value} ", so text "hi" begins the output with "{text : hi} " and
   // the output ends in a space.
   retValue += "{text : " + _text.ToString () + "} ";
			retValue += "{leftimagename : " + _leftimagename.ToString () + "} ";
			retValue += "{rightimagename : " + _rightimagename.ToString () + "} ";
			retValue += "{talkdirection : " + _talkdirection.ToString () + "} ";
   return retValue;
  }
 }
}
