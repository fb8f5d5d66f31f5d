/*
 * Sizes ListView columns to their content: column 0 is auto-sized unconditionally, and every other
 * column is auto-sized if any item has text in it and collapsed to zero width otherwise.
 */
using System.Windows.Forms;

namespace AdamOPC
{
    class UIclass
    {
        public static void AdjustColumns(ref ListView listView)
        {
            try
            {
                for (int i = 0; i < listView.Columns.Count; i++)
                {
                    if (i != 0)//resize everything but the column 0  
                    {
                        // Stays true when no item has text here, including when the list is empty,
                        // so the column is hidden.
                        bool firsttime = true;
                        foreach (ListViewItem item in listView.Items)
                        {
                            if (item.SubItems.Count > i)
                            {
                                if (item.SubItems[i].Text != "")
                                {
                                    firsttime = false;
                                    // Width -2 auto-sizes to fit the header and contents; one
                                    // match is enough, so the scan stops.
                                    listView.Columns[i].Width = -2;
                                    break;
                                }
                            }
                        }
                        if (firsttime) listView.Columns[i].Width = 0;
                    }
                    else//resize the column 0  
                    {
                        listView.Columns[0].Width = -2;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
