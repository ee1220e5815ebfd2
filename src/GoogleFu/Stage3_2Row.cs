/*
 * Holds one row of four string columns and returns them by position, by name in any letter case,
 * or as one labelled string; the indexer delegates to the position lookup, which follows
 * constructor parameter order.
 */
namespace GoogleFu
{
	[System.Serializable]
	public class Stage3_2Row : IGoogleFuRow
	{
		/// <summary>
		/// Every accessor calls ToString on these, so a null value throws NullReferenceException.
		/// </summary>
		public string _text;
		public string _leftimagename;
		public string _rightimagename;
		public string _talkdirection;


		private static System.Collections.Generic.Dictionary<string, int> s_cachedColIDs;
		public Stage3_2Row( string __text,  string __leftimagename,  string __rightimagename,  string __talkdirection ) 
		{
			_text = __text;
			_leftimagename = __leftimagename;
			_rightimagename = __rightimagename;
			_talkdirection = __talkdirection;
		}
		public int Length{
			get{ return 4; }
		}

		public string this[ int i ]
		{
			get{ return GetStringDataByIndex( i ); }
		}
		public string GetStringDataByIndex(int index)
		{
			string data = string.Empty;

			// Positions outside 0 to 3, such as 4, give the empty string.
			switch( index )
			{
				case 0 : data = _text.ToString(); break;
				case 1 : data = _leftimagename.ToString(); break;
				case 2 : data = _rightimagename.ToString(); break;
				case 3 : data = _talkdirection.ToString(); break;
			}
			return data;
		}

		public string GetStringData( string colID )
		{
			string data = string.Empty;

			// Lowercasing lets "TalkDirection" match; unknown names give the empty string.
			switch( colID.ToLower() )
			{
				case "text" : data = _text.ToString(); break;
				case "leftimagename" : data = _leftimagename.ToString(); break;
				case "rightimagename" : data = _rightimagename.ToString(); break;
				case "talkdirection" : data = _talkdirection.ToString(); break;
			}
			return data;
		}

		public override string ToString()
		{
			string data = string.Empty;

			// For text "Hi" this appends "{text : Hi} ", each pair ending with a space.
			data += "{" + "text" + " : " + _text.ToString() + "} ";
			data += "{" + "leftimagename" + " : " + _leftimagename.ToString() + "} ";
			data += "{" + "rightimagename" + " : " + _rightimagename.ToString() + "} ";
			data += "{" + "talkdirection" + " : " + _talkdirection.ToString() + "} ";

			return data;
		}
	}
}
