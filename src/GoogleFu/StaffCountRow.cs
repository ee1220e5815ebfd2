/*
 * Holds one sheet row of two integers, count and price, built from cell strings that the
 * constructor parses. Values are read back as strings either by column position, through the
 * indexer or GetStringDataByIndex, or by column name, through GetStringData. ToString gives a
 * debug dump of both.
 */
namespace GoogleFu
{
    [System.Serializable]
    public class StaffCountRow : IGoogleFuRow
    {
        public int _count;
        public int _price;

        public StaffCountRow(string __count, string __price)
        {
            int iCount;
            // If int.TryParse rejects a cell, such as "1,000" or "", the error is logged and the
            // field stays at its default of 0.
            if (int.TryParse(__count, out iCount))
            {
 				_count = iCount;
             }
            else
            {
                UnityEngine.Debug.LogError("Failed To Convert count string: " + __count + " to int");
            }
            int iPrice;
            if (int.TryParse(__price, out iPrice))
            {
 				_price = iPrice;
             }
            else
            {
                UnityEngine.Debug.LogError("Failed To Convert price string: " + __price + " to int");
            }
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
				// Positions follow constructor order, and an index outside 0 to 1 returns an empty
				// string.
				case 0 : ret = _count.ToString(); break;
				case 1 : ret = _price.ToString(); break;
            }
            return ret;
        }

        // 해당 이름의 항목을 찾으면 문자열형태로 반환해준다. (추가적으로 형변환이 일어난다)
        public string GetStringData(string colID)
        {
            string data = string.Empty;
            // Lowercasing lets "Price" match. An unknown name returns an empty string.
            switch (colID.ToLower())
            {
				case "count" : data = _count.ToString(); break;
				case "price" : data = _price.ToString(); break;
            }
            return data;
        }
        // 해당 Row 정보를 확인하기 쉽도록 리턴해주는 함수 // 디버깅 용
        public override string ToString()
        {
            string retValue = string.Empty;
 			retValue += "{count : " + _count.ToString() + "} "; 			retValue += "{price : " + _price.ToString() + "} "; 			
            return retValue;
        }
    }   
}
