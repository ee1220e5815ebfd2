/*
 * Holds one stage row: a localize id kept as text, plus three integers for clear sales amount,
 * clear bonus experience and bankrupt bonus experience, parsed from cell strings in the
 * constructor. Readers fetch a value as a string either by column position, through the indexer or
 * GetStringDataByIndex, or by lowercase column name, through GetStringData. ToString lists all
 * four fields for debugging.
 */
namespace GoogleFu
{
    [System.Serializable]
    public class StageRow : IGoogleFuRow
    {
        public string _namelocalizeid;
        public int _clearsalesamount;
        public int _clearbonusexperience;
        public int _bankruptbonusexperience;

        public StageRow(string __namelocalizeid, string __clearsalesamount, string __clearbonusexperience, string __bankruptbonusexperience)
        {
 			// The id is copied without parsing, so it is stored exactly as given, even when null.
 			_namelocalizeid = __namelocalizeid;
            int iClearsalesamount;
            // Each integer column parses on its own. If "abc" fails here, the error is logged,
            // this field stays 0, and the next two columns are still parsed.
            if (int.TryParse(__clearsalesamount, out iClearsalesamount))
            {
 				_clearsalesamount = iClearsalesamount;
             }
            else
            {
                UnityEngine.Debug.LogError("Failed To Convert clearsalesamount string: " + __clearsalesamount + " to int");
            }
            int iClearbonusexperience;
            if (int.TryParse(__clearbonusexperience, out iClearbonusexperience))
            {
 				_clearbonusexperience = iClearbonusexperience;
             }
            else
            {
                UnityEngine.Debug.LogError("Failed To Convert clearbonusexperience string: " + __clearbonusexperience + " to int");
            }
            int iBankruptbonusexperience;
            if (int.TryParse(__bankruptbonusexperience, out iBankruptbonusexperience))
            {
 				_bankruptbonusexperience = iBankruptbonusexperience;
             }
            else
            {
                UnityEngine.Debug.LogError("Failed To Convert bankruptbonusexperience string: " + __bankruptbonusexperience + " to int");
            }
        }

        /// <summary>
        /// Matches the four cases in GetStringDataByIndex, so each index from 0 to 3 returns one
        /// column.
        /// </summary>
        public int Length { get { return 4; } }

        public string this[int i]
        {
            get { return GetStringDataByIndex(i); }
        }

        public string GetStringDataByIndex(int index)
        {
            string ret = string.Empty;
            switch (index)
            {
				// Index 0 is the id and 1 to 3 are the integers in constructor order. Any other
				// index returns an empty string.
				case 0 : ret = _namelocalizeid.ToString(); break;
				case 1 : ret = _clearsalesamount.ToString(); break;
				case 2 : ret = _clearbonusexperience.ToString(); break;
				case 3 : ret = _bankruptbonusexperience.ToString(); break;
            }
            return ret;
        }

        // 해당 이름의 항목을 찾으면 문자열형태로 반환해준다. (추가적으로 형변환이 일어난다)
        public string GetStringData(string colID)
        {
            string data = string.Empty;
            // The name is lowercased before matching, so "ClearSalesAmount" finds
            // clearsalesamount. Names that match no case give an empty string.
            switch (colID.ToLower())
            {
				case "namelocalizeid" : data = _namelocalizeid.ToString(); break;
				case "clearsalesamount" : data = _clearsalesamount.ToString(); break;
				case "clearbonusexperience" : data = _clearbonusexperience.ToString(); break;
				case "bankruptbonusexperience" : data = _bankruptbonusexperience.ToString(); break;
            }
            return data;
        }
        // 해당 Row 정보를 확인하기 쉽도록 리턴해주는 함수 // 디버깅 용
        public override string ToString()
        {
            string retValue = string.Empty;
 			// Each field is appended as "{name : value} ", so the result ends with a space.
 			retValue += "{namelocalizeid : " + _namelocalizeid.ToString() + "} "; 			retValue += "{clearsalesamount : " + _clearsalesamount.ToString() + "} "; 			retValue += "{clearbonusexperience : " + _clearbonusexperience.ToString() + "} "; 			retValue += "{bankruptbonusexperience : " + _bankruptbonusexperience.ToString() + "} "; 			
            return retValue;
        }
    }   
}
