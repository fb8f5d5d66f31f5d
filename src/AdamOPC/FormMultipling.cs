/*
 * Multiplies the tree node the user selected a set number of times. Each round duplicates that
 * node's database row under new IDs and adds a matching node to the caller's TreeView; when the
 * multiply settings ask for it, every row beneath the node is duplicated too. A Windows Forms
 * timer drives the work one round per tick: timer1_Tick calls CopyProcessSingle, which picks a
 * Copy_* method from the selected node's ImageIndex, and those methods call one another to walk
 * the subtree. Throughout, a node's ImageIndex tells which table its row lives in and its Tag
 * holds that row's ID, so new rows take their parent IDs straight from tree nodes. Every Copy_*
 * call raises the shared m_cntProcessIdx, which feeds both the progress bar and the closing
 * report.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Advantech.CompOPC;
using static Advantech.CompOPC.DataSetOPC;

namespace AdamOPC
{
    public partial class FormMultipling : Form
    {
        /// <summary>
        /// Source of every row that is copied. It also supplies the new IDs and Sequence values,
        /// and its UpdateData_* calls persist the copies, one table per call.
        /// </summary>
        private Advantech.CompOPC.CompMDB m_compMDB;
        /// <summary>
        /// Settings for the run: the number of rounds (NumItems), naming (strBasicText, FirstNum,
        /// NumPlace), addressing (FirstAddr, AddrIncrement) and whether children are copied as well
        /// (bSubTree).
        /// </summary>
        private DataMultiply m_DataMultiply;
        /// <summary>
        /// Running count of Copy_* calls across all rounds and all levels of the subtree. It is
        /// raised on entry to each call, before the source row is looked up, and it is the value
        /// the progress bar shows.
        /// </summary>
        private int m_cntProcessIdx;
        /// <summary>
        /// Size in nodes of the selected subtree, the selected node included; it is used only to
        /// size the progress bar.
        /// </summary>
        private int m_cntTreeNodeNum;
        /// <summary>
        /// Index of the next round. timer1_Tick passes it to CopyProcessSingle, which uses it to
        /// derive the copy's name and address, and stops once it reaches NumItems.
        /// </summary>
        private int m_cntAdd;

        /// <summary>
        /// The caller's TreeView and status label are stored in the designer-declared fields
        /// treeView and StatusLabelInfo, which InitializeComponent does not create. The TreeView
        /// must have a SelectedNode: the subtree count below dereferences it and would throw on
        /// null. The selection is read again on every round, so it must stay on the same node while
        /// the form runs.
        /// </summary>
        public FormMultipling(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, ref DataMultiply i_DataMultiply)
        {
            // Must run first so that pgBar exists before its range is set below.
            InitializeComponent();

            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_DataMultiply = i_DataMultiply;

            m_cntProcessIdx = 0;
            // Counts every descendant of the selected node and adds one for the node itself.
            // Example: a device holding two folders, one of which holds three items, has 3 + 2 = 5
            // descendants, so the count is 6.
            m_cntTreeNodeNum = CountAllTreeViewNodeChildNum(treeView.SelectedNode) + 1;

            pgBar.Minimum = 0;
            // The upper bound assumes each round copies the whole visible subtree once, plus one.
            // With 6 nodes and NumItems 10 the maximum is 6 * 10 + 1 = 61. IncreaseBar caps any
            // larger count, so a mismatch between this estimate and the real number of copies
            // cannot throw.
            pgBar.Maximum = m_cntTreeNodeNum * i_DataMultiply.NumItems + 1;
            m_cntAdd = 0;
        }

        /// <summary>
        /// Starting the timer here means the first round runs only after the form has loaded. From
        /// then on, every round runs from a timer tick on the UI thread.
        /// </summary>
        private void FormMultipling_Load(object sender, EventArgs e)
        {
			timer1.Enabled = true;
        }

        private void FormMultipling_FormClosed(object sender, FormClosedEventArgs e)
        {
		    // Stops further ticks once the form has closed, whichever path closed it: Finish, a
		    // failed round or an exception.
		    timer1.Enabled = false;
        }

        /// <summary>
        /// Returns the number of nodes below tNode at every depth, not counting tNode itself; a
        /// node with no children gives 0. Each child adds one for itself plus, when it has
        /// children, the size of its own subtree. Example: a child with three leaf children
        /// contributes 3 + 1 = 4.
        /// </summary>
        private int CountAllTreeViewNodeChildNum(TreeNode tNode)
        {
            int cntNum = 0;

            for (int tCnt = 0; tCnt < tNode.Nodes.Count; tCnt++)
            {
                // The guard only skips a recursive call that would return 0 anyway; the count is
                // the same without it.
                if (tNode.Nodes[tCnt].Nodes.Count > 0)
                    cntNum += CountAllTreeViewNodeChildNum(tNode.Nodes[tCnt]);

                cntNum++;
            }

            return cntNum;
        }

        /// <summary>
        /// Assigning a Value above Maximum would throw ArgumentOutOfRangeException, so larger
        /// values are capped. There is no lower check because the value passed in is
        /// m_cntProcessIdx, which starts at 0 and only rises.
        /// </summary>
        public void IncreaseBar(int i_iValue)
        {
            if (i_iValue > pgBar.Maximum)
                pgBar.Value = pgBar.Maximum;
            else
                pgBar.Value = i_iValue;
            // Repaints the bar at once. The copies run on the UI thread inside a single tick, so
            // without this call the bar would not redraw until the whole round had finished.
            pgBar.Update();
        }

        /// <summary>
        /// Fills the bar completely, whatever count was reached, so it shows as full behind the
        /// summary box that Finish opens next.
        /// </summary>
        public void SetBarFinish()
        {
            pgBar.Value = pgBar.Maximum;
            pgBar.Update();
        }

        /// <summary>
        /// EventHandler-shaped wrapper so that IncreaseBar can be passed to Control.Invoke. It
        /// reads m_cntProcessIdx when it runs, not when the delegate is created.
        /// </summary>
        public void pgBar_ThreadUpdate(object sender, EventArgs e)
        {
            IncreaseBar(m_cntProcessIdx);
        }

        /// <summary>
        /// Same wrapper pattern for SetBarFinish; Finish is its only caller.
        /// </summary>
        public void pgBarFinish_ThreadUpdate(object sender, EventArgs e)
        {
            SetBarFinish();
        }

        /// <summary>
        /// Copies one Ports row under the name i_strName and appends its node to i_tBaseNode. When
        /// bSubTree is set, it then copies each Devices row whose ParentID is the source port. It
        /// returns false if the source row is not found exactly once, if a save fails or if any
        /// child copy fails. Rows saved before the failure stay in the table; nothing is rolled
        /// back.
        /// </summary>
        private bool Copy_Ports(string i_strName, TreeNode i_tBaseNode, int i_iSourceID)
        {
            // Blocks the UI thread for about a millisecond per copied row, so a round that copies
            // 200 rows takes at least 200 ms.
            System.Threading.Thread.Sleep(1);

            // Counted before the lookup, so a call that then returns false still advances the bar
            // and the final count.
            m_cntProcessIdx++;
            // This code runs on the UI thread from the timer, which also owns pgBar, so Invoke
            // calls pgBar_ThreadUpdate synchronously and the bar is current before the copy
            // begins.
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Ports";
            PortsDataTable dt = m_compMDB.dataSet.Ports;
            // Looks the source row up again by ID rather than working from the tree node alone.
            // Zero matches, or more than one, abort this copy with false.
            DataRow[] rows = m_compMDB.dataSet.Ports.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            // NewPortsRow creates a detached row with the table's schema, so its column count
            // matches the source row and the copy by index below lines up column for column.
            PortsRow dr = dt.NewPortsRow();

            dr.BeginEdit();

            // Copies every column, ID and ParentID included, so the duplicate inherits all of the
            // source's settings. The columns that must differ are overwritten after the loop.
            // ParentID is not reassigned for ports, so a copied port keeps the source port's
            // parent.
            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            // The new ID is read from the counter keyed by the table name, and Sequence from the
            // counter keyed by "$" plus the table name. Each read is followed by AddSequenceNum on
            // the same key, and both counters are persisted before the row itself is saved.
            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            // Only the name is replaced; every other copied column keeps the source value.
            dr.Name = i_strName;

            dr.EndEdit();

            // The row joins the table only after EndEdit, and UpdateData_Ports then persists the
            // table. The tree node is created only after that save reports success.
            dt.AddPortsRow(dr);

            if (m_compMDB.UpdateData_Ports() == true)
            {
                // BeginUpdate and EndUpdate suspend redrawing while the node is added. The node's
                // Tag carries the new row ID and its image marks it as a port; that is how
                // CopyProcessSingle and the parent lookups recognise it later.
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.Ports;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.Ports;
                // The node is appended, so i_tBaseNode.LastNode is this new port and serves as the
                // parent for the device copies below.
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                // On a failed save no tree node is created. The box names the table, and false
                // ends the whole round through CopyProcessSingle.
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_DataMultiply.bSubTree == true)
            {
                // Child devices are found by the source port's ID. Each one is copied under the
                // name it already has, so only the top-level copy gets the generated name.
                DataRow[] deviceRows = m_compMDB.dataSet.Devices.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                for (int iCol = 0; iCol < deviceRows.Length; iCol++)
                {
                    DevicesRow deviceRow = (DevicesRow)deviceRows[iCol];
                    // Copy_Devices reads the new device's ParentID from LastNode's Tag, which is
                    // the port row just created.
                    if (Copy_Devices(deviceRow.Name, i_tBaseNode.LastNode, deviceRow.ID) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies one Devices row and appends its node under i_tBaseNode, whose Tag becomes the new
        /// ParentID. With bSubTree it then copies the device's top-level folders through
        /// Copy_Folders and its root data items through Copy_DataItemsRoot. Example: device 12
        /// holding folder 30, with a null RecursiveParentID, and root item 41 yields a new device
        /// with copies of 30 and 41 beneath it.
        /// </summary>
        private bool Copy_Devices(string i_strName, TreeNode i_tBaseNode, int i_iSourceID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Devices";
            DevicesDataTable dt = m_compMDB.dataSet.Devices;
            DataRow[] rows = m_compMDB.dataSet.Devices.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            DevicesRow dr = dt.NewDevicesRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            // Unlike ports, a device's parent is taken from the tree: the Tag of the node the copy
            // is attached to. This lets the same method serve both a sibling copy, attached under
            // the existing port, and a copy under a port made moments earlier.
            dr.ParentID = (int)i_tBaseNode.Tag;
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddDevicesRow(dr);

            // The tree node is added only after the table save succeeds, so the tree never shows a
            // device whose row failed to save.
            if (m_compMDB.UpdateData_Devices() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.Devices;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.Devices;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_DataMultiply.bSubTree == true)
            {
                // Folders
                DataRow[] folderRows = m_compMDB.dataSet.Folders.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                // Folders are stored flat per device: ParentID is the owning device and
                // RecursiveParentID is the enclosing folder, null for folders directly under the
                // device. Only folders with a null RecursiveParentID are started here; deeper
                // folders are reached from their parent folder's copy.
                for (int iCol = 0; iCol < folderRows.Length; iCol++)
                {
                    FoldersRow folderRow = (FoldersRow)folderRows[iCol];
                    if (folderRow.IsRecursiveParentIDNull() == true)
                    {
                        // Passes the source device ID so that the folder copy can select its
                        // nested folders, which share that ParentID. LastNode is the new device,
                        // because the folder is inserted into the device's own children.
                        if (Copy_Folders(folderRow.Name, i_tBaseNode.LastNode, folderRow.ID, i_iSourceID) == false)
                            return false;
                    }
                }

                // Root data items hang directly under the device and are copied with their own
                // StartingAddress. Only an item multiplied directly receives a computed address.
                DataRow[] itemRows = m_compMDB.dataSet.DataItemsRoot.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                for (int iCol = 0; iCol < itemRows.Length; iCol++)
                {
                    DataItemsRootRow itemRow = (DataItemsRootRow)itemRows[iCol];
                    // The parent is again LastNode: the folder copies above went under the new
                    // device, not beside it, so the device is still the last child.
                    if (Copy_DataItemsRoot(itemRow.Name, i_tBaseNode.LastNode, itemRow.ID, itemRow.StartingAddress) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies one folder and places its node among i_tBaseNode's children. The row's ParentID
        /// is set to the nearest device above i_tBaseNode. RecursiveParentID keeps the source's
        /// value, so the copy sits in the same enclosing folder as the source, or directly under
        /// the device when that value is null. i_SourceDeviceParentID is the source folder's
        /// device, which is needed to find its nested folders.
        /// </summary>
        private bool Copy_Folders(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_SourceDeviceParentID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Folders";
            FoldersDataTable dt = m_compMDB.dataSet.Folders;
            DataRow[] rows = m_compMDB.dataSet.Folders.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            FoldersRow dr = dt.NewFoldersRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            // Walks up from i_tBaseNode to the first node with the device image. For a folder
            // directly under a device, that is i_tBaseNode itself.
            dr.ParentID = FindFoldersParentDeviceID(i_tBaseNode);
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddFoldersRow(dr);

            // Defaults to the end of the child list. This position is used when every existing
            // child has the closed-folder image, or when there are no children.
            int cntInsert = i_tBaseNode.Nodes.Count;

            if (m_compMDB.UpdateData_Folders() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.FolderClose;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.FolderOpen;

                // Finds the first child whose image differs from a closed folder and inserts the
                // new folder there. Example: children [folder, folder, item] give index 2, so the
                // new folder follows the existing folders; children [item, folder] give index 0.
                for (int iCol = 0; iCol < i_tBaseNode.Nodes.Count; iCol++)
                {
                    if (tTipNode.ImageIndex != i_tBaseNode.Nodes[iCol].ImageIndex)
                    {
                        cntInsert = iCol;
                        break;
                    }
                }
                
                // The node is inserted rather than appended, so LastNode may not be the new
                // folder. Nodes[cntInsert] is used for its children below.
                i_tBaseNode.Nodes.Insert(cntInsert, tTipNode);

                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_DataMultiply.bSubTree == true)
            {
                // Folders
                // Port, Devices trace through RecursiveParentID
                DataRow[] folderRows = m_compMDB.dataSet.Folders.Select("ParentID = '" + i_SourceDeviceParentID.ToString() + "'");
                
                // Nested folders share the device ID, so all folders of the source device are
                // fetched and then filtered to those whose RecursiveParentID is this source
                // folder.
                for (int iCol = 0; iCol < folderRows.Length; iCol++)
                {
                    FoldersRow folderRow = (FoldersRow)folderRows[iCol];
                    if (folderRow.IsRecursiveParentIDNull() == false)
                    {
                        if (folderRow.RecursiveParentID == i_iSourceID)
                        {
                            // The nested copies receive dr.ParentID, the target device found
                            // above. They are attached to the new folder node, whose Tag they
                            // store as their RecursiveParentID.
                            if (Copy_Folders_Recursive(folderRow.Name, i_tBaseNode.Nodes[cntInsert], folderRow.ID, i_SourceDeviceParentID, dr.ParentID) == false)
                                return false;
                        }
                    }
                }

                // Items inside a folder live in DataItems, keyed by the folder's ID. Root items
                // instead live in DataItemsRoot, keyed by the device.
                DataRow[] itemRows = m_compMDB.dataSet.DataItems.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                for (int iCol = 0; iCol < itemRows.Length; iCol++)
                {
                    DataItemsRow itemRow = (DataItemsRow)itemRows[iCol];
                    // Each item keeps the source item's StartingAddress, so copies made through
                    // the subtree reuse the original addresses.
                    if (Copy_DataItems(itemRow.Name, i_tBaseNode.Nodes[cntInsert], itemRow.ID, itemRow.StartingAddress) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the Tag of the closest node, starting with tNode itself, whose image marks a
        /// device. If no ancestor has that image, the walk reaches a null Parent and the next
        /// access throws NullReferenceException; CopyProcessSingle's catch reports it and closes
        /// the form.
        /// </summary>
        private int FindFoldersParentDeviceID(TreeNode tNode)
        {
            if (tNode.ImageIndex == (int)ImgList_TreeView.Devices)
            {
                return (int)tNode.Tag;
            }

            return FindFoldersParentDeviceID(tNode.Parent);
        }

        /// <summary>
        /// Copies a folder nested inside another folder. Its ParentID is the target device, passed
        /// down unchanged through every level, and its RecursiveParentID is the Tag of i_tBaseNode,
        /// the new enclosing folder. i_SourceDeviceParentID likewise stays the source device, so
        /// each level can select its own nested folders from the same flat list.
        /// </summary>
        private bool Copy_Folders_Recursive(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_SourceDeviceParentID, int i_TargetDeviceParentID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Folders";
            FoldersDataTable dt = m_compMDB.dataSet.Folders;
            DataRow[] rows = m_compMDB.dataSet.Folders.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            FoldersRow dr = dt.NewFoldersRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            dr.ParentID = i_TargetDeviceParentID;
            // Points the copy at its new enclosing folder rather than the source's, so the copied
            // nesting stands apart from the original.
            dr.RecursiveParentID = (int)i_tBaseNode.Tag;
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddFoldersRow(dr);

            if (m_compMDB.UpdateData_Folders() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.FolderClose;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.FolderOpen;
                // Appended, so LastNode below is this folder. The sibling order is not adjusted
                // here as it is in Copy_Folders.
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_DataMultiply.bSubTree == true)
            {
                // Folders
                DataRow[] folderRows = m_compMDB.dataSet.Folders.Select("ParentID = '" + i_SourceDeviceParentID.ToString() + "'");
                
                // Uses the same flat lookup as Copy_Folders: all folders of the source device,
                // filtered by RecursiveParentID. Recursion stops at folders that contain no nested
                // folders.
                for (int iCol = 0; iCol < folderRows.Length; iCol++)
                {
                    FoldersRow folderRow = (FoldersRow)folderRows[iCol];
                    if (folderRow.IsRecursiveParentIDNull() == false)
                    {
                        if (folderRow.RecursiveParentID == i_iSourceID)
                        {
                            // The target device ID is passed through unchanged, so every folder at
                            // every depth records the same new device as its ParentID.
                            if (Copy_Folders_Recursive(folderRow.Name, i_tBaseNode.LastNode, folderRow.ID, i_SourceDeviceParentID, i_TargetDeviceParentID) == false)
                                return false;
                        }
                    }
                }

                // Items of this nested folder are attached to the new folder node, whose Tag
                // becomes their ParentID in Copy_DataItems.
                DataRow[] itemRows = m_compMDB.dataSet.DataItems.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                for (int iCol = 0; iCol < itemRows.Length; iCol++)
                {
                    DataItemsRow itemRow = (DataItemsRow)itemRows[iCol];
                    if (Copy_DataItems(itemRow.Name, i_tBaseNode.LastNode, itemRow.ID, itemRow.StartingAddress) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies one Conversions row and appends its node. It has no child step, and no column
        /// other than ID, Sequence and Name is changed, so everything else, parent link included,
        /// is taken from the source row.
        /// </summary>
        private bool Copy_Conversions(string i_strName, TreeNode i_tBaseNode, int i_iSourceID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Conversions";
            ConversionsDataTable dt = m_compMDB.dataSet.Conversions;
            DataRow[] rows = m_compMDB.dataSet.Conversions.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            ConversionsRow dr = dt.NewConversionsRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddConversionsRow(dr);

            // The node is created only after UpdateData_Conversions reports success; otherwise the
            // error box is shown and the round ends.
            if (m_compMDB.UpdateData_Conversions() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.Conversions;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.Conversions;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies one SimulationSignals row, with no children, and appends its node. Like
        /// Copy_Conversions, it changes only ID, Sequence and Name.
        /// </summary>
        private bool Copy_SimulationSignals(string i_strName, TreeNode i_tBaseNode, int i_iSourceID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "SimulationSignals";
            SimulationSignalsDataTable dt = m_compMDB.dataSet.SimulationSignals;
            DataRow[] rows = m_compMDB.dataSet.SimulationSignals.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            SimulationSignalsRow dr = dt.NewSimulationSignalsRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            // The counters keyed "SimulationSignals" and "$SimulationSignals" are separate from
            // every other table's counters, so IDs are unique only within this table.
            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddSimulationSignalsRow(dr);

            if (m_compMDB.UpdateData_SimulationSignals() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.Simulation;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.Simulation;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies a Template1 root row and, with bSubTree, its top-level Template1 folders and its
        /// root data items. The node is inserted after any siblings that share its image, so the
        /// children are attached through Nodes[cntInsert] rather than LastNode.
        /// </summary>
        private bool Copy_Template1FoldersRoot(string i_strName, TreeNode i_tBaseNode, int i_iSourceID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Template1FoldersRoot";
            Template1FoldersRootDataTable dt = m_compMDB.dataSet.Template1FoldersRoot;
            DataRow[] rows = m_compMDB.dataSet.Template1FoldersRoot.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            Template1FoldersRootRow dr = dt.NewTemplate1FoldersRootRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddTemplate1FoldersRootRow(dr);

            // End of the list unless a sibling with a different image is found below.
            int cntInsert = i_tBaseNode.Nodes.Count;

            if (m_compMDB.UpdateData_Template1FoldersRoot() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.Template1FoldersRoot;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.Template1FoldersRoot;

                // Example: siblings [T1 root, T1 root, T2 root] put the new root at index 2, next
                // to the existing Template1 roots.
                for (int iCol = 0; iCol < i_tBaseNode.Nodes.Count; iCol++)
                {
                    if (tTipNode.ImageIndex != i_tBaseNode.Nodes[iCol].ImageIndex)
                    {
                        cntInsert = iCol;
                        break;
                    }
                }
                
                i_tBaseNode.Nodes.Insert(cntInsert, tTipNode);

                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_DataMultiply.bSubTree == true)
            {
                // Folders
                DataRow[] folderRows = m_compMDB.dataSet.Template1Folders.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                // Template1 folders use the same flat layout as Folders: ParentID is the root, and
                // RecursiveParentID is the enclosing folder, or null at the top level.
                for (int iCol = 0; iCol < folderRows.Length; iCol++)
                {
                    Template1FoldersRow folderRow = (Template1FoldersRow)folderRows[iCol];
                    if (folderRow.IsRecursiveParentIDNull() == true)
                    {
                        // Passes the source root ID, which the folder copy needs to select its
                        // nested folders. The parent node is the newly inserted root.
                        if (Copy_Template1Folders(folderRow.Name, i_tBaseNode.Nodes[cntInsert], folderRow.ID, i_iSourceID) == false)
                            return false;
                    }
                }

                DataRow[] itemRows = m_compMDB.dataSet.Template1DataItemsRoot.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                for (int iCol = 0; iCol < itemRows.Length; iCol++)
                {
                    Template1DataItemsRootRow itemRow = (Template1DataItemsRootRow)itemRows[iCol];
                    // Root items are copied with the source's StartingAddress and attached to the
                    // new root, whose Tag becomes their ParentID.
                    if (Copy_Template1DataItemsRoot(itemRow.Name, i_tBaseNode.Nodes[cntInsert], itemRow.ID, itemRow.StartingAddress) == false)
                        return false;
                }
            }

            return true;
        }
 
        /// <summary>
        /// Copies a Template2 root and, with bSubTree, its top-level folders and root items. Unlike
        /// the Template1 root, its node is appended, so LastNode is the new root. Its items carry
        /// StartingAddressOffset rather than StartingAddress.
        /// </summary>
        private bool Copy_Template2FoldersRoot(string i_strName, TreeNode i_tBaseNode, int i_iSourceID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Template2FoldersRoot";
            Template2FoldersRootDataTable dt = m_compMDB.dataSet.Template2FoldersRoot;
            DataRow[] rows = m_compMDB.dataSet.Template2FoldersRoot.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            Template2FoldersRootRow dr = dt.NewTemplate2FoldersRootRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddTemplate2FoldersRootRow(dr);

            if (m_compMDB.UpdateData_Template2FoldersRoot() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.Template2FoldersRoot;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.Template2FoldersRoot;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_DataMultiply.bSubTree == true)
            {
                // Folders
                DataRow[] folderRows = m_compMDB.dataSet.Template2Folders.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                for (int iCol = 0; iCol < folderRows.Length; iCol++)
                {
                    Template2FoldersRow folderRow = (Template2FoldersRow)folderRows[iCol];
                    if (folderRow.IsRecursiveParentIDNull() == true)
                    {
                        // Top-level Template2 folders, those with a null RecursiveParentID, are
                        // copied under the new root. Passing the source root ID lets each copy
                        // find its nested folders.
                        if (Copy_Template2Folders(folderRow.Name, i_tBaseNode.LastNode, folderRow.ID, i_iSourceID) == false)
                            return false;
                    }
                }

                DataRow[] itemRows = m_compMDB.dataSet.Template2DataItemsRoot.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                for (int iCol = 0; iCol < itemRows.Length; iCol++)
                {
                    Template2DataItemsRootRow itemRow = (Template2DataItemsRootRow)itemRows[iCol];
                    // The source item's StartingAddressOffset is passed on unchanged, so subtree
                    // copies keep their offsets.
                    if (Copy_Template2DataItemsRoot(itemRow.Name, i_tBaseNode.LastNode, itemRow.ID, itemRow.StartingAddressOffset) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Works like Copy_Folders on the Template1 tables. ParentID is set to the nearest
        /// Template1 root above i_tBaseNode, RecursiveParentID is taken from the source, and the
        /// node is placed after existing Template1 folders.
        /// </summary>
        private bool Copy_Template1Folders(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_SourceDeviceParentID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Template1Folders";
            Template1FoldersDataTable dt = m_compMDB.dataSet.Template1Folders;
            DataRow[] rows = m_compMDB.dataSet.Template1Folders.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            Template1FoldersRow dr = dt.NewTemplate1FoldersRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            // For a folder directly under a root, the walk returns i_tBaseNode's own Tag; for a
            // deeper folder it climbs until it reaches the root.
            dr.ParentID = FindFoldersParentTemplate1RootID(i_tBaseNode);
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddTemplate1FoldersRow(dr);

            // Default insert position: after all current children.
            int cntInsert = i_tBaseNode.Nodes.Count;

            if (m_compMDB.UpdateData_Template1Folders() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.Template1FolderClose;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.Template1FolderOpen;

                // Inserts before the first child whose image is not a closed Template1 folder.
                // Example: children [folder, item, item] give index 1.
                for (int iCol = 0; iCol < i_tBaseNode.Nodes.Count; iCol++)
                {
                    if (tTipNode.ImageIndex != i_tBaseNode.Nodes[iCol].ImageIndex)
                    {
                        cntInsert = iCol;
                        break;
                    }
                }
                
                i_tBaseNode.Nodes.Insert(cntInsert, tTipNode);

                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_DataMultiply.bSubTree == true)
            {
                // Folders
                DataRow[] folderRows = m_compMDB.dataSet.Template1Folders.Select("ParentID = '" + i_SourceDeviceParentID.ToString() + "'");
                
                for (int iCol = 0; iCol < folderRows.Length; iCol++)
                {
                    Template1FoldersRow folderRow = (Template1FoldersRow)folderRows[iCol];
                    if (folderRow.IsRecursiveParentIDNull() == false)
                    {
                        if (folderRow.RecursiveParentID == i_iSourceID)
                        {
                            // Nested folders receive the new root ID (dr.ParentID) and hang under
                            // the inserted node, which Nodes[cntInsert] still refers to after the
                            // insert.
                            if (Copy_Template1Folders_Recursive(folderRow.Name, i_tBaseNode.Nodes[cntInsert], folderRow.ID, i_SourceDeviceParentID, dr.ParentID) == false)
                                return false;
                        }
                    }
                }

                DataRow[] itemRows = m_compMDB.dataSet.Template1DataItems.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                for (int iCol = 0; iCol < itemRows.Length; iCol++)
                {
                    Template1DataItemsRow itemRow = (Template1DataItemsRow)itemRows[iCol];
                    // Items inside the source folder are copied into the new folder with their own
                    // StartingAddress values.
                    if (Copy_Template1DataItems(itemRow.Name, i_tBaseNode.Nodes[cntInsert], itemRow.ID, itemRow.StartingAddress) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the Tag of the closest node, tNode included, with the Template1 root image.
        /// Without such an ancestor, the walk reaches a null Parent and throws; CopyProcessSingle's
        /// catch handles the exception.
        /// </summary>
        private int FindFoldersParentTemplate1RootID(TreeNode tNode)
        {
            if (tNode.ImageIndex == (int)ImgList_TreeView.Template1FoldersRoot)
            {
                return (int)tNode.Tag;
            }

            return FindFoldersParentTemplate1RootID(tNode.Parent);
        }

        /// <summary>
        /// Nested Template1 folder copy. ParentID is the target root passed down from the first
        /// folder level, RecursiveParentID is the Tag of the new enclosing folder node, and the
        /// node is appended.
        /// </summary>
        private bool Copy_Template1Folders_Recursive(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_SourceDeviceParentID, int i_TargetDeviceParentID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Template1Folders";
            Template1FoldersDataTable dt = m_compMDB.dataSet.Template1Folders;
            DataRow[] rows = m_compMDB.dataSet.Template1Folders.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            Template1FoldersRow dr = dt.NewTemplate1FoldersRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            dr.ParentID = i_TargetDeviceParentID;
            // The enclosing folder comes from the tree, so the copy points at the new parent
            // folder, not the source's.
            dr.RecursiveParentID = (int)i_tBaseNode.Tag;
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddTemplate1FoldersRow(dr);

            if (m_compMDB.UpdateData_Template1Folders() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.Template1FolderClose;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.Template1FolderOpen;
                // Appended, so LastNode in the recursion below is this folder.
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_DataMultiply.bSubTree == true)
            {
                // Folders
                DataRow[] folderRows = m_compMDB.dataSet.Template1Folders.Select("ParentID = '" + i_SourceDeviceParentID.ToString() + "'");
                
                for (int iCol = 0; iCol < folderRows.Length; iCol++)
                {
                    Template1FoldersRow folderRow = (Template1FoldersRow)folderRows[iCol];
                    if (folderRow.IsRecursiveParentIDNull() == false)
                    {
                        if (folderRow.RecursiveParentID == i_iSourceID)
                        {
                            // Recurses with the same source and target root IDs. Only the
                            // enclosing folder changes from level to level.
                            if (Copy_Template1Folders_Recursive(folderRow.Name, i_tBaseNode.LastNode, folderRow.ID, i_SourceDeviceParentID, i_TargetDeviceParentID) == false)
                                return false;
                        }
                    }
                }

                DataRow[] itemRows = m_compMDB.dataSet.Template1DataItems.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                for (int iCol = 0; iCol < itemRows.Length; iCol++)
                {
                    Template1DataItemsRow itemRow = (Template1DataItemsRow)itemRows[iCol];
                    if (Copy_Template1DataItems(itemRow.Name, i_tBaseNode.LastNode, itemRow.ID, itemRow.StartingAddress) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Works like Copy_Folders on the Template2 tables: ParentID is the nearest Template2 root,
        /// and the node is placed after existing closed Template2 folders. Its items use
        /// StartingAddressOffset.
        /// </summary>
        private bool Copy_Template2Folders(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_SourceDeviceParentID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Template2Folders";
            Template2FoldersDataTable dt = m_compMDB.dataSet.Template2Folders;
            DataRow[] rows = m_compMDB.dataSet.Template2Folders.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            Template2FoldersRow dr = dt.NewTemplate2FoldersRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            // Climbs from i_tBaseNode to the Template2 root. The exception when no root is found
            // is handled by CopyProcessSingle.
            dr.ParentID = FindFoldersParentTemplate2RootID(i_tBaseNode);
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddTemplate2FoldersRow(dr);

            // Default: after all children.
            int cntInsert = i_tBaseNode.Nodes.Count;

            if (m_compMDB.UpdateData_Template2Folders() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.Template2FolderClose;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.Template2FolderOpen;

                // Stops at the first child that is not a closed Template2 folder, keeping folders
                // grouped ahead of items.
                for (int iCol = 0; iCol < i_tBaseNode.Nodes.Count; iCol++)
                {
                    if (tTipNode.ImageIndex != i_tBaseNode.Nodes[iCol].ImageIndex)
                    {
                        cntInsert = iCol;
                        break;
                    }
                }
                
                i_tBaseNode.Nodes.Insert(cntInsert, tTipNode);

                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_DataMultiply.bSubTree == true)
            {
                // Folders
                DataRow[] folderRows = m_compMDB.dataSet.Template2Folders.Select("ParentID = '" + i_SourceDeviceParentID.ToString() + "'");
                
                for (int iCol = 0; iCol < folderRows.Length; iCol++)
                {
                    Template2FoldersRow folderRow = (Template2FoldersRow)folderRows[iCol];
                    if (folderRow.IsRecursiveParentIDNull() == false)
                    {
                        if (folderRow.RecursiveParentID == i_iSourceID)
                        {
                            // Nested copies are attached under Nodes[cntInsert], the folder just
                            // inserted, and inherit its Tag as RecursiveParentID.
                            if (Copy_Template2Folders_Recursive(folderRow.Name, i_tBaseNode.Nodes[cntInsert], folderRow.ID, i_SourceDeviceParentID, dr.ParentID) == false)
                                return false;
                        }
                    }
                }

                DataRow[] itemRows = m_compMDB.dataSet.Template2DataItems.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                for (int iCol = 0; iCol < itemRows.Length; iCol++)
                {
                    Template2DataItemsRow itemRow = (Template2DataItemsRow)itemRows[iCol];
                    // Items keep their StartingAddressOffset and take the new folder's ID as their
                    // ParentID.
                    if (Copy_Template2DataItems(itemRow.Name, i_tBaseNode.Nodes[cntInsert], itemRow.ID, itemRow.StartingAddressOffset) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the Tag of the closest Template2 root at or above tNode; a missing root leads to
        /// a NullReferenceException on the null Parent.
        /// </summary>
        private int FindFoldersParentTemplate2RootID(TreeNode tNode)
        {
            if (tNode.ImageIndex == (int)ImgList_TreeView.Template2FoldersRoot)
            {
                return (int)tNode.Tag;
            }

            return FindFoldersParentTemplate2RootID(tNode.Parent);
        }

        /// <summary>
        /// Nested Template2 folder copy with the same parameter scheme as Copy_Folders_Recursive:
        /// the source root stays fixed for the lookups, and the target root is stored as ParentID
        /// at every depth.
        /// </summary>
        private bool Copy_Template2Folders_Recursive(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_SourceDeviceParentID, int i_TargetDeviceParentID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Template2Folders";
            Template2FoldersDataTable dt = m_compMDB.dataSet.Template2Folders;
            DataRow[] rows = m_compMDB.dataSet.Template2Folders.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            Template2FoldersRow dr = dt.NewTemplate2FoldersRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            dr.ParentID = i_TargetDeviceParentID;
            // Links the copy to the new enclosing folder through that folder node's Tag.
            dr.RecursiveParentID = (int)i_tBaseNode.Tag;
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddTemplate2FoldersRow(dr);

            if (m_compMDB.UpdateData_Template2Folders() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.Template2FolderClose;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.Template2FolderOpen;
                // Appended, so the recursion and the item copies below use LastNode.
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_DataMultiply.bSubTree == true)
            {
                // Folders
                DataRow[] folderRows = m_compMDB.dataSet.Template2Folders.Select("ParentID = '" + i_SourceDeviceParentID.ToString() + "'");
                
                for (int iCol = 0; iCol < folderRows.Length; iCol++)
                {
                    Template2FoldersRow folderRow = (Template2FoldersRow)folderRows[iCol];
                    if (folderRow.IsRecursiveParentIDNull() == false) 
                    {
                        if (folderRow.RecursiveParentID == i_iSourceID)
                        {
                            // Stops when no folder of the source root names this folder as its
                            // RecursiveParentID.
                            if (Copy_Template2Folders_Recursive(folderRow.Name, i_tBaseNode.LastNode, folderRow.ID, i_SourceDeviceParentID, i_TargetDeviceParentID) == false)
                                return false;
                        }
                    }
                }

                DataRow[] itemRows = m_compMDB.dataSet.Template2DataItems.Select("ParentID = '" + i_iSourceID.ToString() + "'");
                
                for (int iCol = 0; iCol < itemRows.Length; iCol++)
                {
                    Template2DataItemsRow itemRow = (Template2DataItemsRow)itemRows[iCol];
                    if (Copy_Template2DataItems(itemRow.Name, i_tBaseNode.LastNode, itemRow.ID, itemRow.StartingAddressOffset) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Leaf copy of a root data item under a device. ParentID is the Tag of i_tBaseNode, and
        /// StartingAddress comes from the caller: currAddr when the item itself is being
        /// multiplied, or the source's own address when it is copied as part of a device.
        /// </summary>
        private bool Copy_DataItemsRoot(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_iStartAddr)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "DataItemsRoot";
            DataItemsRootDataTable dt = m_compMDB.dataSet.DataItemsRoot;
            DataRow[] rows = m_compMDB.dataSet.DataItemsRoot.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            DataItemsRootRow dr = dt.NewDataItemsRootRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            dr.ParentID = (int)i_tBaseNode.Tag;
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;
            // Replaces the copied address. When multiplied directly, each round gets FirstAddr +
            // round * AddrIncrement.
            dr.StartingAddress = i_iStartAddr;

            dr.EndEdit();

            dt.AddDataItemsRootRow(dr);

            if (m_compMDB.UpdateData_DataItemsRoot() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                // Items show one image when unselected and another when selected.
                // CopyProcessSingle recognises an item by the unselected image.
                tTipNode.ImageIndex = (int)ImgList_TreeView.AIOChOff;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.AIOChOn;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Leaf copy of a data item inside a folder. The folder's node Tag becomes ParentID, and
        /// StartingAddress is set from the caller, as in Copy_DataItemsRoot.
        /// </summary>
        private bool Copy_DataItems(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_iStartAddr)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "DataItems";
            DataItemsDataTable dt = m_compMDB.dataSet.DataItems;
            DataRow[] rows = m_compMDB.dataSet.DataItems.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            DataItemsRow dr = dt.NewDataItemsRow();

            dr.BeginEdit();
            
            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            // The parent is the existing folder when an item is multiplied directly, or the new
            // folder when the item is copied as part of a folder.
            dr.ParentID = (int)i_tBaseNode.Tag;
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);

            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;
            dr.StartingAddress = i_iStartAddr;

            dr.EndEdit();

            dt.AddDataItemsRow(dr);

            // Only after the save succeeds does the item node appear. A failure shows the table
            // name and ends the round.
            if (m_compMDB.UpdateData_DataItems() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.AIOChOff;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.AIOChOn;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Leaf copy of a root item under a Template1 root. ParentID comes from the base node's
        /// Tag, and StartingAddress from the caller.
        /// </summary>
        private bool Copy_Template1DataItemsRoot(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_iStartAddr)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Template1DataItemsRoot";
            Template1DataItemsRootDataTable dt = m_compMDB.dataSet.Template1DataItemsRoot;
            DataRow[] rows = m_compMDB.dataSet.Template1DataItemsRoot.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            Template1DataItemsRootRow dr = dt.NewTemplate1DataItemsRootRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            dr.ParentID = (int)i_tBaseNode.Tag;
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;
            // The caller's address wins over the copied one: the computed address for direct
            // multiplies, or the source's own address for subtree copies.
            dr.StartingAddress = i_iStartAddr;

            dr.EndEdit();

            dt.AddTemplate1DataItemsRootRow(dr);

            if (m_compMDB.UpdateData_Template1DataItemsRoot() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.AIOChOff;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.AIOChOn;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Leaf copy of an item inside a Template1 folder, following the same pattern as
        /// Copy_DataItems.
        /// </summary>
        private bool Copy_Template1DataItems(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_iStartAddr)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Template1DataItems";
            Template1DataItemsDataTable dt = m_compMDB.dataSet.Template1DataItems;
            DataRow[] rows = m_compMDB.dataSet.Template1DataItems.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            Template1DataItemsRow dr = dt.NewTemplate1DataItemsRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            // The folder node's Tag is the parent row, whether that folder is an original or a new
            // copy.
            dr.ParentID = (int)i_tBaseNode.Tag;
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;
            dr.StartingAddress = i_iStartAddr;

            dr.EndEdit();

            dt.AddTemplate1DataItemsRow(dr);

            if (m_compMDB.UpdateData_Template1DataItems() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.AIOChOff;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.AIOChOn;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Leaf copy of a root item under a Template2 root. The caller's value is stored in
        /// StartingAddressOffset rather than StartingAddress.
        /// </summary>
        private bool Copy_Template2DataItemsRoot(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_iStartAddr)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Template2DataItemsRoot";
            Template2DataItemsRootDataTable dt = m_compMDB.dataSet.Template2DataItemsRoot;
            DataRow[] rows = m_compMDB.dataSet.Template2DataItemsRoot.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            Template2DataItemsRootRow dr = dt.NewTemplate2DataItemsRootRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            dr.ParentID = (int)i_tBaseNode.Tag;
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;
            // When this item is multiplied directly, currAddr lands here as an offset. Example:
            // FirstAddr 0 and AddrIncrement 4 give offsets 0, 4, 8 for rounds 0, 1, 2.
            dr.StartingAddressOffset = i_iStartAddr;

            dr.EndEdit();

            dt.AddTemplate2DataItemsRootRow(dr);

            if (m_compMDB.UpdateData_Template2DataItemsRoot() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.AIOChOff;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.AIOChOn;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Leaf copy of an item inside a Template2 folder. ParentID is the folder node's Tag, and
        /// the address goes into StartingAddressOffset.
        /// </summary>
        private bool Copy_Template2DataItems(string i_strName, TreeNode i_tBaseNode, int i_iSourceID, int i_iStartAddr)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "Template2DataItems";
            Template2DataItemsDataTable dt = m_compMDB.dataSet.Template2DataItems;
            DataRow[] rows = m_compMDB.dataSet.Template2DataItems.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            Template2DataItemsRow dr = dt.NewTemplate2DataItemsRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            dr.ParentID = (int)i_tBaseNode.Tag;
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;
            dr.StartingAddressOffset = i_iStartAddr;

            dr.EndEdit();

            dt.AddTemplate2DataItemsRow(dr);

            if (m_compMDB.UpdateData_Template2DataItems() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.AIOChOff;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.AIOChOn;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies one DeviceParameters row and appends its node. It has no child step, and only ID,
        /// Sequence and Name differ from the source.
        /// </summary>
        private bool Copy_DeviceParameters(string i_strName, TreeNode i_tBaseNode, int i_iSourceID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "DeviceParameters";
            DeviceParametersDataTable dt = m_compMDB.dataSet.DeviceParameters;
            DataRow[] rows = m_compMDB.dataSet.DeviceParameters.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            DeviceParametersRow dr = dt.NewDeviceParametersRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddDeviceParametersRow(dr);

            if (m_compMDB.UpdateData_DeviceParameters() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.DeviceParameters;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.DeviceParameters;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies one LimitAlarmDefinitions row. Its node is inserted after siblings that share the
        /// limit-alarm image, the same grouping used for folders; it has no children to copy.
        /// </summary>
        private bool Copy_LimitAlarmDefinitions(string i_strName, TreeNode i_tBaseNode, int i_iSourceID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "LimitAlarmDefinitions";
            LimitAlarmDefinitionsDataTable dt = m_compMDB.dataSet.LimitAlarmDefinitions;
            DataRow[] rows = m_compMDB.dataSet.LimitAlarmDefinitions.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            LimitAlarmDefinitionsRow dr = dt.NewLimitAlarmDefinitionsRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddLimitAlarmDefinitionsRow(dr);

            int cntInsert = i_tBaseNode.Nodes.Count;

            if (m_compMDB.UpdateData_LimitAlarmDefinitions() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.AlarmLimit;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.AlarmLimit;

                // Example: siblings [limit, limit, digital] place the new limit alarm at index 2,
                // ahead of the digital alarms.
                for (int iCol = 0; iCol < i_tBaseNode.Nodes.Count; iCol++)
                {
                    if (tTipNode.ImageIndex != i_tBaseNode.Nodes[iCol].ImageIndex)
                    {
                        cntInsert = iCol;
                        break;
                    }
                }
                
                i_tBaseNode.Nodes.Insert(cntInsert, tTipNode);

                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies one DigitalAlarmDefinitions row and appends its node at the end of the parent's
        /// children.
        /// </summary>
        private bool Copy_DigitalAlarmDefinitions(string i_strName, TreeNode i_tBaseNode, int i_iSourceID)
        {
            System.Threading.Thread.Sleep(1);

            m_cntProcessIdx++;
            pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

            string strTableName = "DigitalAlarmDefinitions";
            DigitalAlarmDefinitionsDataTable dt = m_compMDB.dataSet.DigitalAlarmDefinitions;
            DataRow[] rows = m_compMDB.dataSet.DigitalAlarmDefinitions.Select("ID = '" + i_iSourceID.ToString() + "'");
                
            if (rows.Length != 1)
                return false;

            DigitalAlarmDefinitionsRow dr = dt.NewDigitalAlarmDefinitionsRow();

            dr.BeginEdit();

            for (int iCol = 0; iCol < dr.ItemArray.Length; iCol++)
            {
			    dr[iCol] = rows[0][iCol];
            }

            dr.ID = m_compMDB.GetSequenceNum(strTableName);
            m_compMDB.AddSequenceNum(strTableName);

            dr.Sequence = m_compMDB.GetSequenceNum("$" + strTableName);
            m_compMDB.AddSequenceNum("$" + strTableName);
            m_compMDB.UpdateData_IDSequences();

            dr.Name = i_strName;

            dr.EndEdit();

            dt.AddDigitalAlarmDefinitionsRow(dr);

            if (m_compMDB.UpdateData_DigitalAlarmDefinitions() == true)
            {
                treeView.BeginUpdate();
                TreeNode tTipNode = new TreeNode(dr.Name);
                tTipNode.Tag = dr.ID;
                tTipNode.ImageIndex = (int)ImgList_TreeView.AlarmDigital;
                tTipNode.SelectedImageIndex = (int)ImgList_TreeView.AlarmDigital;
                i_tBaseNode.Nodes.Add(tTipNode);
                treeView.EndUpdate();
            }
            else
            {
                string err = "Failed to add new " + strTableName + ".";
                string err_caption = "Error";

                MessageBox.Show(err, err_caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs one round per tick. The timer is turned off first, so no further tick can start a
        /// round while this one, or one of its message boxes, is still open. The designer's 10 ms
        /// Interval only spaces the rounds. Example: with NumItems 3, ticks run rounds 0, 1 and 2,
        /// and the fourth tick calls Finish.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (m_cntAdd < m_DataMultiply.NumItems)
            {
				// The post-increment passes the current round index, then advances it for the next
				// tick.
				CopyProcessSingle(m_cntAdd++);
                timer1.Enabled = Visible;   // a failed copy has closed the form
            }
            else
            {
                Finish();
            }
        }

        /// <summary>
        /// The click is handled between rounds, because rounds run on the UI thread. It stops the
        /// remaining rounds; copies already saved stay in the tables and the tree.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Shared end path for normal completion and Cancel. It stops the timer, fills the bar,
        /// reports and closes.
        /// </summary>
        private void Finish()
        {
            timer1.Enabled = false;
            pgBar.Invoke(new EventHandler(pgBarFinish_ThreadUpdate));

            // The number reported is m_cntProcessIdx, which each Copy_* call raises on entry. It
            // therefore counts copy calls at every level of the subtree, not rounds; a device
            // copied with two items counts as 3.
            string info = m_cntProcessIdx.ToString() + " items have successfully inserted!";
            string strCaption = "Multiply Information";

            MessageBox.Show(info, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Closing raises FormClosed, which disables the timer again.
            Close();
        }

        /// <summary>
        /// Runs round i. It builds the copy's name and address, then dispatches on the selected
        /// node's image to the matching Copy_* method, attaching the copy to the selected node's
        /// parent so it becomes a sibling. A false result or any exception shows an error box,
        /// stops the timer and closes the form.
        /// </summary>
        private void CopyProcessSingle(int i)
        {
            string info, strCaption;
            bool bResult = false;
            string strSrcTitle = "Unknown";
            try
            {
                //Pause for the process bar to show.
                System.Threading.Thread.Sleep(5);

                // Builds a custom numeric format of NumPlace zeros. Example: strBasicText "AI",
                // FirstNum 1, round 4 and NumPlace 3 give format "000" and the name "AI005". Wider
                // numbers are not cut: 1234 prints in full. NumPlace 0 gives an empty format,
                // which prints the number plainly.
                string strNumFormat = "";
                int cntNum = m_DataMultiply.FirstNum + i;

                for (int idx = 0; idx < m_DataMultiply.NumPlace; idx++)
					strNumFormat += "0";

				strSrcTitle = m_DataMultiply.strBasicText + cntNum.ToString(strNumFormat);
				
                // Example: FirstAddr 100, AddrIncrement 2 and round 3 give 106. It is used only
                // when the selected node is a data item.
                int currAddr = m_DataMultiply.FirstAddr + i * m_DataMultiply.AddrIncrement;
                
                // Each branch tests the node's image, which stands for its record type, and passes
                // the node's Tag as the source row ID.
                if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.Devices)
                {
                    bResult = Copy_Devices(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.Ports)
                {
                    bResult = Copy_Ports(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.Conversions)
                {
                    bResult = Copy_Conversions(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.Simulation)
                {
                    bResult = Copy_SimulationSignals(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.FolderClose)
                {
                    // Folder copies also need the source folder's device, read from its row. If
                    // FindByID finds no row, it returns null, and the ParentID access throws into
                    // the catch below.
                    FoldersRow folderRow = m_compMDB.dataSet.Folders.FindByID((int)treeView.SelectedNode.Tag);
                    // The parent node passed here is the selected folder's parent, a device or
                    // another folder. Copy_Folders then climbs from it to the device.
                    bResult = Copy_Folders(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, folderRow.ParentID);
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.Template1FoldersRoot)
                {
                    bResult = Copy_Template1FoldersRoot(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.Template2FoldersRoot)
                {
                    bResult = Copy_Template2FoldersRoot(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.Template1FolderClose)
                {
                    Template1FoldersRow folderRow = m_compMDB.dataSet.Template1Folders.FindByID((int)treeView.SelectedNode.Tag);
                    // Same pattern for Template1: the source folder's ParentID, its root, lets the
                    // copy find the folder's nested folders.
                    bResult = Copy_Template1Folders(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, folderRow.ParentID);
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.Template2FolderClose)
                {
                    Template2FoldersRow folderRow = m_compMDB.dataSet.Template2Folders.FindByID((int)treeView.SelectedNode.Tag);
                    bResult = Copy_Template2Folders(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, folderRow.ParentID);
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.AIOChOff)
                {
                    // Items in every table share one image, so the parent's image decides which
                    // item table and which copy method apply. A parent matching none of these
                    // leaves bResult false.
                    if (treeView.SelectedNode.Parent.ImageIndex == (int)ImgList_TreeView.Devices)
                    {
                        bResult = Copy_DataItemsRoot(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, currAddr);
                    }
                    else if (treeView.SelectedNode.Parent.ImageIndex == (int)ImgList_TreeView.FolderClose)
                    {
                        bResult = Copy_DataItems(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, currAddr);
                    }
                    else if (treeView.SelectedNode.Parent.ImageIndex == (int)ImgList_TreeView.Template1FoldersRoot)
                    {
                        bResult = Copy_Template1DataItemsRoot(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, currAddr);
                    }
                    else if (treeView.SelectedNode.Parent.ImageIndex == (int)ImgList_TreeView.Template1FolderClose)
                    {
                        bResult = Copy_Template1DataItems(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, currAddr);
                    }
                    else if (treeView.SelectedNode.Parent.ImageIndex == (int)ImgList_TreeView.Template2FoldersRoot)
                    {
                        bResult = Copy_Template2DataItemsRoot(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, currAddr);
                    }
                    else if (treeView.SelectedNode.Parent.ImageIndex == (int)ImgList_TreeView.Template2FolderClose)
                    {
                        bResult = Copy_Template2DataItems(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, currAddr);
                    }
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.DeviceParameters)
                {
                    bResult = Copy_DeviceParameters(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.AlarmLimit)
                {
                    bResult = Copy_LimitAlarmDefinitions(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);
                }
                else if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.AlarmDigital)
                {
                    bResult = Copy_DigitalAlarmDefinitions(strSrcTitle, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);
                }

                // Also reached when no branch matched the selected node's image, since bResult
                // starts as false.
                if (bResult == false)
                {
                    timer1.Enabled = false;

                    info = "Failed to multiply the items.";
                    strCaption = "Error";
                    MessageBox.Show(info, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The form is no longer visible after this, so timer1_Tick leaves the timer
                    // off.
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a null Parent during a folder parent lookup or a failed
                // unboxing of a Tag, ends the whole run here. Rows saved earlier in the round
                // remain.
                timer1.Enabled = false;

                info = ex.Message;
                strCaption = "Error";
                MessageBox.Show(info, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                Close();
            }
        }
    }
}
