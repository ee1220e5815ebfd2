/*
 * Wraps four string columns of a single row, reachable by numeric position or by column name, both
 * resolving to the public fields set in the constructor; Length reports that fixed column count.
 */
namespace GoogleFu{
	[System.Serializable]
	public class Stage5_2Row :  IGoogleFuRow 
	{	
		public string _text;
		public string _leftimagename;
		public string _rightimagename;
		public string _talkdirection;
		

		public Stage5_2Row (string __text, string __leftimagename, string __rightimagename, string __talkdirection)
		{
			_text  = __text;
			_leftimagename  = __leftimagename;
			_rightimagename  = __rightimagename;
			_talkdirection  = __talkdirection;
			
		}
		
		public int Length { get { return 4; } }

		/// <summary>
		/// Delegates to GetStringDataByIndex, so row[5] yields an empty string rather than an
		/// out-of-range exception.
		/// </summary>
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}

		public string GetStringDataByIndex( int index )
		{
			string ret = string.Empty;
			// Case order fixes the column order: 0 text, 1 left image, 2 right image, 3 talk
			// direction; other values return empty, and a null field throws
			// NullReferenceException.
			switch( index )
			{
				case 0:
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

		public string GetStringData( string colID )
		{
			string ret = string.Empty;
			// Because colID is lowercased, "TEXT" and "text" return the same field; names outside
			// the four cases give an empty string, and null colID throws.
			switch( colID.ToLower() )
			{
				case "text":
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
		/// Returns a <see cref="System.String"/> that represents the current <see cref="Stage5_2Row"/>.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current <see cref="Stage5_2Row"/>.</returns>
		public override string ToString ()
		{
			string str = string.Empty;
			// A null field concatenates as empty, so it shows as "{text : } " while the other
			// entries still print.
			str += "{text : " + _text+"} ";
			str += "{leftimagename : " + _leftimagename+"} ";
			str += "{rightimagename : " + _rightimagename+"} ";
			str += "{talkdirection : " + _talkdirection+"} ";
			return str;
		}
	}
}
