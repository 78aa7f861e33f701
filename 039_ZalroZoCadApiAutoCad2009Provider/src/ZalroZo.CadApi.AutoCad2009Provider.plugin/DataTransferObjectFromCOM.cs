/*
 * A read cursor over the three arrays filled from the COM side. Each Pop advances only its own
 * index, so callers must pop each kind in the order it was written. Reading past an array's end
 * throws IndexOutOfRangeException.
 */
using System;

namespace ZalroZo.CadApi.AutoCadProvider
{
    public class DataTransferObjectFromCOM
    {
        public string[] Strings;
        public double[] Doubles;
        public byte[] Bytes;

        public int doubleListCount = 0;
        public int stringListCount = 0;
        public int byteListCount = 0;

        private int doubleIndex = 0;
        private int stringIndex = 0;
        private int byteIndex = 0;

        public double PopDouble()
        {
            return Doubles[doubleIndex++];
        }

        public string PopString()
        {
            return Strings[stringIndex++];
        }

        public byte[] PopBytes(int byteLenght)
        {
            var bytes = new byte[byteLenght];
            Array.Copy(Bytes, byteIndex, bytes, 0, byteLenght);
            byteIndex += byteLenght;
            return bytes;
        }

        public bool HasNextString()
        {
            return stringIndex < stringListCount;
        }

        /// <summary>
        /// Peeks at the next string without advancing; HasNextString checks against
        /// stringListCount, not against the array length.
        /// </summary>
        public string NextString()
        {
            return Strings[stringIndex];
        }

    }

}
