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
            return 0;
        }

        public string PopString()
        {
            return null;
        }

        public byte[] PopBytes(int byteLenght)
        {
            return null;
        }

        public bool HasNextString()
        {
            return true;
        }

        public string NextString()
        {
            return null;
        }

    }

}
