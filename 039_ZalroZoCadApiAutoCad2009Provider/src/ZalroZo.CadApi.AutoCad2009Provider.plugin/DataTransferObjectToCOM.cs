/*
 * Collects outgoing data in three growing lists of strings, doubles and bytes. The DTO_ constants
 * are string markers pushed before the values; the readers pop these markers and discard them, and
 * DTO_END closes an object.
 */
using System.Collections.Generic;

namespace ZalroZo.CadApi.AutoCadProvider
{
    public class DataTransferObjectToCOM
    {
        public const string DTO_END = "0";
        public const string DTO_TYPE = "1";
        public const string DTO_OBJECT_HANDLE = "2";
        public const string DTO_OBJECT_LAYER = "3";
        public const string DTO_OBJECT_VISIBLE = "4";
        public const string DTO_BLOCK_NAME = "5";
        public const string DTO_BLOCK_SUBOBJ_COUNT = "6";
        public const string DTO_XDATA_TYPE = "7";
        public const string DTO_XDATA_BYTES = "8";
        public const string DTO_XDATA_BYTEINDEX = "9";
        public const string DTO_FORMAT_COLOR = "10";
        public const string DTO_FORMAT_LINETYPE = "11";
        public const string DTO_FORMAT_LINEWEIGHT = "12";
        public const string DTO_LAYER_NAME = "13";
        public const string DTO_LINETYPE_NAME = "14";
        public const string DTO_TEXT = "15";
        public const string DTO_TEXTSTYLE = "16";
        public const string DTO_HATCH_PATTERN = "17";
        public const string DTO_TAGTEXT = "18";
        public const string DTO_HASATTRIBUTES = "19";


        /// <summary>
        /// The Push methods advance each counter together with its list, which keeps the counter
        /// equal to that list's Count.
        /// </summary>
        public int doubleIndex = 0;
        public int stringIndex = 0;
        public int byteIndex = 0;

        public List<double> doubleList = new List<double>();
        public List<string> stringList = new List<string>();
        public List<byte> byteList = new List<byte>();


        public void Push(string data)
        {
            stringList.Add(data);
            stringIndex++;
        }
        /// <summary>
        /// Integers, such as the counts and offsets that callers push, reach this overload through
        /// implicit conversion to double.
        /// </summary>
        public void Push(double data)
        {
            doubleList.Add(data);
            doubleIndex++;
        }
        public int Push(byte[] data)
        {
            // Returns the offset where this array starts in byteList: pushing 4 bytes and then 3
            // returns 0 and then 4.
            int index = byteIndex;
            byteList.AddRange(data);
            byteIndex += data.Length;
            return index;
        }
    }
}
