/*
 * Keeps the whole configuration in one typed data set that is read from an XML file when the
 * object is built and written back whole whenever a table is committed. Callers edit rows of
 * dataSet directly, then call an UpdateData_ method, which writes the file first and accepts that
 * table's changes only if the write succeeded, so a failed write returns false and leaves the
 * edits pending for a retry. Commits of conversions, device parameters and template roots first
 * check each deleted row against the tables that refer to it. If one is still referenced, every
 * pending change in the data set is rejected. LoadData_ methods throw away a table's in-memory
 * rows and take the file's copy instead.
 */
using System;
using System.Data;

namespace Advantech.CompOPC
{
    /// <summary>
    /// The configuration database: the DataSetOPC kept in an XML file.
    /// UpdateData_X commits table X and writes the file; LoadData_X reloads table X from the file.
    /// </summary>
    public class CompMDB
    {
        /// <summary>
        /// Shared with every caller, who edits its rows in place; edits reach the file only through
        /// an UpdateData_ call.
        /// </summary>
        public DataSetOPC dataSet;
        /// <summary>
        /// The one path used for the first read, every write and every LoadData reread.
        /// </summary>
        private string m_FileName;

        public CompMDB(string fileName)
        {
            m_FileName = fileName;
            dataSet = new DataSetOPC();
            // ReadXml marks every loaded row as Added, so AcceptChanges has to follow: otherwise
            // the RejectChanges in InUse would drop all loaded rows.
            dataSet.ReadXml(m_FileName);
            dataSet.AcceptChanges();
            // Hooks the devices and both template root tables, so that deleting one of their rows
            // first deletes its nested folders.
            DeleteNestedFoldersFirst(dataSet.Devices, dataSet.Folders);
            DeleteNestedFoldersFirst(dataSet.Template1FoldersRoot, dataSet.Template1Folders);
            DeleteNestedFoldersFirst(dataSet.Template2FoldersRoot, dataSet.Template2Folders);
        }

        // A nested folder hangs from its device (ParentID) and from its folder (RecursiveParentID): deleting
        // the nested ones first lets the device's cascade meet each folder once.
        private static void DeleteNestedFoldersFirst(DataTable parent, DataTable folders)
        {
            // RowDeleting fires while the parent row still exists. For a device with ID 3 the
            // filter is "ParentID = 3 AND RecursiveParentID IS NOT NULL", which finds only folders
            // inside other folders. Select returns a fixed array, so a row in it may already be
            // deleted when the loop reaches it, and the state check skips that row.
            parent.RowDeleting += delegate(object sender, DataRowChangeEventArgs e)
            {
                foreach (DataRow folder in folders.Select("ParentID = " + e.Row["ID"] + " AND RecursiveParentID IS NOT NULL"))
                    if (folder.RowState != DataRowState.Deleted)
                        folder.Delete();
            };
        }

        /// <summary>
        /// FindBySeqName gives null for a name the table lacks, so an unknown sequence name throws
        /// here instead of returning a number.
        /// </summary>
        public int GetSequenceNum(string seqName)
        {
            return dataSet.IDSequences.FindBySeqName(seqName).ID;
        }

        /// <summary>
        /// Changes only the row in memory; the new number reaches the file with the next
        /// UpdateData_IDSequences or another commit.
        /// </summary>
        public void AddSequenceNum(string seqName)
        {
            dataSet.IDSequences.FindBySeqName(seqName).ID += 1;
        }

