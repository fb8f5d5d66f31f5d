namespace AdamOPC
{
    // The multiply settings FormMultiplyItems edits and FormMultipling carries out.
    public class DataMultiply
    {
        public int FirstNum = 0;
        /// <summary>
        /// Defaults are two items, first address 1, address step 1.
        /// </summary>
        public int NumItems = 2;
        public int NumPlace = 1;
        public int FirstAddr = 1;
        public int AddrIncrement = 1;
        public bool bSubTree = false;
        public string strBasicText = "";
    }
}
