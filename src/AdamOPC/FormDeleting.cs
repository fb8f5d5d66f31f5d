/*
 * Deletes the list view's selected items from the configuration dataset, one item per timer tick,
 * then commits the change and prunes the tree. The timer is started on Load and calls
 * DeleteProcessSingle for each selected item in turn. DeleteOne marks the matching row deleted in
 * the table chosen by the item's image index, and the progress bar advances through Invoke. When
 * every item has been handled, or Cancel is pressed, Finish calls DeleteOneSucceed to write that
 * table back. It then removes the matching child nodes of the selected tree node, reports the
 * count and closes the form. m_cntDel and m_cntDeleted carry progress between ticks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Advantech.CompOPC;

namespace AdamOPC
{
    public partial class FormDeleting : Form
    {

        /// <summary>
        /// The tree, status label and list view belong to the caller. The form reads the selections
        /// from them and removes deleted nodes from the tree.
        /// </summary>
        TreeView        treeView;
        ToolStripStatusLabel StatusLabelInfo;
        ListView        listView;
        
        /// <summary>
        /// Holds the dataset whose rows are marked deleted, and the UpdateData_/LoadData_ calls
        /// that write and reload its tables.
        /// </summary>
        CompMDB         m_compMDB;
        /// <summary>
        /// Number of selected items handled so far, which is also the index of the next one. It
        /// advances for failed items too.
        /// </summary>
        int             m_cntDel;
        /// <summary>
        /// Counts only items DeleteOne accepted. It starts at zero as a field default, and Finish
        /// reports it.
        /// </summary>
        int             m_cntDeleted;


        public FormDeleting(ref CompMDB i_compMDB ,ref TreeView   i_treeView,ref ToolStripStatusLabel i_StatusLabelInfo, ref ListView   i_listView)
        {
            InitializeComponent();

            m_compMDB           = i_compMDB;
            treeView            = i_treeView;
            StatusLabelInfo     = i_StatusLabelInfo;
            listView            = i_listView;

            // Init pgBar
            pgBar.Minimum       = 0;
            // One more than the item count, so per-item updates stop one step short of full. For
            // example, 3 selected items give Maximum 4, and the bar sits at 3 until SetBarFinish
            // fills it after a successful commit.
            pgBar.Maximum       = listView.SelectedItems.Count+1;

            m_cntDel            = 0;

        }

        private void FormDeleting_Load(object sender, EventArgs e)
        {

            // Starting the timer here makes the first deletion run only after the form is loaded,
            // at the 10 ms interval set in InitializeComponent.
            timer1.Enabled      = true;

        }

        private void FormDeleting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops further ticks, so no item is processed after Finish or anything else closes
            // the form.
            timer1.Enabled = false;

        }

        /// <summary>
        /// Marks one row deleted in the in-memory dataset; nothing is written until
        /// DeleteOneSucceed. imgIdx picks the table, iID is the row key, and any kind not listed
        /// returns false with the dataset unchanged.
        /// </summary>
        public bool DeleteOne(int imgIdx,int iID, int imgIdx_Parent)
        {

            if (imgIdx == (int)ImgList_TreeView.Ports)
            {

                DataSetOPC.PortsRow     aRow = m_compMDB.dataSet.Ports.FindByID(iID);
                aRow.Delete();
            }
            else if (imgIdx == (int)ImgList_TreeView.Devices)
            {

                DataSetOPC.DevicesRow     aRow = m_compMDB.dataSet.Devices.FindByID(iID);
                aRow.Delete();
            }
            else if (imgIdx == (int)ImgList_TreeView.FolderClose)
            {

                DataSetOPC.FoldersRow     aRow = m_compMDB.dataSet.Folders.FindByID(iID);
                aRow.Delete();
            }
            else if (imgIdx == (int)ImgList_TreeView.Conversions)
            {

                DataSetOPC.ConversionsRow     aRow = m_compMDB.dataSet.Conversions.FindByID(iID);
                aRow.Delete();
            }
            else if (imgIdx == (int)ImgList_TreeView.Simulation)
            {

                DataSetOPC.SimulationSignalsRow     aRow = m_compMDB.dataSet.SimulationSignals.FindByID(iID);
                aRow.Delete();
            }
            else if (imgIdx == (int)ImgList_TreeView.Template1FoldersRoot)
            {

                DataSetOPC.Template1FoldersRootRow     aRow = m_compMDB.dataSet.Template1FoldersRoot.FindByID(iID);
                aRow.Delete();
            }
            else if (imgIdx == (int)ImgList_TreeView.Template2FoldersRoot)
            {

                DataSetOPC.Template2FoldersRootRow     aRow = m_compMDB.dataSet.Template2FoldersRoot.FindByID(iID);
                aRow.Delete();
            }
            else if (imgIdx == (int)ImgList_TreeView.Template1FolderClose)
            {

                DataSetOPC.Template1FoldersRow     aRow = m_compMDB.dataSet.Template1Folders.FindByID(iID);
                aRow.Delete();
            }
            else if (imgIdx == (int)ImgList_TreeView.Template2FolderClose)
            {

                DataSetOPC.Template2FoldersRow     aRow = m_compMDB.dataSet.Template2Folders.FindByID(iID);
                aRow.Delete();
            }
            else if (imgIdx == (int)ImgList_TreeView.AIOChOff)
            {
                // Data items all carry the AIOChOff image, so the parent tree node's image index
                // decides which of the six data item tables holds the row. For example, an item
                // under a Devices node (3) is looked up in DataItemsRoot.
                if (imgIdx_Parent == (int)ImgList_TreeView.Devices)
                {

                    DataSetOPC.DataItemsRootRow     aRow = m_compMDB.dataSet.DataItemsRoot.FindByID(iID);
                    aRow.Delete();
                }
                else if (imgIdx_Parent == (int)ImgList_TreeView.FolderClose)
                {

                    DataSetOPC.DataItemsRow     aRow = m_compMDB.dataSet.DataItems.FindByID(iID);
                    aRow.Delete();
                }
                else if (imgIdx_Parent == (int)ImgList_TreeView.Template1FoldersRoot)
                {

                    DataSetOPC.Template1DataItemsRootRow     aRow = m_compMDB.dataSet.Template1DataItemsRoot.FindByID(iID);
                    aRow.Delete();
                }
                else if (imgIdx_Parent == (int)ImgList_TreeView.Template1FolderClose)
                {

                    DataSetOPC.Template1DataItemsRow     aRow = m_compMDB.dataSet.Template1DataItems.FindByID(iID);
                    aRow.Delete();
                }
                else if (imgIdx_Parent == (int)ImgList_TreeView.Template2FoldersRoot)
                {

                    DataSetOPC.Template2DataItemsRootRow     aRow = m_compMDB.dataSet.Template2DataItemsRoot.FindByID(iID);
                    aRow.Delete();
                }
                else if (imgIdx_Parent == (int)ImgList_TreeView.Template2FolderClose)
                {

                    DataSetOPC.Template2DataItemsRow     aRow = m_compMDB.dataSet.Template2DataItems.FindByID(iID);
                    aRow.Delete();
                }
                else
                {
                    // A parent kind with no data item table returns false and nothing is marked.
                    return false;
                }
            }
            else if (imgIdx == (int)ImgList_TreeView.DeviceParameters)
            {

                DataSetOPC.DeviceParametersRow     aRow = m_compMDB.dataSet.DeviceParameters.FindByID(iID);
                aRow.Delete();
            }
            else if (imgIdx == (int)ImgList_TreeView.AlarmLimit)
            {
                DataSetOPC.LimitAlarmDefinitionsRow aRow = m_compMDB.dataSet.LimitAlarmDefinitions.FindByID(iID);
                aRow.Delete();
            }

            else if (imgIdx == (int)ImgList_TreeView.AlarmDigital)
            {
                DataSetOPC.DigitalAlarmDefinitionsRow aRow = m_compMDB.dataSet.DigitalAlarmDefinitions.FindByID(iID);
                aRow.Delete();
            }

            else
            {
                return false;                
            }


            return true;
        }

        /// <summary>
        /// Writes pending deletions of one table through the matching UpdateData_ call, chosen from
        /// the same imgIdx and imgIdx_Parent values DeleteOne used, and returns that call's result.
        /// </summary>
        public bool DeleteOneSucceed(int imgIdx, int imgIdx_Parent)
        {            
            bool                bResult = false;


            if (imgIdx == (int)ImgList_TreeView.Ports)
            {
                bResult         = m_compMDB.UpdateData_Ports();

                // The tables below a port are reloaded after the write. Their results are not
                // checked and do not change bResult.
                m_compMDB.LoadData_DataItems();
                m_compMDB.LoadData_DataItemsRoot();
                m_compMDB.LoadData_Folders();
                m_compMDB.LoadData_Devices();
            }
            else if (imgIdx == (int)ImgList_TreeView.Devices)
            {
                bResult         = m_compMDB.UpdateData_Devices();

                m_compMDB.LoadData_DataItems();
                m_compMDB.LoadData_DataItemsRoot();
                m_compMDB.LoadData_Folders();
            }
            else if (imgIdx == (int)ImgList_TreeView.FolderClose)
            {
                bResult         = m_compMDB.UpdateData_Folders();

                m_compMDB.LoadData_DataItems();
            }
            else if (imgIdx == (int)ImgList_TreeView.Conversions)
            {
                bResult         = m_compMDB.UpdateData_Conversions();
            }
            else if (imgIdx == (int)ImgList_TreeView.Simulation)
            {
                bResult         = m_compMDB.UpdateData_SimulationSignals();
            }
            else if (imgIdx == (int)ImgList_TreeView.Template1FoldersRoot)
            {
                bResult         = m_compMDB.UpdateData_Template1FoldersRoot();

                m_compMDB.LoadData_Template1DataItems();
                m_compMDB.LoadData_Template1DataItemsRoot();
                m_compMDB.LoadData_Template1Folders();
            }
            else if (imgIdx == (int)ImgList_TreeView.Template2FoldersRoot)
            {
                bResult         = m_compMDB.UpdateData_Template2FoldersRoot();

                m_compMDB.LoadData_Template2DataItems();
                m_compMDB.LoadData_Template2DataItemsRoot();
                m_compMDB.LoadData_Template2Folders();
            }
            else if (imgIdx == (int)ImgList_TreeView.Template1FolderClose)
            {
                bResult         = m_compMDB.UpdateData_Template1Folders();
                m_compMDB.LoadData_Template1DataItems();
            }
            else if (imgIdx == (int)ImgList_TreeView.Template2FolderClose)
            {
                bResult         = m_compMDB.UpdateData_Template2Folders();
                m_compMDB.LoadData_Template2DataItems();
            }
            else if (imgIdx == (int)ImgList_TreeView.AIOChOff)
            {
                // The parent kind must be the one passed to DeleteOne, or a different table from
                // the one holding the marked rows is written.
                if (imgIdx_Parent == (int)ImgList_TreeView.Devices)
                {
                    bResult         = m_compMDB.UpdateData_DataItemsRoot();
                }
                else if (imgIdx_Parent == (int)ImgList_TreeView.FolderClose)
                {
                    bResult         = m_compMDB.UpdateData_DataItems();
                }
                else if (imgIdx_Parent == (int)ImgList_TreeView.Template1FoldersRoot)
                {
                    bResult         = m_compMDB.UpdateData_Template1DataItemsRoot();
                }
                else if (imgIdx_Parent == (int)ImgList_TreeView.Template1FolderClose)
                {
                    bResult         = m_compMDB.UpdateData_Template1DataItems();
                }
                else if (imgIdx_Parent == (int)ImgList_TreeView.Template2FoldersRoot)
                {
                    bResult         = m_compMDB.UpdateData_Template2DataItemsRoot();
                }
                else if (imgIdx_Parent == (int)ImgList_TreeView.Template2FolderClose)
                {
                    bResult         = m_compMDB.UpdateData_Template2DataItems();
                }
                else
                {
                    return false;
                }
            }
            else if (imgIdx == (int)ImgList_TreeView.DeviceParameters)
            {
                bResult         = m_compMDB.UpdateData_DeviceParameters();

            }
            else if (imgIdx == (int)ImgList_TreeView.AlarmLimit)
            {
                bResult         = m_compMDB.UpdateData_LimitAlarmDefinitions();
            }

            else if (imgIdx == (int)ImgList_TreeView.AlarmDigital)
            {
                bResult         = m_compMDB.UpdateData_DigitalAlarmDefinitions();
            }

            else
            {
                // Unknown kinds return false before the ID sequence update runs.
                return false;
            }


            // Update ID sequences
            if (bResult == true)
                m_compMDB.UpdateData_IDSequences();



            return bResult;
        }




        /// <summary>
        /// Handling one item per tick lets the form repaint and accept a Cancel click between
        /// items. The timer is stopped first because the error MessageBox runs a message loop that
        /// would otherwise deliver another tick and start a nested deletion.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            if (m_cntDel < listView.SelectedItems.Count)
            {
                // Post-increment passes the current index and then advances, so afterwards
                // m_cntDel equals the number of items handled, which IncreaseBar displays.
                DeleteProcessSingle(m_cntDel++);

                timer1.Enabled = true;
            }
            else // Processing finish()
            {
                // With 3 selected items, ticks at m_cntDel 0, 1 and 2 delete, and the fourth tick
                // reaches this branch once.
                Finish();
            }
        }
        #region Single_Process

        /// <summary>
        /// Each list item's Tag must hold its row ID as a boxed int. The tree's selected node is
        /// the parent whose image index picks the data item table.
        /// </summary>
        private void DeleteProcessSingle(int i)
        {
            if (!DeleteOne(listView.SelectedItems[i].ImageIndex, (int)listView.SelectedItems[i].Tag, treeView.SelectedNode.ImageIndex))
            {                    
                // A failure is only reported; the next tick still moves on to the following item.
                string sErr = "Failed to delete "+listView.SelectedItems[i].Text+ ". Can not set the configuration of database!";
                string sTitle = "Error";
                MessageBox.Show(sErr, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                m_cntDeleted++;
                // Invoke from the UI thread runs the handler synchronously before returning.
                pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));               
            }
        }

        /// <summary>
        /// Cancel does not undo rows already marked. Finish commits them and removes their nodes,
        /// and items not yet reached are left alone.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Finish();
        }

        private void Finish()
        {
            string sErr;
            string sTitle;

            timer1.Enabled = false;
            // The commit is chosen from the first selected item's image index alone, so the
            // selection is taken to be of one kind, and at least one item must be selected.
            if (DeleteOneSucceed(listView.SelectedItems[0].ImageIndex, treeView.SelectedNode.ImageIndex) == false)
            {
                sErr = "Failed to delete. Can not set the configuration of database!\n Please check if any devices, folders, or dataitems use the selected items.";
                sTitle = "Error";
                MessageBox.Show(sErr, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // On failure the tree is left as it was and the form closes.
                this.Close();
            }
                
            else
            {
                // Suspends tree redraw so the removals paint once at EndUpdate.
                treeView.BeginUpdate();
                // Only the first m_cntDel list items are matched, so items skipped by Cancel keep
                // their nodes. A child node goes when both its image index and its Tag ID equal
                // the list item's.
                for (int i = 0; i < m_cntDel; i++)
                {
                    for (int j = 0; j < treeView.SelectedNode.Nodes.Count; j++)
                    {
                        if (treeView.SelectedNode.Nodes[j].ImageIndex == listView.SelectedItems[i].ImageIndex
                           && (int)treeView.SelectedNode.Nodes[j].Tag == (int)listView.SelectedItems[i].Tag)
                        {
                            treeView.SelectedNode.Nodes[j].Remove();
                        }
                    }
                }
                treeView.EndUpdate();
                pgBar.Invoke(new EventHandler(pgBarFinish_ThreadUpdate));

                // Reports m_cntDeleted, the accepted items, not m_cntDel, which also counts
                // failures.
                sErr = m_cntDeleted.ToString() + " items have successfully deleted!";
                sTitle = "Delete Information";
                MessageBox.Show(sErr, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                this.Close();
            }
        }

        #endregion


        #region Update Progress Bar by another thread


        /// <summary>
        /// Clamps to Maximum: with Maximum 4, a value of 5 shows 4. Update repaints at once, since
        /// the UI thread keeps working instead of idling.
        /// </summary>
        public void IncreaseBar(int i_iValue)
        {
            if (i_iValue > pgBar.Maximum)
                pgBar.Value = pgBar.Maximum;
            else
                pgBar.Value     = i_iValue;

            pgBar.Update();
        }
        /// <summary>
        /// Fills the extra step that the constructor added to Maximum.
        /// </summary>
        public void SetBarFinish()
        {
            pgBar.Value     = pgBar.Maximum;
            pgBar.Update();
        }


        /// <summary>
        /// Uses the EventHandler signature so it can be passed to Invoke. It shows m_cntDel, the
        /// count of items handled.
        /// </summary>
        public void pgBar_ThreadUpdate(object sender, System.EventArgs e)
        {
            IncreaseBar(m_cntDel);
        }
        public void pgBarFinish_ThreadUpdate(object sender, System.EventArgs e)
        {
            SetBarFinish();
        }

        #endregion


    }
}
