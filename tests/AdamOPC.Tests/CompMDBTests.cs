/*
 * Runs CompMDB against fresh temporary copies of the seed file. A result counts only once a second
 * CompMDB built on the same file reads it back, so these tests check what reached the disk, not
 * what stayed in memory. The assembly attribute makes every test in the assembly run one at a
 * time.
 */
using System;
using System.Data;
using System.Linq;
using Advantech.CompOPC;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdamOPC.Tests
{
    public class CompMDBTests
    {
        [Fact]
        public void UpdateDataWritesTheFileThatANewCompMDBReadsBack()
        {
            string file = Config.Copy();
            CompMDB mdb = new CompMDB(file);
            // ID 7 is added and committed through the conversions path. No row is deleted, so the
            // in-use check passes straight to the write.
            mdb.dataSet.Conversions.AddConversionsRow(7, 1, "Conv", 1, 1, 1, 100, 0, 10000, 0, 100, 0);
            Assert.True(mdb.UpdateData_Conversions());

            Assert.Equal("Conv", new CompMDB(file).dataSet.Conversions.FindByID(7).Name);
        }

        [Fact]
        public void LoadDataDropsWhatTheFileDoesNotHold()
        {
            CompMDB mdb = new CompMDB(Config.Sample());
            // Both the added Dev2 and the rename of Dev1 stay uncommitted, so the reload has to
            // drop the first and undo the second.
            mdb.dataSet.Devices.Rows.Add(2, 1, "Dev2", 2, false, 1, 8, null, 1000, 1000, 3, 60000, 160, 5, false, null, false, null, 0);
            mdb.dataSet.Devices.FindByID(1).Name = "Renamed";

            mdb.LoadData_Devices();

            Assert.Null(mdb.dataSet.Devices.FindByID(2));
            Assert.Equal("Dev1", mdb.dataSet.Devices.FindByID(1).Name);
        }

        [Fact]
        public void DeletingAPortDeletesItsDevicesFoldersAndItems()
        {
            string file = Config.Sample();
            CompMDB mdb = new CompMDB(file);
            // The test expects this single port delete to remove Dev1, F1, F2, Item1 and RootItem
            // from the file as well.
            mdb.dataSet.Ports.FindByID(1).Delete();
            Assert.True(mdb.UpdateData_Ports());

            DataSetOPC ds = new CompMDB(file).dataSet;
            Assert.Equal(0, ds.Devices.Count + ds.Folders.Count + ds.DataItems.Count + ds.DataItemsRoot.Count);
        }

        // A record still used by a device, folder or item: its delete is refused and undone, in memory and file.
        [Theory]
        [InlineData("Conversions", "DataItemsRoot", "Conversion")]
        [InlineData("DeviceParameters", "Devices", "Parameters")]
        [InlineData("Template1FoldersRoot", "Folders", "TemplateIDSimple")]
        [InlineData("Template2FoldersRoot", "Devices", "TemplateIDParam")]
        public void DeletingARecordInUseIsRefused(string table, string users, string column)
        {
            string file = Config.Sample();
            CompMDB mdb = new CompMDB(file);
            DataRow row = mdb.dataSet.Tables[table].NewRow();
            // Every column gets 0 converted to its type, for example "0" for text and false for
            // bool, so that non-null columns hold a value before ID and Name are set.
            foreach (DataColumn c in row.Table.Columns)
                row[c] = Convert.ChangeType(0, c.DataType);
            row["ID"] = 5;
            row["Name"] = "Used";
            mdb.dataSet.Tables[table].Rows.Add(row);
            // The first row of the users table now refers to ID 5. Writing the file and accepting
            // the changes puts the file and memory in step before the delete.
            mdb.dataSet.Tables[users].Rows[0][column] = 5;
            mdb.dataSet.WriteXml(file);
            mdb.dataSet.AcceptChanges();

            row.Delete();
            // Reflection picks UpdateData_ followed by the table name, so each data row goes
            // through its own in-use check.
            Assert.False((bool)typeof(CompMDB).GetMethod("UpdateData_" + table).Invoke(mdb, null));

            // Unchanged rather than Deleted shows that the RejectChanges in InUse put the row
            // back.
            Assert.Equal(DataRowState.Unchanged, row.RowState);
            Assert.Equal("Used", new CompMDB(file).dataSet.Tables[table].Rows.Find(5)["Name"]);
        }

        [Fact]
        public void AddSequenceNumBumpsTheSequenceThatGetSequenceNumReads()
        {
            string file = Config.Copy();
            CompMDB mdb = new CompMDB(file);
            // Bumps only "$Devices"; the assertions expect it at 2 and "Devices" still at 1 after
            // the commit.
            mdb.AddSequenceNum("$Devices");
            mdb.UpdateData_IDSequences();

            CompMDB reread = new CompMDB(file);
            Assert.Equal(2, reread.GetSequenceNum("$Devices"));
            Assert.Equal(1, reread.GetSequenceNum("Devices"));
        }
    }
}
