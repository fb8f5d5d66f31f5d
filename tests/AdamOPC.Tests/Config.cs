using System;
using System.IO;
using Advantech.CompOPC;

namespace AdamOPC.Tests
{
    static class Config
    {
        // A fresh copy of the seed configuration.
        public static string Copy()
        {
            // A new GUID per call, so no two tests share a file and File.Copy never meets an
            // existing one.
            string file = Path.Combine(Path.GetTempPath(), "AdamOPC-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AdamOPC.xml"), file);
            return file;
        }

        // Port COM1 holding device Dev1, which holds folder F1 with folder F2 (holding Item1 at 10)
        // and RootItem at 20; conversion Conv1, which Item1 uses.
        public static string Sample()
        {
            string file = Copy();
            CompMDB mdb = new CompMDB(file);
            DataSetOPC ds = mdb.dataSet;
            ds.Ports.Rows.Add(1, 1, "COM1", 1, false, 1, @"\\.\COM1", 9600, 8, false, false, 0, 0, 0);
            ds.Devices.Rows.Add(1, 1, "Dev1", 1, false, 1, 8, null, 1000, 1000, 3, 60000, 160, 5, false, null, false, null, 0);
            ds.Folders.Rows.Add(1, 1, null, "F1", 1, false, false, null, false, null, 0);
            ds.Folders.Rows.Add(2, 1, 1, "F2", 2, false, false, null, false, null, 0);
            ds.DataItems.Rows.Add(1, 2, "Item1", 1, true, 1, 10, 4, 1);
            ds.DataItemsRoot.Rows.Add(1, 1, "RootItem", 1, false, null, 20, 4, 1);
            ds.Conversions.Rows.Add(1, 1, "Conv1", 1, 1, 1, 100, 0, 10000, 0, 100, 0);
            // Every sequence is set to 10, above the fixed IDs 1 and 2 given to the rows here.
            foreach (DataSetOPC.IDSequencesRow seq in ds.IDSequences)
                seq.ID = 10;
            // This one write also puts the rows added above into the file, where the tests reread
            // them.
            mdb.UpdateData_IDSequences();
            return file;
        }
    }
}
