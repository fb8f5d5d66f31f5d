namespace AdamOPC
{
    // The multiply settings FormMultiplyItems edits and FormMultipling carries out.
    public class DataMultiply
    {
        public int FirstNum = 0;
        public int NumItems = 2;
        public int NumPlace = 1;
        public int FirstAddr = 1;
        public int AddrIncrement = 1;
        public bool bSubTree = false;
        public string strBasicText = "";
    }

    // The tree's image index of a data item, and of the parents whose items are addressed from 0
    // (the parameterized template root and folder, whose items carry StartingAddressOffset).
    public enum NODE_TYPE
    {
        NODE_ITEM = ImgList_TreeView.AIOChOff,
        NODE_BUD_RTU = ImgList_TreeView.Template2FoldersRoot,
        NODE_SIM_BUD_RTU = ImgList_TreeView.Template2FolderClose
    }
}
