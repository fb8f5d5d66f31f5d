/*
 * Shows the OPC configuration held in CompMDB's DataSetOPC as a tree, builds an editing form for
 * whichever node is selected, and lists that node's children below the form. RefreshTreeView
 * rebuilds every node from the data set. Each node's ImageIndex doubles as its kind, which
 * CreateForm, SelectedNodeOf and NewNode switch on, and its Tag holds the row ID. The Edit menu
 * adds placeholder New nodes, whose selection opens a blank form. It also opens the delete,
 * multiply and device-wizard dialogs, which receive the same CompMDB and tree by ref.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Advantech.CompOPC;
using AdamOPC.FormWizard;

namespace AdamOPC
{
    // The main window: the configuration as a tree, the selected node's form, the list of its children.
    public class FormMain : Form
    {
        /// <summary>
        /// Source for every tree rebuild, and passed by ref to each child form and dialog.
        /// </summary>
        private CompMDB m_compMDB;
        /// <summary>
        /// Kept for the window's lifetime and passed by ref to both multiply dialogs, so one
        /// Multiply command sees what the previous one left in it.
        /// </summary>
        private DataMultiply m_DataMultiply = new DataMultiply();
        /// <summary>
        /// The form embedded in the upper right panel for the selected node, or null when that node
        /// has none.
        /// </summary>
        private Form m_ActiveForm;

        private TreeView treeView;
        private ListView listView;
        private ToolStripStatusLabel StatusLabelInfo;
        private SplitContainer splitMain;
        private SplitContainer splitRight;
        private ImageList imageList;
        private MenuStrip menuStrip;
        private StatusStrip statusStrip;

        /// <summary>
        /// The tree is built at once, so i_compMDB and its dataSet must already be loaded.
        /// </summary>
        public FormMain(CompMDB i_compMDB)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            RefreshTreeView();
        }

        /// <summary>
        /// Adds one blank 16x16 image for each ImgList_TreeView value from 0 to NewAlarmDigital, so
        /// image indexes up to NewAlarmDigital are valid for both the tree and the list.
        /// </summary>
        private void InitializeComponent()
        {
            imageList = new ImageList();
            for (int i = 0; i <= (int)ImgList_TreeView.NewAlarmDigital; i++)
                imageList.Images.Add(new Bitmap(16, 16));

            treeView = new TreeView();
            treeView.Name = "treeView";
            treeView.Dock = DockStyle.Fill;
            treeView.HideSelection = false;
            treeView.ImageList = imageList;
            treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);

            listView = new ListView();
            listView.Name = "listView";
            listView.Dock = DockStyle.Fill;
            listView.View = View.List;
            listView.SmallImageList = imageList;

            splitRight = new SplitContainer();
            splitRight.Dock = DockStyle.Fill;
            splitRight.Orientation = Orientation.Horizontal;
            splitRight.Panel2.Controls.Add(listView);

            splitMain = new SplitContainer();
            splitMain.Dock = DockStyle.Fill;
            splitMain.Panel1.Controls.Add(treeView);
            splitMain.Panel2.Controls.Add(splitRight);

            menuStrip = new MenuStrip();
            ToolStripMenuItem menuEdit = new ToolStripMenuItem("Edit");
            menuEdit.DropDownItems.Add("New Port", null, delegate { NewNode(treeView.Nodes[(int)Idx_TreeView.AddrSpace], ImgList_TreeView.NewPort, "NewPort"); });
            menuEdit.DropDownItems.Add("New Device", null, delegate { NewNode(SelectedNodeOf(ImgList_TreeView.Ports), ImgList_TreeView.NewDevice, "NewDevice"); });
            menuEdit.DropDownItems.Add("New Folder", null, delegate { NewNode(SelectedNodeOf(ImgList_TreeView.Devices, ImgList_TreeView.FolderClose), ImgList_TreeView.NewFolder, "NewFolder"); });
            menuEdit.DropDownItems.Add("New Conversion", null, delegate { NewNode(treeView.Nodes[(int)Idx_TreeView.Conversions], ImgList_TreeView.NewConversion, "NewConversion"); });
            menuEdit.DropDownItems.Add("New Device Parameters", null, delegate { NewNode(treeView.Nodes[(int)Idx_TreeView.DeviceParameters], ImgList_TreeView.NewDeviceParameters, "NewDeviceParameters"); });
            menuEdit.DropDownItems.Add("New Simulation Signal", null, delegate { NewNode(treeView.Nodes[(int)Idx_TreeView.SimulationSignals], ImgList_TreeView.NewSimulationSignal, "NewSignal"); });
            menuEdit.DropDownItems.Add("New Digital Alarm", null, delegate { NewNode(treeView.Nodes[(int)Idx_TreeView.AlarmDefinitions], ImgList_TreeView.NewAlarmDigital, "NewDigitalAlarmDefinition"); });
            menuEdit.DropDownItems.Add("New Simple Template", null, delegate { NewNode(treeView.Nodes[(int)Idx_TreeView.Templates], ImgList_TreeView.NewTemplate1Root, "NewSimpleTemplate"); });
            menuEdit.DropDownItems.Add("New Parameterized Template", null, delegate { NewNode(treeView.Nodes[(int)Idx_TreeView.Templates], ImgList_TreeView.NewTemplate2Root, "NewParameterizedTemplate"); });
            menuEdit.DropDownItems.Add(new ToolStripSeparator());
            menuEdit.DropDownItems.Add("Delete", null, new EventHandler(menuDelete_Click));
            menuEdit.DropDownItems.Add("Multiply...", null, new EventHandler(menuMultiply_Click));
            menuEdit.DropDownItems.Add("Device Wizard...", null, new EventHandler(menuWizard_Click));
            menuStrip.Items.Add(menuEdit);

            statusStrip = new StatusStrip();
            StatusLabelInfo = new ToolStripStatusLabel("Ready");
            statusStrip.Items.Add(StatusLabelInfo);

            ClientSize = new Size(900, 700);
            Controls.Add(splitMain);
            Controls.Add(menuStrip);
            Controls.Add(statusStrip);
            MainMenuStrip = menuStrip;
            Text = "ADAM Modbus RTU OPC Configurator";
            splitMain.SplitterDistance = 280;
            splitRight.SplitterDistance = 500;
            AutoScaleDimensions = new SizeF(6F, 12F);   // as the forms it shows, so it grows with them at a larger font
            AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Rebuilds the whole tree between BeginUpdate and EndUpdate, which drops the selection and
        /// any unsaved New nodes. The six roots are added in a fixed order, and the menu looks them
        /// up by Idx_TreeView index.
        /// </summary>
        private void RefreshTreeView()
        {
            DataSetOPC ds = m_compMDB.dataSet;
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            TreeNode addrSpace = AddRoot("Address Space", ImgList_TreeView.AddrSpaceRoot);
            TreeNode conversions = AddRoot("Conversions", ImgList_TreeView.ConversionsRoot);
            TreeNode deviceParameters = AddRoot("Device Parameters", ImgList_TreeView.DeviceParametersRoot);
            TreeNode simulations = AddRoot("Simulation Signals", ImgList_TreeView.SimulationRoot);
            TreeNode alarms = AddRoot("Alarm Definitions", ImgList_TreeView.AlarmRoot);
            TreeNode templates = AddRoot("Templates", ImgList_TreeView.TemplatesRoot);

            // Each port gets its devices by ParentID. AddHolders then gives each device its
            // folders from Folders with their items from DataItems, and its root-level items from
            // DataItemsRoot.
            foreach (DataRow port in ds.Ports.Select())
                AddHolders(AddNode(addrSpace, port, ImgList_TreeView.Ports, ImgList_TreeView.Ports), ds.Devices.Select("ParentID = " + port["ID"]),
                    ImgList_TreeView.Devices, ds.Folders, ImgList_TreeView.FolderClose, ds.DataItems, ds.DataItemsRoot);
            foreach (DataRow row in ds.Conversions.Select())
                AddNode(conversions, row, ImgList_TreeView.Conversions, ImgList_TreeView.Conversions);
            foreach (DataRow row in ds.DeviceParameters.Select())
                AddNode(deviceParameters, row, ImgList_TreeView.DeviceParameters, ImgList_TreeView.DeviceParameters);
            foreach (DataRow row in ds.SimulationSignals.Select())
                AddNode(simulations, row, ImgList_TreeView.Simulation, ImgList_TreeView.Simulation);
            // Limit and digital alarm definitions share one root, with the limit ones first.
            foreach (DataRow row in ds.LimitAlarmDefinitions.Select())
                AddNode(alarms, row, ImgList_TreeView.AlarmLimit, ImgList_TreeView.AlarmLimit);
            foreach (DataRow row in ds.DigitalAlarmDefinitions.Select())
                AddNode(alarms, row, ImgList_TreeView.AlarmDigital, ImgList_TreeView.AlarmDigital);
            // Simple templates and then parameterized ones go under the same Templates root, each
            // kind with its own folder and item tables.
            AddHolders(templates, ds.Template1FoldersRoot.Select(), ImgList_TreeView.Template1FoldersRoot,
                ds.Template1Folders, ImgList_TreeView.Template1FolderClose, ds.Template1DataItems, ds.Template1DataItemsRoot);
            AddHolders(templates, ds.Template2FoldersRoot.Select(), ImgList_TreeView.Template2FoldersRoot,
                ds.Template2Folders, ImgList_TreeView.Template2FolderClose, ds.Template2DataItems, ds.Template2DataItemsRoot);
            treeView.EndUpdate();
        }

        /// <summary>
        /// Root nodes carry Tag 1 rather than a row ID. Their images fall to CreateForm's default,
        /// so selecting a root opens no form.
        /// </summary>
        private TreeNode AddRoot(string text, ImgList_TreeView img)
        {
            TreeNode node = new TreeNode(text, (int)img, (int)img);
            node.Tag = 1;
            treeView.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// The row's ID becomes the Tag, which CreateForm hands to the edit forms and
        /// RefreshListView copies onto the list items.
        /// </summary>
        private TreeNode AddNode(TreeNode parent, DataRow row, ImgList_TreeView img, ImgList_TreeView selectedImg)
        {
            TreeNode node = new TreeNode((string)row["Name"], (int)img, (int)selectedImg);
            node.Tag = row["ID"];
            parent.Nodes.Add(node);
            return node;
        }

        // Devices and template roots: their folders first, then their own items.
        private void AddHolders(TreeNode parent, DataRow[] rows, ImgList_TreeView img, DataTable folders, ImgList_TreeView folderImg, DataTable items, DataTable rootItems)
        {
            foreach (DataRow row in rows)
            {
                TreeNode node = AddNode(parent, row, img, img);
                // Only top-level folders are taken here (RecursiveParentID IS NULL); AddFolders
                // descends from them.
                AddFolders(node, folders, items, "ParentID = " + row["ID"] + " AND RecursiveParentID IS NULL", folderImg);
                AddItems(node, rootItems, "ParentID = " + row["ID"]);
            }
        }

        // Folders nest through RecursiveParentID; a folder's own items follow its subfolders.
        private void AddFolders(TreeNode parent, DataTable folders, DataTable items, string filter, ImgList_TreeView img)
        {
            foreach (DataRow folder in folders.Select(filter))
            {
                // A folder's selected image is the one right after img in the image list.
                TreeNode node = AddNode(parent, folder, img, img + 1);
                // The recursion stops at folders that no row names as its RecursiveParentID.
                AddFolders(node, folders, items, "RecursiveParentID = " + folder["ID"], img);
                AddItems(node, items, "ParentID = " + folder["ID"]);
            }
        }

        /// <summary>
        /// Every data item shows as AIOChOff, and as AIOChOn while it is selected.
        /// </summary>
        private void AddItems(TreeNode parent, DataTable items, string filter)
        {
            foreach (DataRow item in items.Select(filter))
                AddNode(parent, item, ImgList_TreeView.AIOChOff, ImgList_TreeView.AIOChOn);
        }

        /// <summary>
        /// Returns the selected node only if its image is one of the given kinds. Otherwise it
        /// returns null, which makes NewNode or the menu handler do nothing.
        /// </summary>
        private TreeNode SelectedNodeOf(params ImgList_TreeView[] imgs)
        {
            if (treeView.SelectedNode != null && Array.IndexOf(imgs, (ImgList_TreeView)treeView.SelectedNode.ImageIndex) >= 0)
                return treeView.SelectedNode;
            return null;
        }

        // Adds the New node under the parent (folders before items) and selects it, which opens its form.
        private void NewNode(TreeNode parent, ImgList_TreeView img, string text)
        {
            // Null when the menu command's required selection is missing.
            if (parent == null)
                return;
            int i = 0;
            // For a folder, skips the run of FolderClose nodes at the start, so the new folder
            // lands after them. For example, children [folder, folder, item] give i = 2. Every
            // other kind is appended at the end.
            while (img == ImgList_TreeView.NewFolder && i < parent.Nodes.Count && parent.Nodes[i].ImageIndex == (int)ImgList_TreeView.FolderClose)
                i++;
            TreeNode node = new TreeNode(text, (int)img, (int)img);
            parent.Nodes.Insert(img == ImgList_TreeView.NewFolder ? i : parent.Nodes.Count, node);
            parent.Expand();
            // Selecting the node raises AfterSelect, which calls CreateForm; the New image picks
            // the constructor that takes no ID.
            treeView.SelectedNode = node;
        }

        /// <summary>
        /// Maps a node's image to its edit form. Existing rows get their ID from the Tag, or -1 if
        /// the Tag is not an int. New kinds get the constructor for a new row, and every other kind
        /// gets null.
        /// </summary>
        private Form CreateForm(TreeNode node)
        {
            int id = node.Tag is int ? (int)node.Tag : -1;
            switch ((ImgList_TreeView)node.ImageIndex)
            {
                case ImgList_TreeView.Ports: return new FormPorts(ref m_compMDB, ref treeView, ref StatusLabelInfo, id);
                case ImgList_TreeView.NewPort: return new FormPorts(ref m_compMDB, ref treeView, ref StatusLabelInfo);
                case ImgList_TreeView.Devices: return new FormDevices(ref m_compMDB, ref treeView, ref StatusLabelInfo, id);
                case ImgList_TreeView.NewDevice: return new FormDevices(ref m_compMDB, ref treeView, ref StatusLabelInfo);
                case ImgList_TreeView.FolderClose: return new FormFolders(ref m_compMDB, ref treeView, ref StatusLabelInfo, id);
                case ImgList_TreeView.NewFolder: return new FormFolders(ref m_compMDB, ref treeView, ref StatusLabelInfo);
                case ImgList_TreeView.Conversions: return new FormConversions(ref m_compMDB, ref treeView, ref StatusLabelInfo, id);
                case ImgList_TreeView.NewConversion: return new FormConversions(ref m_compMDB, ref treeView, ref StatusLabelInfo);
                case ImgList_TreeView.Simulation: return new FormSimulations(ref m_compMDB, ref treeView, ref StatusLabelInfo, id);
                case ImgList_TreeView.NewSimulationSignal: return new FormSimulations(ref m_compMDB, ref treeView, ref StatusLabelInfo);
                case ImgList_TreeView.DeviceParameters: return new FormDeviceParameters(ref m_compMDB, ref treeView, ref StatusLabelInfo, id);
                case ImgList_TreeView.NewDeviceParameters: return new FormDeviceParameters(ref m_compMDB, ref treeView, ref StatusLabelInfo);
                case ImgList_TreeView.AlarmDigital: return new FormAlarmDigital(ref m_compMDB, ref treeView, ref StatusLabelInfo, id);
                case ImgList_TreeView.NewAlarmDigital: return new FormAlarmDigital(ref m_compMDB, ref treeView, ref StatusLabelInfo);
                case ImgList_TreeView.Template1FoldersRoot:
                case ImgList_TreeView.Template2FoldersRoot: return new FormTemplateFoldersRoot(ref m_compMDB, ref treeView, ref StatusLabelInfo, id);
                case ImgList_TreeView.NewTemplate1Root:
                case ImgList_TreeView.NewTemplate2Root: return new FormTemplateFoldersRoot(ref m_compMDB, ref treeView, ref StatusLabelInfo);
                default: return null;
            }
        }

        // Shows the selected node's form in the right panel, closing the previous one first.
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // m_ActiveForm is cleared before Close, so if this handler runs again while the form
            // is closing, it finds no form and does not close it twice.
            if (m_ActiveForm != null)
            {
                Form frm = m_ActiveForm;
                m_ActiveForm = null;
                frm.Close();
            }
            // If the selection moved away from e.Node while the old form closed, no form is opened
            // for it. The list still follows whatever node is selected now.
            if (treeView.SelectedNode == e.Node)
            {
                m_ActiveForm = CreateForm(e.Node);
                if (m_ActiveForm != null)
                {
                    // A form must stop being top-level before it can be parented to a panel;
                    // WinForms throws otherwise.
                    m_ActiveForm.TopLevel = false;
                    m_ActiveForm.Parent = splitRight.Panel1;
                    m_ActiveForm.Dock = DockStyle.Fill;
                    m_ActiveForm.Show();
                }
            }
            RefreshListView();
        }

        /// <summary>
        /// Lists only the selected node's direct children. Each item keeps the node's Tag (the row
        /// ID) for FormDeleting, which receives this list.
        /// </summary>
        private void RefreshListView()
        {
            listView.Items.Clear();
            if (treeView.SelectedNode == null)
                return;
            foreach (TreeNode node in treeView.SelectedNode.Nodes)
                listView.Items.Add(node.Text, node.ImageIndex).Tag = node.Tag;
        }

        private void menuDelete_Click(object sender, EventArgs e)
        {
            // Deleting works on the list's selection, not on the tree node.
            if (listView.SelectedItems.Count == 0)
                return;
            new FormDeleting(ref m_compMDB, ref treeView, ref StatusLabelInfo, ref listView).ShowDialog(this);
            RefreshListView();
        }

        private void menuMultiply_Click(object sender, EventArgs e)
        {
            // Multiply applies only to existing rows of these kinds; roots and New nodes are
            // refused.
            if (SelectedNodeOf(ImgList_TreeView.Ports, ImgList_TreeView.Devices, ImgList_TreeView.FolderClose, ImgList_TreeView.AIOChOff,
                ImgList_TreeView.Conversions, ImgList_TreeView.Simulation, ImgList_TreeView.Template1FoldersRoot, ImgList_TreeView.Template2FoldersRoot,
                ImgList_TreeView.Template1FolderClose, ImgList_TreeView.Template2FolderClose, ImgList_TreeView.DeviceParameters,
                ImgList_TreeView.AlarmLimit, ImgList_TreeView.AlarmDigital) == null)
                return;
            // FormMultipling runs only when the settings dialog returns OK, and it is given the
            // same m_DataMultiply.
            FormMultiplyItems formMultiplyItems = new FormMultiplyItems(ref m_compMDB, ref treeView, ref StatusLabelInfo, ref m_DataMultiply, true);
            if (formMultiplyItems.ShowDialog(this) == DialogResult.OK)
                new FormMultipling(ref m_compMDB, ref treeView, ref StatusLabelInfo, ref m_DataMultiply).ShowDialog(this);
            RefreshListView();
        }

        private void menuWizard_Click(object sender, EventArgs e)
        {
            // The wizard takes the selected tree node as the port that its device goes under.
            if (SelectedNodeOf(ImgList_TreeView.Ports) == null)
                return;
            new FormDeviceWizard(ref m_compMDB, ref treeView).ShowDialog(this);
            RefreshListView();
        }
    }
}
