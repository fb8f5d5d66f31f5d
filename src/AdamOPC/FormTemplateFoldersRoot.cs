/*
 * Edits the name and description of one root template folder, stored either in the
 * Template1FoldersRoot or the Template2FoldersRoot table of the dataset held by CompMDB; the table
 * is chosen by the image index of the tree node selected when the form is built. The constructor
 * taking an ID edits an existing row, which Load reads in through RefreshConfiguration. The
 * constructor without an ID stands for a placeholder node: Load fills default text, and Apply
 * inserts a row through NewOne, which draws its ID and Sequence from the IDSequences table. Apply,
 * Reset and the Enter key route to insert, update or reload according to m_IsNew. On close,
 * changes to an existing row may be saved after a prompt, while a placeholder that was never saved
 * is removed from the tree.
 */
using System;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    public partial class FormTemplateFoldersRoot : Form
    {
        /// <summary>
        /// Database ID of the row being edited; -1 for a new folder until NewOne inserts the row
        /// and stores the assigned ID here.
        /// </summary>
        private int m_ID;
        /// <summary>
        /// Caller's tree; its SelectedNode picks the table, supplies the parent path for error
        /// messages and is renamed after an update.
        /// </summary>
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;

        /// <summary>
        /// Gives access to the dataset and to the UpdateData_* methods that write tables back;
        /// every read and write on this form goes through it.
        /// </summary>
        private CompMDB m_compMDB;

        /// <summary>
        /// True while the code itself fills the text boxes, so the TextChanged events this causes
        /// don't enable the buttons or mark the form as modified.
        /// </summary>
        private bool m_bRefreshConfiguration;
        /// <summary>
        /// True selects the Template1FoldersRoot table and pictureBox1; false selects
        /// Template2FoldersRoot and pictureBox2.
        /// </summary>
        private bool m_bIsTemplate1Folders;
        /// <summary>
        /// True while the tree node is only a placeholder with no database row; NewOne clears it
        /// after a successful insert.
        /// </summary>
        private bool m_IsNew;
        /// <summary>
        /// Node selected at construction; for a new folder this is the placeholder that NewOne
        /// turns into a real entry or that Reset or closing removes.
        /// </summary>
        private TreeNode m_inTreeNode;
        /// <summary>
        /// Set once the user edits a box; cleared by each reload or default fill, and read by
        /// ConfirmApply on close.
        /// </summary>
        private bool m_bIsModified;

        /// <summary>
        /// Opens an existing row with ID i_ID. The tree must already have a selected node, since
        /// its ImageIndex is read below; the ref arguments are only stored.
        /// </summary>
        public FormTemplateFoldersRoot(
            ref CompMDB i_compMDB,
            ref TreeView i_treeView,
            ref ToolStripStatusLabel i_StatusLabelInfo,
            int i_ID)
        {
            // Must run first, because the picture boxes whose visibility is set below are created
            // in it.
            InitializeComponent();

            this.m_compMDB = i_compMDB;
            this.treeView = i_treeView;
            this.StatusLabelInfo = i_StatusLabelInfo;
            this.m_ID = i_ID;
            this.m_inTreeNode = this.treeView.SelectedNode;
            this.m_IsNew = false;
            this.m_bIsModified = false;

            // Only the exact Template1FoldersRoot image selects table 1; every other image falls
            // to table 2.
            if (this.treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.Template1FoldersRoot)
            {
                this.m_bIsTemplate1Folders = true;
                this.pictureBox1.Visible = true;
                this.pictureBox2.Visible = false;
            }
            else
            {
                this.m_bIsTemplate1Folders = false;
                this.pictureBox1.Visible = false;
                this.pictureBox2.Visible = true;
            }
        }//FormTemplateFoldersRoot(ref CompMDB i_compMDB)

        /// <summary>
        /// Opens a new folder for the placeholder node that is currently selected; m_ID stays -1
        /// and m_IsNew is true until NewOne succeeds.
        /// </summary>
        public FormTemplateFoldersRoot(
            ref CompMDB i_compMDB,
            ref TreeView i_treeView,
            ref ToolStripStatusLabel i_StatusLabelInfo)
        {
            InitializeComponent();

            this.m_compMDB = i_compMDB;
            this.treeView = i_treeView;
            this.StatusLabelInfo = i_StatusLabelInfo;
            this.m_ID = -1;
            this.m_inTreeNode = this.treeView.SelectedNode;
            this.m_IsNew = true;
            this.m_bIsModified = false;

            // Here the placeholder images are compared: NewTemplate1Root selects table 1, any
            // other image selects table 2.
            if (this.treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.NewTemplate1Root)
            {
                this.m_bIsTemplate1Folders = true;
                this.pictureBox1.Visible = true;
                this.pictureBox2.Visible = false;
            }
            else
            {
                this.m_bIsTemplate1Folders = false;
                this.pictureBox1.Visible = false;
                this.pictureBox2.Visible = true;
            }
        }//FormTemplateFoldersRoot(ref CompMDB i_compMDB)

        /// <summary>
        /// Any exception from loading is shown in a message box and the form stays open with
        /// whatever text the boxes already had.
        /// </summary>
        private void FormTemplateFoldersRoot_Load(object sender, EventArgs e)
        {
            try
            {
                if (this.m_IsNew)
                    this.InitialConfiguration();
                else
                    this.RefreshConfiguration();
            }
            catch (Exception exp)
            {
                string error_message = exp.Message;
                string error_caption = "Exception";
                MessageBox.Show(error_message, error_caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }//private void FormTemplateFoldersRoot_Load(object sender, EventArgs e)

        /// <summary>
        /// Reloads the text boxes from the row with ID m_ID in the chosen table, turning a null
        /// Description into an empty box, then disables Apply and Reset. Any edits in the boxes are
        /// overwritten without a prompt.
        /// </summary>
        private void RefreshConfiguration()
        {
            this.m_bIsModified = false;
            // The guard is set before the text assignments below, whose TextChanged events would
            // otherwise call IsModifiedState(true).
            this.m_bRefreshConfiguration = true;

            System.Data.DataRow[] drExisting;

            // The filter compares the ID column with a quoted text; for example m_ID 7 gives the
            // filter ID = '7'.
            if (this.m_bIsTemplate1Folders)
                drExisting = this.m_compMDB.dataSet.Template1FoldersRoot.Select(
                    "ID = '" + this.m_ID.ToString() + "'");
            else
                drExisting = this.m_compMDB.dataSet.Template2FoldersRoot.Select(
                    "ID = '" + this.m_ID.ToString() + "'");

            // No match or more than one match both fall to the else branch.
            if (drExisting.Length == 1)
            {
                if (this.m_bIsTemplate1Folders)
                {//Template1FoldersRoot
                    DataSetOPC.Template1FoldersRootRow r = (DataSetOPC.Template1FoldersRootRow)drExisting[0];

                    this.txtName.Text = r.Name;
                    if (!r.IsDescriptionNull())
                        this.txtDescription.Text = r.Description;
                    else
                        this.txtDescription.Text = "";
                }
                else
                {//Template2FoldersRoot
                    DataSetOPC.Template2FoldersRootRow r = (DataSetOPC.Template2FoldersRootRow)drExisting[0];

                    this.txtName.Text = r.Name;
                    if (!r.IsDescriptionNull())
                        this.txtDescription.Text = r.Description;
                    else
                        this.txtDescription.Text = "";
                }
            }//if (drExisting.Length == 1)
            else
            {
                // The boxes are not cleared on this path, so they keep whatever they showed
                // before.
                this.StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            }

            // The guard must be cleared before IsModifiedState, which does nothing while it is
            // set; this order lets the call disable both buttons.
            this.m_bRefreshConfiguration = false;
            this.IsModifiedState(false);
        }//private void RefreshConfiguration()

        /// <summary>
        /// Lets the caller reuse an open form for another existing node: it stores the new ID,
        /// picks the table again from the currently selected node's image and reloads, discarding
        /// unsaved edits. m_IsNew and m_inTreeNode are left unchanged.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            this.m_ID = i_ID;

            if (this.treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.Template1FoldersRoot)
            {
                this.m_bIsTemplate1Folders = true;
                this.pictureBox1.Visible = true;
                this.pictureBox2.Visible = false;
            }
            else
            {
                this.m_bIsTemplate1Folders = false;
                this.pictureBox1.Visible = false;
                this.pictureBox2.Visible = true;
            }

            this.RefreshConfiguration();
        }//public void SetCurrencyManagerPos(int i_ID)

        /// <summary>
        /// Enables or disables Apply and Reset together, except during a reload. Passing false
        /// leaves m_bIsModified as it is; only RefreshConfiguration and InitialConfiguration reset
        /// that flag.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (!this.m_bRefreshConfiguration)
            {
                this.btnApply.Enabled = i_bModified;
                this.btnReset.Enabled = i_bModified;

                if (i_bModified)
                    this.m_bIsModified = true;
            }//if (!this.m_bRefreshConfiguration)
        }//private void IsModifiedState(bool i_bModified)

        /// <summary>
        /// Updates the existing row. It checks that the name isn't empty and that no other row with
        /// the same ParentID uses it, writes Name and Description, and saves the table. On success
        /// it advances the $ sequence counter, saves IDSequences, renames the selected tree node
        /// and reloads. Every failure shows a message and returns false.
        /// </summary>
        private bool ApplyDataSet()
        {
            System.Data.DataRow[] drExisting;

            try
            {
                if (!this.CheckInputName())
                    return false;

                if (this.m_bIsTemplate1Folders)
                    drExisting = this.m_compMDB.dataSet.Template1FoldersRoot.Select(
                        "ID = '" + this.m_ID.ToString() + "'");
                else
                    drExisting = this.m_compMDB.dataSet.Template2FoldersRoot.Select(
                        "ID = '" + this.m_ID.ToString() + "'");

                if (drExisting.Length == 1)
                {
                    if (this.m_bIsTemplate1Folders)
                    {
                        DataSetOPC.Template1FoldersRootRow drUpdate =
                            ((DataSetOPC.Template1FoldersRootRow)drExisting[0]);

                        // The typed table is indexed by position; the edited row itself is skipped
                        // by ID, so saving a row under its current name passes.
                        for (int i = 0; i < this.m_compMDB.dataSet.Template1FoldersRoot.Rows.Count; i++)
                        {
                            if (this.m_compMDB.dataSet.Template1FoldersRoot[i].ID != this.m_ID &&
                                this.m_compMDB.dataSet.Template1FoldersRoot[i].ParentID == drUpdate.ParentID)
                            {
                                // The == comparison is ordinal and case-sensitive, so "Folder" and
                                // "folder" can both exist under one parent.
                                if (this.txtName.Text == this.m_compMDB.dataSet.Template1FoldersRoot[i].Name)
                                {
                                    string error_message = "Can't update Template Folder '\\\\" +
                                        this.treeView.SelectedNode.Parent.FullPath + "\\" +
                                        this.txtName.Text +
                                        "'. Template Folder with the name you specified already exists. " +
                                        "Specify a different Template Folder name.";
                                    string error_caption = "Error";
                                    MessageBox.Show(error_message, error_caption,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
                                }
                            }
                        }

                        drUpdate.BeginEdit();
                        drUpdate.Name = this.txtName.Text;
                        // An empty description is stored as a database null rather than an empty
                        // string, which is what RefreshConfiguration maps back to "".
                        if (this.txtDescription.Text.Length != 0)
                            drUpdate.Description = this.txtDescription.Text;
                        else
                            drUpdate.SetDescriptionNull();
                        drUpdate.EndEdit();
                        // If this save fails, the in-memory row keeps the edited values and no
                        // sequence number is consumed.
                        if (this.m_compMDB.UpdateData_Template1FoldersRoot())
                        {
                            this.m_compMDB.AddSequenceNum("$Template1FoldersRoot");
                            this.m_compMDB.UpdateData_IDSequences();
                            this.IsModifiedState(false);
                            // The node is renamed from the text box before RefreshConfiguration
                            // reloads the boxes from the saved row.
                            this.treeView.SelectedNode.Text = this.txtName.Text;
                            this.RefreshConfiguration();
                        }//if (this.m_compMDB.UpdateData_Template1FoldersRoot())
                        else
                        {
                            string error_message = "Failed to apply setting.";
                            string error_caption = "Error";
                            MessageBox.Show(error_message, error_caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }//if (this.m_bIsTemplate1Folders)
                    else
                    {
                        // Same steps as the table-1 branch, against Template2FoldersRoot and its
                        // $Template2FoldersRoot counter.
                        DataSetOPC.Template2FoldersRootRow drUpdate =
                            ((DataSetOPC.Template2FoldersRootRow)drExisting[0]);

                        for (int i = 0; i < this.m_compMDB.dataSet.Template2FoldersRoot.Rows.Count; i++)
                        {
                            if (this.m_compMDB.dataSet.Template2FoldersRoot[i].ID != this.m_ID &&
                                this.m_compMDB.dataSet.Template2FoldersRoot[i].ParentID == drUpdate.ParentID)
                            {
                                if (this.txtName.Text == this.m_compMDB.dataSet.Template2FoldersRoot[i].Name)
                                {
                                    string error_message = "Can't update Template Folder '\\\\" +
                                        this.treeView.SelectedNode.Parent.FullPath + "\\" +
                                        this.txtName.Text +
                                        "'. Template Folder with the name you specified already exists. " +
                                        "Specify a different Template Folder name.";
                                    string error_caption = "Error";
                                    MessageBox.Show(error_message, error_caption,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
                                }
                            }
                        }

                        drUpdate.BeginEdit();
                        drUpdate.Name = this.txtName.Text;
                        if (this.txtDescription.Text.Length != 0)
                            drUpdate.Description = this.txtDescription.Text;
                        else
                            drUpdate.SetDescriptionNull();
                        drUpdate.EndEdit();
                        if (this.m_compMDB.UpdateData_Template2FoldersRoot())
                        {
                            this.m_compMDB.AddSequenceNum("$Template2FoldersRoot");
                            this.m_compMDB.UpdateData_IDSequences();
                            this.IsModifiedState(false);
                            this.treeView.SelectedNode.Text = this.txtName.Text;
                            this.RefreshConfiguration();
                        }//if (this.m_compMDB.UpdateData_Template2FoldersRoot())
                        else
                        {
                            string error_message = "Failed to apply setting.";
                            string error_caption = "Error";
                            MessageBox.Show(error_message, error_caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }//if (drExisting.Length == 1)
                else
                {
                    // No row, or more than one row, matched m_ID.
                    string error_message = "Failed to apply setting. Can not get the information of database!";
                    string error_caption = "Error";
                    MessageBox.Show(error_message, error_caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception exp)
            {
                string error_message = exp.Message;
                string error_caption = "Error";
                MessageBox.Show(error_message, error_caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }//private bool ApplyDataSet()

        /// <summary>
        /// Rejects only an empty name; a name of blanks passes. The 50-character limit comes from
        /// the text box's MaxLength, not from this check.
        /// </summary>
        private bool CheckInputName()
        {
            if (this.txtName.Text.Length == 0)
            {
                string error_message = "Can't update Template Folders Root '\\\\" +
                    this.treeView.SelectedNode.Parent.FullPath +
                    "\\<empty>'. Value in field 'Name' is require.";
                string error_caption = "Error";
                MessageBox.Show(error_message, error_caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
            }

            return true;
        }//private bool CheckInputName()

        /// <summary>
        /// For a placeholder, moves the selection to its parent and then detaches the node; a
        /// placeholder without a parent is left in the tree. For an existing row, reloads and
        /// discards edits.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (this.m_IsNew)
            {
                this.treeView.SelectedNode = this.m_inTreeNode.Parent;
                if (this.m_inTreeNode.Parent != null)
                    this.m_inTreeNode.Remove();
            }//if (this.m_IsNew)
            else
                this.RefreshConfiguration();
        }//private void btnReset_Click(object sender, EventArgs e)

        /// <summary>
        /// Inserts or updates according to m_IsNew; the returned success value is not used here.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (this.m_IsNew)
                this.NewOne();
            else
                this.ApplyDataSet();
        }//private void btnApply_Click(object sender, EventArgs e)

        /// <summary>
        /// Shared by both text boxes; any change made by the user enables the buttons and marks the
        /// form modified, while changes made during a reload are ignored.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            this.IsModifiedState(true);
        }//private void txt_TextChanged(object sender, EventArgs e)

        /// <summary>
        /// Enter runs the same action as Apply, but only while Apply is enabled, that is after an
        /// edit or for a new folder. Other keys pass through unchanged, and e.Handled is never set.
        /// </summary>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (this.btnApply.Enabled)
                {
                    if (this.m_IsNew)
                        this.NewOne();
                    else
                        this.ApplyDataSet();
                }//if (this.btnApply.Enabled)
            }//if (e.KeyChar == (char)Keys.Enter)
        }//private void ctlKeyPressEnterApply(KeyPressEventArgs e)

        /// <summary>
        /// Shared KeyPress handler for both text boxes.
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.ctlKeyPressEnterApply(e);
        }//private void txt_KeyPress(object sender, KeyPressEventArgs e)

        /// <summary>
        /// Fills a new folder's boxes with a default name for the chosen table and an empty
        /// description, inside the reload guard. It then enables both buttons directly, so a new
        /// folder can be saved without any edit, while m_bIsModified stays false.
        /// </summary>
        private void InitialConfiguration()
        {
            this.m_bRefreshConfiguration = true;

            if (this.m_bIsTemplate1Folders)
                this.txtName.Text = "NewSimpleTemplate";
            else
                this.txtName.Text = "NewParameterizedTemplate";
            this.txtDescription.Text = "";

            this.m_bRefreshConfiguration = false;
            this.btnApply.Enabled = true;
            this.btnReset.Enabled = true;
            this.m_bIsModified = false;
        }//private void InitialConfiguration()

        /// <summary>
        /// Public so the caller can put the cursor in the name box after showing the form.
        /// </summary>
        public void Focus_txtName()
        {
            this.txtName.Focus();
        }//public void Focus_txtName()

        /// <summary>
        /// An existing row gets the save prompt. A placeholder that was never saved is removed
        /// without a prompt, so its text is lost. A placeholder saved earlier by NewOne has m_IsNew
        /// false and stays in the tree.
        /// </summary>
        private void FormTemplateFoldersRoot_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!this.m_IsNew)
                this.ConfirmApply();

            if (this.m_IsNew)
            {
                // BeginUpdate and EndUpdate keep the tree from redrawing while the node is
                // removed.
                this.treeView.BeginUpdate();
                if (this.m_inTreeNode.Parent != null)
                    this.m_inTreeNode.Remove();
                this.treeView.EndUpdate();
            }//if (this.m_IsNew)
        }//private void FormTemplateFoldersRoot_FormClosed(object sender, FormClosedEventArgs e)

        /// <summary>
        /// Asks only when the user has edited something. Yes saves through NewOne or ApplyDataSet,
        /// and No discards. A failed save shows its own message, but the form still closes.
        /// </summary>
        private void ConfirmApply()
        {
            if (this.m_bIsModified)
            {
                string e_strMessage = "The data has been changed." + "\n" +
                                      "Do you want to save the changes?";
                string e_strCaption = "Confirm";

                if (MessageBox.Show(e_strMessage, e_strCaption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (this.m_IsNew)
                        this.NewOne();
                    else
                        this.ApplyDataSet();
                }//if (MessageBox...
            }//if (this.m_bIsModified)
        }//private void ConfirmApply()

        /// <summary>
        /// Inserts a new root folder row. It rejects an empty name or any name already used in the
        /// table, takes ID and Sequence from two IDSequences counters and increments both, saves
        /// IDSequences, adds the row and saves the table. On success the placeholder node becomes a
        /// real entry; on failure the row is removed again.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (!this.CheckInputName())
                    return false;

                if (this.m_bIsTemplate1Folders)
                {
                    for (int i = 0; i < this.m_compMDB.dataSet.Template1FoldersRoot.Rows.Count; i++)
                    {
                        // Unlike the update check, this compares against every row in the table,
                        // not only rows with the same ParentID.
                        if (this.txtName.Text == this.m_compMDB.dataSet.Template1FoldersRoot[i].Name)
                        {
                            string error_message = "Can't insert Simple Template Folder '\\\\" +
                                this.treeView.SelectedNode.Parent.FullPath + "\\" +
                                this.txtName.Text +
                                "'. Template Folder with the name you specified already exists. " +
                                "Specify a different Template Folder name.";
                            string error_caption = "Error";
                            MessageBox.Show(error_message, error_caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
                        }
                    }

                    DataSetOPC.IDSequencesDataTable dtIDSequences = this.m_compMDB.dataSet.IDSequences;
                    DataSetOPC.Template1FoldersRootDataTable dtTemplate1FoldersRoot =
                        this.m_compMDB.dataSet.Template1FoldersRoot;
                    DataSetOPC.Template1FoldersRootRow nr = dtTemplate1FoldersRoot.NewTemplate1FoldersRootRow();

                    nr.BeginEdit();
                    nr.Name = this.txtName.Text;
                    if (this.txtDescription.Text.Length != 0)
                        nr.Description = this.txtDescription.Text;
                    else
                        nr.SetDescriptionNull();
                    // Worked example: if the Template1FoldersRoot counter holds 12, the new row
                    // gets ID 12 and the counter becomes 13; the $Template1FoldersRoot counter
                    // gives Sequence in the same way.
                    DataSetOPC.IDSequencesRow rowTemplate1FoldersRoot = dtIDSequences.FindBySeqName("Template1FoldersRoot");
                    nr.ID = rowTemplate1FoldersRoot.ID;
                    rowTemplate1FoldersRoot.ID = rowTemplate1FoldersRoot.ID + 1;
                    // Root folders are always inserted with ParentID 1.
                    nr.ParentID = 1;
                    DataSetOPC.IDSequencesRow rowTemplate1FoldersRootSeq = dtIDSequences.FindBySeqName("$Template1FoldersRoot");
                    nr.Sequence = rowTemplate1FoldersRootSeq.ID;
                    rowTemplate1FoldersRootSeq.ID = rowTemplate1FoldersRootSeq.ID + 1;
                    // The counters are written to the database here, before the row insert, so the
                    // numbers taken stay used even if the insert below fails.
                    this.m_compMDB.UpdateData_IDSequences();
                    nr.EndEdit();

                    // The row joins the table only now, after EndEdit.
                    dtTemplate1FoldersRoot.AddTemplate1FoldersRootRow(nr);
                    if (this.m_compMDB.UpdateData_Template1FoldersRoot())
                    {
                        this.IsModifiedState(false);
                        this.m_ID = nr.ID;
                        // The stored placeholder node is updated, not SelectedNode, so the right
                        // node changes even if the selection has moved.
                        this.m_inTreeNode.Text = this.txtName.Text;
                        this.m_inTreeNode.NodeFont = new System.Drawing.Font(
                            this.treeView.Font, System.Drawing.FontStyle.Regular);
                        this.m_inTreeNode.ImageIndex = (int)ImgList_TreeView.Template1FoldersRoot;
                        this.m_inTreeNode.SelectedImageIndex = (int)ImgList_TreeView.Template1FoldersRoot;
                        // The node's Tag now carries the new row's ID.
                        this.m_inTreeNode.Tag = this.m_ID;
                        // Cleared before the reload, so later Apply, Reset and close treat the row
                        // as existing and keep its node.
                        this.m_IsNew = false;
                        this.RefreshConfiguration();
                    }//if (this.m_compMDB.UpdateData_Template1FoldersRoot())
                    else
                    {
                        // Removing the failed row from the in-memory table keeps a retry from
                        // meeting its own name in the duplicate check.
                        dtTemplate1FoldersRoot.RemoveTemplate1FoldersRootRow(nr);
                        string error_message = "Failed to add new simple template root folder.";
                        string error_caption = "Error";
                        MessageBox.Show(error_message, error_caption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }//if (this.m_bIsTemplate1Folders)
                else
                {
                    // Same steps as the table-1 branch, against Template2FoldersRoot and its two
                    // counters.
                    for (int i = 0; i < this.m_compMDB.dataSet.Template2FoldersRoot.Rows.Count; i++)
                    {
                        if (this.txtName.Text == this.m_compMDB.dataSet.Template2FoldersRoot[i].Name)
                        {
                            string error_message = "Can't insert Parameterized Template Folder '\\\\" +
                                this.treeView.SelectedNode.Parent.FullPath + "\\" +
                                this.txtName.Text +
                                "'. Template Folder with the name you specified already exists. " +
                                "Specify a different Template Folder name.";
                            string error_caption = "Error";
                            MessageBox.Show(error_message, error_caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
                        }
                    }

                    DataSetOPC.IDSequencesDataTable dtIDSequences = this.m_compMDB.dataSet.IDSequences;
                    DataSetOPC.Template2FoldersRootDataTable dtTemplate2FoldersRoot =
                        this.m_compMDB.dataSet.Template2FoldersRoot;
                    DataSetOPC.Template2FoldersRootRow nr = dtTemplate2FoldersRoot.NewTemplate2FoldersRootRow();

                    nr.BeginEdit();
                    nr.Name = this.txtName.Text;
                    if (this.txtDescription.Text.Length != 0)
                        nr.Description = this.txtDescription.Text;
                    else
                        nr.SetDescriptionNull();
                    // As in table 1: a counter holding 5 gives ID 5 and becomes 6.
                    DataSetOPC.IDSequencesRow rowTemplate2FoldersRoot = dtIDSequences.FindBySeqName("Template2FoldersRoot");
                    nr.ID = rowTemplate2FoldersRoot.ID;
                    rowTemplate2FoldersRoot.ID = rowTemplate2FoldersRoot.ID + 1;
                    nr.ParentID = 1;
                    DataSetOPC.IDSequencesRow rowTemplate2FoldersRootSeq = dtIDSequences.FindBySeqName("$Template2FoldersRoot");
                    nr.Sequence = rowTemplate2FoldersRootSeq.ID;
                    rowTemplate2FoldersRootSeq.ID = rowTemplate2FoldersRootSeq.ID + 1;
                    this.m_compMDB.UpdateData_IDSequences();
                    nr.EndEdit();

                    dtTemplate2FoldersRoot.AddTemplate2FoldersRootRow(nr);
                    // On success the node gets the Template2FoldersRoot image instead of the
                    // placeholder image.
                    if (this.m_compMDB.UpdateData_Template2FoldersRoot())
                    {
                        this.IsModifiedState(false);
                        this.m_ID = nr.ID;
                        this.m_inTreeNode.Text = this.txtName.Text;
                        this.m_inTreeNode.NodeFont = new System.Drawing.Font(
                            this.treeView.Font, System.Drawing.FontStyle.Regular);
                        this.m_inTreeNode.ImageIndex = (int)ImgList_TreeView.Template2FoldersRoot;
                        this.m_inTreeNode.SelectedImageIndex = (int)ImgList_TreeView.Template2FoldersRoot;
                        this.m_inTreeNode.Tag = this.m_ID;
                        this.m_IsNew = false;
                        this.RefreshConfiguration();
                    }//if (this.m_compMDB.UpdateData_Template2FoldersRoot())
                    else
                    {
                        dtTemplate2FoldersRoot.RemoveTemplate2FoldersRootRow(nr);
                        string error_message = "Failed to add new simple template root folder.";
                        string error_caption = "Error";
                        MessageBox.Show(error_message, error_caption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }//try
            catch (Exception exp)
            {
                // The catch shows the message only; counters already advanced and rows already
                // added are left as they are.
                string error_message = exp.Message;
                string error_caption = "Exception";
                MessageBox.Show(error_message, error_caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }//catch (Exception exp)

            return true;
        }//private bool NewOne()
    }
}