        /// <summary>
        /// The table argument only chooses whose changes get accepted. WriteXml stores the current
        /// rows of every table, including pending edits of other tables, which stay pending in
        /// memory. Any exception from the write is swallowed and turned into false before
        /// AcceptChanges runs.
        /// </summary>
        private bool UpdateData(DataTable table)
        {
            try
            {
                dataSet.WriteXml(m_FileName);
                table.AcceptChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // A deleted row of table still used through the column of one of the users: the delete is refused and
        // the data set put back as the file holds it.
        private bool InUse(DataTable table, string column, params DataTable[] users)
        {
            // Only rows deleted since the last accept are listed. Their ID must be read from the
            // Original version because a deleted row has no current one. Deleting conversion 1
            // while Item1 has Conversion 1 gives the filter "Conversion = 1", which matches Item1.
            foreach (DataRow row in table.Select(null, null, DataViewRowState.Deleted))
                foreach (DataTable user in users)
                    if (user.Select(column + " = " + row["ID", DataRowVersion.Original]).Length > 0)
                    {
                        // This undoes pending edits in all tables, not only the refused delete.
                        // The method returns before any write, so the file keeps its last
                        // committed state.
                        dataSet.RejectChanges();
                        return true;
                    }
            return false;
        }

        /// <summary>
        /// Reads the whole file into a separate data set but copies only the table with the same
        /// name.
        /// </summary>
        private void LoadData(DataTable table)
        {
            DataSetOPC file = new DataSetOPC();
            file.ReadXml(m_FileName);
            // Constraints are off while the table is empty and being refilled, so its relations
            // with rows of other tables are not checked halfway through. Turning them back on
            // checks everything and throws if the file's rows no longer fit the other tables in
            // memory.
            dataSet.EnforceConstraints = false;
            // Clear also drops rows added or edited in memory and not yet committed.
            table.Clear();
            table.Merge(file.Tables[table.TableName]);
            // After this the merged rows count as Unchanged, the same as after the constructor's
            // load.
            table.AcceptChanges();
            dataSet.EnforceConstraints = true;
        }

        public bool UpdateData_IDSequences() { return UpdateData(dataSet.IDSequences); }
        public bool UpdateData_Ports() { return UpdateData(dataSet.Ports); }
        public bool UpdateData_Devices() { return UpdateData(dataSet.Devices); }
        public bool UpdateData_Folders() { return UpdateData(dataSet.Folders); }
        public bool UpdateData_DataItemsRoot() { return UpdateData(dataSet.DataItemsRoot); }
        public bool UpdateData_DataItems() { return UpdateData(dataSet.DataItems); }
        public bool UpdateData_Conversions()
        {
            // The && stops at a refusal, so a refused delete never writes. Conversions are checked
            // in both item tables through their Conversion column.
            return !InUse(dataSet.Conversions, "Conversion", dataSet.DataItems, dataSet.DataItemsRoot) && UpdateData(dataSet.Conversions);
        }
        public bool UpdateData_SimulationSignals() { return UpdateData(dataSet.SimulationSignals); }
        public bool UpdateData_DeviceParameters()
        {
            // A device parameter set in use by any device through its Parameters column refuses
            // the delete.
            return !InUse(dataSet.DeviceParameters, "Parameters", dataSet.Devices) && UpdateData(dataSet.DeviceParameters);
        }
        public bool UpdateData_LimitAlarmDefinitions() { return UpdateData(dataSet.LimitAlarmDefinitions); }
        public bool UpdateData_DigitalAlarmDefinitions() { return UpdateData(dataSet.DigitalAlarmDefinitions); }
        public bool UpdateData_Template1FoldersRoot()
        {
            // Simple templates are checked through the TemplateIDSimple column of both devices and
            // folders.
            return !InUse(dataSet.Template1FoldersRoot, "TemplateIDSimple", dataSet.Devices, dataSet.Folders) && UpdateData(dataSet.Template1FoldersRoot);
        }
        public bool UpdateData_Template1Folders() { return UpdateData(dataSet.Template1Folders); }
        public bool UpdateData_Template1DataItemsRoot() { return UpdateData(dataSet.Template1DataItemsRoot); }
        public bool UpdateData_Template1DataItems() { return UpdateData(dataSet.Template1DataItems); }
        public bool UpdateData_Template2FoldersRoot()
        {
            // Parameterized templates are checked through the TemplateIDParam column of both
            // devices and folders.
            return !InUse(dataSet.Template2FoldersRoot, "TemplateIDParam", dataSet.Devices, dataSet.Folders) && UpdateData(dataSet.Template2FoldersRoot);
        }
        public bool UpdateData_Template2Folders() { return UpdateData(dataSet.Template2Folders); }
        public bool UpdateData_Template2DataItemsRoot() { return UpdateData(dataSet.Template2DataItemsRoot); }
        public bool UpdateData_Template2DataItems() { return UpdateData(dataSet.Template2DataItems); }

        public void LoadData_Devices() { LoadData(dataSet.Devices); }
        public void LoadData_Folders() { LoadData(dataSet.Folders); }
        public void LoadData_DataItemsRoot() { LoadData(dataSet.DataItemsRoot); }
        public void LoadData_DataItems() { LoadData(dataSet.DataItems); }
        public void LoadData_Template1Folders() { LoadData(dataSet.Template1Folders); }
        public void LoadData_Template1DataItemsRoot() { LoadData(dataSet.Template1DataItemsRoot); }
        public void LoadData_Template1DataItems() { LoadData(dataSet.Template1DataItems); }
        public void LoadData_Template2Folders() { LoadData(dataSet.Template2Folders); }
        public void LoadData_Template2DataItemsRoot() { LoadData(dataSet.Template2DataItemsRoot); }
        public void LoadData_Template2DataItems() { LoadData(dataSet.Template2DataItems); }
    }
}
