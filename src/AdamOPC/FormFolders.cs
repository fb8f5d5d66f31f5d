/*
 * Edits one row of the Folders table in the shared data set, or creates a new one, through a
 * borderless form shown next to a tree view. The constructors keep references to the CompMDB
 * object, the tree view, the status label and the tree node selected at that moment. On Load the
 * two template combo boxes are filled, and then either the stored row is loaded into the controls
 * or defaults are set for a new folder. Control events only mark the form as modified, and a flag
 * keeps the code's own writes from counting as edits. Apply, or Enter in any input control,
 * validates the input, writes the row, saves it and updates the tree node. Closing the form while
 * the folder is still unsaved can offer to save and then removes the placeholder node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    public partial class FormFolders : Form
    {
        /// <summary>
        /// Opens the form for an existing folder whose Folders.ID is i_ID. The tree's selected node
        /// at this moment is taken as the node that shows this folder, so the caller must select it
        /// first.
        /// </summary>
        public FormFolders(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = i_ID;
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = false;
            m_bIsModified = false;
            InitialControl();
        }

        /// <summary>
        /// Opens the form for a folder that does not exist yet. m_ID is -1 until NewOne saves the
        /// row, and the selected node is the placeholder that NewOne later turns into the real
        /// folder node or that is removed on Reset or close.
        /// </summary>
        public FormFolders(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = -1;
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = true;
            m_bIsModified = false;
            InitialControl();
        }

        /// <summary>
        /// Puts "&lt;Not Assigned&gt;" at index 0 of both combo boxes before RefreshComboBox
        /// appends template names, so template row i always sits at combo index i + 1. The index
        /// changes made here fire cbx_SelectedIndexChanged and set m_bIsModified, which
        /// RefreshConfiguration or InitialConfiguration clears again during Load.
        /// </summary>
        private void InitialControl()
        {
            cbxSimple.Items.Add("<Not Assigned>");
            cbxParameterized.Items.Add("<Not Assigned>");
            cbxSimple.SelectedIndex = 0; cbxParameterized.SelectedIndex = 0;
            cbxSimple.Enabled = true; cbxParameterized.Enabled = false; txtStarAddrBase.Enabled = false;
            chbxUseTemplate.Checked = false; templateGroupBox.Enabled = chbxUseTemplate.Checked;
            radioSimple.Checked = true;
        }
        
        /// <summary>
        /// Runs only after the constructor has set m_IsNew, which picks between loading the stored
        /// row and filling defaults. Any exception from either path is shown in a message box, and
        /// the form stays open.
        /// </summary>
        private void FormFolders_Load(object sender, EventArgs e)
        {
            try
            {
                RefreshComboBox();
                if (m_IsNew) InitialConfiguration(); else RefreshConfiguration();
            }
            catch (Exception ex)
            {
                String strMessage = ex.Message;
                String strcaption = "Exception";
                MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Appends one entry per row, in table order, from Template1FoldersRoot to the simple combo
        /// and from Template2FoldersRoot to the parameterized combo. This order is what the i + 1
        /// and SelectedIndex - 1 index mapping in the rest of the class relies on.
        /// </summary>
        private void RefreshComboBox()
        {
            int i;

            DataSetOPC.Template1FoldersRootDataTable template1FoldersRootDataTable = m_compMDB.dataSet.Template1FoldersRoot;
            for (i = 0; i < template1FoldersRootDataTable.Rows.Count; i++)
			{
                DataSetOPC.Template1FoldersRootRow template1FoldersRootRow = template1FoldersRootDataTable[i];
                cbxSimple.Items.Add(template1FoldersRootRow.Name);
            }

            DataSetOPC.Template2FoldersRootDataTable template2FoldersRootDataTable = m_compMDB.dataSet.Template2FoldersRoot;
            for (i = 0; i < template2FoldersRootDataTable.Rows.Count; i++)
			{
                DataSetOPC.Template2FoldersRootRow template2FoldersRootRow = template2FoldersRootDataTable[i];
                cbxParameterized.Items.Add(template2FoldersRootRow.Name);
            }
        }

        /// <summary>
        /// Copies the Folders row with ID m_ID into the controls. m_bRefreshConfiguration is held
        /// true for the whole method so that the change events this causes do not enable Apply and
        /// Reset; at the end the flag is cleared and both buttons are disabled.
        /// </summary>
        private void RefreshConfiguration()
        {
            m_bIsModified = false;
            m_bRefreshConfiguration = true;

            int i;

            //get this folder row
            DataRow[] FoldersRows = m_compMDB.dataSet.Folders.Select("ID = '" + m_ID.ToString() + "'");

            // ID is expected to be unique, so any count other than one is reported on the status
            // label and the controls are left unchanged.
            if (FoldersRows.Length == 1)
            {
                DataSetOPC.FoldersRow FolderRow = (DataSetOPC.FoldersRow)FoldersRows[0];

                //configuration
                chbxSimulate.Checked  = FolderRow.Simulate;
                txtName.Text          = FolderRow.Name;
                txtStarAddrBase.Text  = FolderRow.StartingAddressBase.ToString();


                // UseTemplateSimple is checked before UseTemplateParam, so if both were set the
                // simple template would be shown.
                if (FolderRow.UseTemplateSimple)
                {
                    //use template
                    chbxUseTemplate.Checked = true;
                    //simple template
                    radioSimple.Checked      = true;
                    radioParameterized.Checked = false;
                    DataSetOPC.Template1FoldersRootDataTable template1FoldersRootDataTable = m_compMDB.dataSet.Template1FoldersRoot;
                    // Finds the stored template ID among the template rows and selects the
                    // matching combo entry. For example, a match at row 2 selects index 3. Rows
                    // that do not match set index 0 until the match is found, so an ID missing
                    // from the table leaves "<Not Assigned>" selected, while an empty table leaves
                    // the combo unchanged.
                    for (i = 0; i < template1FoldersRootDataTable.Rows.Count; i++)
                    {
                        DataSetOPC.Template1FoldersRootRow template1FoldersRootRow = template1FoldersRootDataTable[i];
                        if (FolderRow.TemplateIDSimple == template1FoldersRootRow.ID)
                        {
                            cbxSimple.SelectedIndex = i + 1; 
                            break;
                        }
                        else
                        {
                            cbxSimple.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    // Same lookup as the simple case, this time for the parameterized template
                    // table and combo.
                    if (FolderRow.UseTemplateParam)
                    {
                        //use template
                        chbxUseTemplate.Checked = true;
                        //parameterized template
                        radioSimple.Checked        = false;
                        radioParameterized.Checked = true;
                        DataSetOPC.Template2FoldersRootDataTable template2FoldersRootDataTable = m_compMDB.dataSet.Template2FoldersRoot;
                        for (i = 0; i < template2FoldersRootDataTable.Rows.Count; i++)
                        {
                            DataSetOPC.Template2FoldersRootRow template2FoldersRootRow = template2FoldersRootDataTable[i];
                            if (FolderRow.TemplateIDParam == template2FoldersRootRow.ID)
                            {
                                cbxParameterized.SelectedIndex = i + 1;
                                break;
                            }
                            else
                            {
                                cbxParameterized.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        //not use template
                        chbxUseTemplate.Checked = false; templateGroupBox.Enabled = chbxUseTemplate.Checked;
                        //simple template
                        radioSimple.Checked = true;
                        //setting combobox
                        cbxSimple.SelectedIndex = 0;
                        // With no template in use, both combos are reset to "<Not Assigned>" so
                        // that a later switch to a template has to pick one again.
                        cbxParameterized.SelectedIndex = 0;
                    }
                }


            }
            else
            {
                // Status label text shown when the Select did not return exactly one row.
                StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            }

            m_bRefreshConfiguration = false;
            // Called after the flag is cleared, so it does act: Apply and Reset are disabled, and
            // m_bIsModified keeps the false value set at the top of the method.
            IsModifiedState(false);
        }

        /// <summary>
        /// Lets the host reuse this form for another existing folder by switching m_ID and
        /// reloading its controls. It does not change m_IsNew or m_inTreeNode.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            RefreshConfiguration();
        }

        /// <summary>
        /// Enables or disables Apply and Reset unless a refresh is in progress. m_bIsModified is
        /// only ever set to true here; clearing it is left to RefreshConfiguration and
        /// InitialConfiguration.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (!m_bRefreshConfiguration)
            {
                btnApply.Enabled = i_bModified;
                btnReset.Enabled = i_bModified;
                if (i_bModified) m_bIsModified = true;
            }
        }

        /// <summary>
        /// Saves the controls into the existing Folders row with ID m_ID. It returns false after
        /// showing a message when validation fails, the name clashes with a sibling folder, the row
        /// cannot be found, the save fails or any exception is thrown, and true once the row has
        /// been saved and reloaded.
        /// </summary>
        private bool ApplyDataSet()
        {
            try
            {
                if (!CheckInputName()) return false;
  
                //get new data set row
                DataRow[] FoldersRows = m_compMDB.dataSet.Folders.Select("ID = '" + m_ID.ToString() + "'");

                // Anything other than exactly one row with this ID is treated as a database read
                // failure.
                if (FoldersRows.Length == 1)
                {
                    DataSetOPC.FoldersRow FolderRow = (DataSetOPC.FoldersRow)FoldersRows[0];
                    //check name duplicate
                    int i;
                    // Two folders count as siblings when both have a RecursiveParentID and the
                    // values match, or when neither has one and their ParentID values match. A
                    // folder with a RecursiveParentID and one without never count as siblings.
                    for (i = 0; i < m_compMDB.dataSet.Folders.Rows.Count; i++)
                    {
                        bool bIsParentEqual = false;
                        if (!m_compMDB.dataSet.Folders[i].IsRecursiveParentIDNull() && !FolderRow.IsRecursiveParentIDNull())
                        {
                            if(m_compMDB.dataSet.Folders[i].RecursiveParentID == FolderRow.RecursiveParentID) bIsParentEqual = true;
                        }
                        else if(m_compMDB.dataSet.Folders[i].IsRecursiveParentIDNull() && FolderRow.IsRecursiveParentIDNull())
                        {
                            if (m_compMDB.dataSet.Folders[i].ParentID == FolderRow.ParentID) bIsParentEqual= true;
                        }
                        else
                        {
                            bIsParentEqual= false;
                        }
                        // if have the same name and ID not euqal
                        if (m_compMDB.dataSet.Folders[i].ID != m_ID)
                        {

                            // The row being edited is skipped by the ID test above, so keeping the
                            // current name is allowed. The string comparison is case-sensitive.
                            if (txtName.Text == m_compMDB.dataSet.Folders[i].Name && bIsParentEqual)
                            {
                                string strMessage = "Can't update Folder '\\\\" + treeView.SelectedNode.Parent.FullPath +
                                    "\\" + txtName.Text + "'. Folder with the name you specified already exists. Specify a different Folder name.";
                                string strcaption = "Error";
                                MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                    }

                    //change value in the data set row
                    FolderRow.BeginEdit();
                    FolderRow.Name = txtName.Text;
                    FolderRow.Simulate = chbxSimulate.Checked;
                    // CheckInputName has already limited this value to 0 through 65535. It is
                    // stored whatever template mode is chosen, even though the text box is only
                    // enabled for parameterized templates.
                    FolderRow.StartingAddressBase = Convert.ToInt32(txtStarAddrBase.Text);

                    if (chbxUseTemplate.Checked)
                    {
                        if (radioSimple.Checked)
                        {
                            FolderRow.UseTemplateSimple = true;
                            FolderRow.UseTemplateParam  = false;
                            DataSetOPC.Template1FoldersRootDataTable template1FoldersRootDataTable = m_compMDB.dataSet.Template1FoldersRoot;
                            // CheckInputName has rejected index 0 in this mode, so SelectedIndex -
                            // 1 is a valid row. For example, combo index 3 maps to template row 2.
                            DataSetOPC.Template1FoldersRootRow template1FoldersRoot = template1FoldersRootDataTable[cbxSimple.SelectedIndex-1];
                            FolderRow.TemplateIDSimple = template1FoldersRoot.ID;
                            // Only the template ID for the chosen kind is kept; the other one is
                            // set to null.
                            FolderRow.SetTemplateIDParamNull();
                        }
                        else
                        {
                            FolderRow.UseTemplateSimple = false;
                            FolderRow.UseTemplateParam = true;
                            DataSetOPC.Template2FoldersRootDataTable template2FoldersRootDataTable = m_compMDB.dataSet.Template2FoldersRoot;
                            DataSetOPC.Template2FoldersRootRow template2FoldersRoot = template2FoldersRootDataTable[cbxParameterized.SelectedIndex - 1];
                            FolderRow.TemplateIDParam = template2FoldersRoot.ID;
                            FolderRow.SetTemplateIDSimpleNull();
                        }
                    }
                    else
                    {
                        // Without a template, both flags are false and both template IDs are null.
                        FolderRow.UseTemplateSimple = false;
                        FolderRow.UseTemplateParam  = false;
                        FolderRow.SetTemplateIDSimpleNull();
                        FolderRow.SetTemplateIDParamNull();
                    }

                    FolderRow.EndEdit();

                    //commit change to database
                    if (m_compMDB.UpdateData_Folders())
                    {
                        // These calls run only after the Folders save has succeeded.
                        m_compMDB.AddSequenceNum("$Folders");
                        m_compMDB.UpdateData_IDSequences();
                        IsModifiedState(false);
                        // The selected tree node is renamed to match the new name.
                        // RefreshConfiguration then reloads the saved row, which also disables
                        // Apply and Reset.
                        treeView.SelectedNode.Text = txtName.Text;
                        RefreshConfiguration();
                    }
                    else
                    {
                        string strMessage = "Failed to apply setting.";
                        string strcaption = "Error";
                        MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                else
                {
                    string strMessage = "Failed to apply setting. Can not get the information of database!";
                    string strcaption = "Error";
                    MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                String strMessage = ex.Message;
                String strcaption = "Error";
                MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Validates the shared input for both NewOne and ApplyDataSet. Each check shows its own
        /// message box and returns false, and the checks run in a fixed order: name not empty,
        /// start address not empty, first character is a letter, every character allowed, start
        /// address in range, and a template chosen when templates are on.
        /// </summary>
        private bool CheckInputName()
        {
            //check name not empty
            if (txtName.Text.Length == 0)
            {
                // Messages here build the folder path from the parent of the tree's selected node,
                // so a selected node with a parent is required.
                string strMessage = "Can't update Folder '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
                string strcaption = "Error";
                MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            //check starting address base not empty
            if (txtStarAddrBase.Text.Length == 0)
            {
                string strMessage = "Please enter an integer.";
                string strcaption = "Error";
                MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // ASCII encoding turns any non-ASCII character into '?', so letters outside A to Z and
            // a to z are rejected. The name cannot be empty here because of the length check
            // above.
            byte[] BName = System.Text.Encoding.ASCII.GetBytes(txtName.Text);
            // The first character must be an ASCII letter, with codes 65 to 90 or 97 to 122. For
            // example, "1Tank" fails this test while "Tank1" passes.
            if ((BName[0] < 65 || BName[0] > 90) && (BName[0] < 97 || BName[0] > 122))
            {
                string strMessage = "Can't update Folder '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" +
                    txtName.Text + "'. Folder name contain invalid character(s).";
                string strcaption = "Error";
                MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            for (int i = 0; i < txtName.Text.Length; i++)
            {
                byte[] BChar = System.Text.Encoding.ASCII.GetBytes(txtName.Text.Substring(i, 1));
                // Because && binds tighter than ||, a character is rejected when it is not a
                // letter, digit (48 to 57) or underscore (95), or when it is a space (32). For
                // example, "Tank_1" passes, and both "Tank 1" and "Tank-1" fail.
                if ((BChar[0] < 65 || BChar[0] > 90) && (BChar[0] < 97 || BChar[0] > 122) && (BChar[0] < 48 || BChar[0] > 57) && (BChar[0] != 95) || BChar[0] == 32)
                {
                    string strMessage = "Can't update Folder '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" +
                        txtName.Text + "'. Folder name contain invalid character(s).";
                    string strcaption = "Error";
                    MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            // A value that is not an integer makes Convert.ToInt32 throw. The exception is then
            // shown by the try/catch in NewOne or ApplyDataSet, because this method has no handler
            // of its own.
            int StartingAddressBase = Convert.ToInt32(txtStarAddrBase.Text);
            if (StartingAddressBase < 0 || StartingAddressBase > 65535)
            {
                string strMessage = "Please enter an integer between 0 and 65535.";
                string strcaption = "Error";
                MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }


            // Index 0 is the "<Not Assigned>" entry, so it counts as no selection. Only the combo
            // for the chosen kind is checked.
            if (chbxUseTemplate.Checked)
            {
                if (radioSimple.Checked)
                {
                    //no selected item check
                    if(cbxSimple.SelectedIndex == 0)
                    {
                        string strMessage = "No template is selected. Please choose a template and try again.";
                        string strcaption = "Error";
                        MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;   
                    }
                }
                else
                {
                    //no selected item check
                    if(cbxParameterized.SelectedIndex == 0)
                    {
                        string strMessage = "No template is selected. Please choose a template and try again.";
                        string strcaption = "Error";
                        MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

            }
            return true;
        }

        #region Control Event

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void chbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void radio_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void cbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        /// <summary>
        /// Enter has the same effect as clicking Apply, but only while Apply is enabled. After a
        /// save, Apply is disabled until the next edit, so pressing Enter again does nothing.
        /// </summary>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (btnApply.Enabled)
                {                      
                    if(m_IsNew) NewOne(); else ApplyDataSet();                   
                }
            }
        }

        //Set Apply/Reset Button Enable when point any control
        private void chbxUseTemplate_CheckedChanged(object sender, EventArgs e)
        {
            // The template controls can only be used while Use template is ticked.
            templateGroupBox.Enabled = chbxUseTemplate.Checked;
            IsModifiedState(true);
        }

        //Set Apply/Reset Button Enable when point any control
        private void chbxSimulate_CheckedChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        //Set Apply/Reset Button Enable when point any control
        private void txt_TextChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        //Set Apply/Reset Button Enable when point any control
        private void cbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        /// <summary>
        /// For an unsaved folder, Reset drops the placeholder: the tree selection moves to the
        /// parent node and the node is removed. For an existing folder, Reset reloads the stored
        /// row.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (m_IsNew)
            {
                treeView.SelectedNode = m_inTreeNode.Parent;
                if (m_inTreeNode.Parent != null) m_inTreeNode.Remove();
            }
            else
            {
                RefreshConfiguration();
            }

        }

        /// <summary>
        /// Creates the row while the folder is new and updates it afterwards. NewOne clears m_IsNew
        /// once the row is saved.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (m_IsNew) NewOne(); else ApplyDataSet();
        }

        //Set ComboBox Enable
        private void radioSimple_CheckedChanged(object sender, EventArgs e)
        {
            // Only radioSimple has this handler, and the two radio buttons share a group box, so
            // unchecking it means the parameterized option is chosen. The start address base can
            // only be edited for parameterized templates.
            if (radioSimple.Checked)
            {
                cbxSimple.Enabled = true; cbxParameterized.Enabled = false; txtStarAddrBase.Enabled = false;
            }
            else
            {
                cbxSimple.Enabled = false; cbxParameterized.Enabled = true; txtStarAddrBase.Enabled = true;
            }
            IsModifiedState(true);
        }
        #endregion

        #region Other Event

        /// <summary>
        /// Sets defaults for a new folder with the refresh flag on, so these writes do not count as
        /// edits. Apply and Reset are then enabled directly so the defaults can be saved at once,
        /// while m_bIsModified stays false, so closing without any edits does not prompt.
        /// </summary>
        private void InitialConfiguration()
        {
            m_bRefreshConfiguration = true;
            txtName.Text         = "NewFolder";
            chbxSimulate.Checked = false;
            chbxUseTemplate.Checked = false;
            radioSimple.Checked = true; cbxSimple.SelectedIndex = 0; cbxParameterized.SelectedIndex = 0; 
            txtStarAddrBase.Text = "0";
            m_bRefreshConfiguration = false;
            btnApply.Enabled = true; btnReset.Enabled = true;
            m_bIsModified = false;
        }

        /// <summary>
        /// Public so the host can put the cursor in the name box after showing the form.
        /// </summary>
        public void Focus_txtName()
        {
            txtName.Focus();         
        }

        /// <summary>
        /// Runs only while the folder is still unsaved. It first offers to save the changes, and if
        /// the save succeeded m_IsNew is false by now, so the node is kept. Otherwise the
        /// placeholder node is removed inside BeginUpdate and EndUpdate.
        /// </summary>
        void FormFolders_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_IsNew) ConfirmApply();
            //remove null child tree node when form closed
            if (m_IsNew)
            {
                treeView.BeginUpdate();
                if (m_inTreeNode.Parent != null) m_inTreeNode.Remove();
                treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Asks only when the user has changed something since the last load or save, and saves
        /// through the same path as Apply.
        /// </summary>
        private void ConfirmApply()
        {
            if (m_bIsModified)
            {
                string strMessage = "The data has been changed.\nDo you want to save the changes?";
                string strcaption = "Confirm";
                if (MessageBox.Show(strMessage, strcaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (m_IsNew) NewOne(); else ApplyDataSet();                   
                }
            }
        }

        /// <summary>
        /// Inserts a new Folders row built from the controls. It returns false after showing a
        /// message when validation fails, a sibling node already has the name, the save fails or an
        /// exception is thrown.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (!CheckInputName()) return false;

                // Names are checked against the text of the sibling tree nodes rather than against
                // the table. Nodes still showing the NewFolder image, such as this placeholder,
                // are skipped.
                for (int i = 0; i < treeView.SelectedNode.Parent.Nodes.Count; i++)
                {
                    if (treeView.SelectedNode.Parent.Nodes[i].ImageIndex != (int)ImgList_TreeView.NewFolder)
                    {
                        if (txtName.Text == treeView.SelectedNode.Parent.Nodes[i].Text)
                        {
                            string strMessage = "Can't insert Folder '\\\\" + treeView.SelectedNode.Parent.FullPath +
                                "\\" + txtName.Text + "'. Folder with the name you specified already exists. Specify a different Folder name.";
                            string strcaption = "Error";
                            MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }

                DataSetOPC.IDSequencesDataTable IDSequencesTable = m_compMDB.dataSet.IDSequences;
                DataSetOPC.FoldersDataTable FoldersTable = m_compMDB.dataSet.Folders;

                //Folder
                DataSetOPC.FoldersRow NewFoldersTableRow = FoldersTable.NewFoldersRow();
                NewFoldersTableRow.BeginEdit();
                NewFoldersTableRow.Name         = txtName.Text;
                NewFoldersTableRow.Simulate     = chbxSimulate.Checked;
                NewFoldersTableRow.StartingAddressBase = Convert.ToInt32(txtStarAddrBase.Text);
                if (chbxUseTemplate.Checked)
                {
                    if (radioSimple.Checked)
                    {
                        NewFoldersTableRow.UseTemplateSimple = true;
                        NewFoldersTableRow.UseTemplateParam  = false;
                        DataSetOPC.Template1FoldersRootDataTable template1FoldersRootDataTable = m_compMDB.dataSet.Template1FoldersRoot;
                        DataSetOPC.Template1FoldersRootRow template1FoldersRoot = template1FoldersRootDataTable[cbxSimple.SelectedIndex - 1];
                        NewFoldersTableRow.TemplateIDSimple = template1FoldersRoot.ID;
                        NewFoldersTableRow.SetTemplateIDParamNull();
                    }
                    else
                    {
                        NewFoldersTableRow.UseTemplateSimple = false;
                        NewFoldersTableRow.UseTemplateParam  = true;
                        DataSetOPC.Template2FoldersRootDataTable template2FoldersRootDataTable = m_compMDB.dataSet.Template2FoldersRoot;
                        DataSetOPC.Template2FoldersRootRow template2FoldersRoot = template2FoldersRootDataTable[cbxParameterized.SelectedIndex - 1];
                        NewFoldersTableRow.TemplateIDParam = template2FoldersRoot.ID;
                        NewFoldersTableRow.SetTemplateIDSimpleNull();
                    }

                }
                else
                {
                    NewFoldersTableRow.UseTemplateSimple = false;
                    NewFoldersTableRow.UseTemplateParam = false;
                    NewFoldersTableRow.SetTemplateIDSimpleNull();
                    NewFoldersTableRow.SetTemplateIDParamNull();
                }
                
                // Takes the next folder ID from the "Folders" sequence row and advances it; for
                // example, a counter of 12 gives the row ID 12 and leaves 13. The "$Folders"
                // counter supplies the Sequence value in the same way, and both counters are saved
                // before the row itself.
                DataSetOPC.IDSequencesRow IDSequencesTableRow = IDSequencesTable.FindBySeqName("Folders");
                NewFoldersTableRow.ID = IDSequencesTableRow.ID; IDSequencesTableRow.ID += 1;
                NewFoldersTableRow.ParentID = GetFolderParentID(m_inTreeNode);
                DataSetOPC.IDSequencesRow IDSequencesTableRowFolders = IDSequencesTable.FindBySeqName("$Folders");
                NewFoldersTableRow.Sequence = IDSequencesTableRowFolders.ID;
                IDSequencesTableRowFolders.ID += 1;    
                m_compMDB.UpdateData_IDSequences();
                // A parent node showing the FolderClose image is a folder, and its Tag holds its
                // ID. Under any other parent, RecursiveParentID is set to null.
                if (m_inTreeNode.Parent.ImageIndex == (int)ImgList_TreeView.FolderClose) NewFoldersTableRow.RecursiveParentID = (int)m_inTreeNode.Parent.Tag; else NewFoldersTableRow.SetRecursiveParentIDNull();
                NewFoldersTableRow.EndEdit();

                // The row must be in the table before UpdateData_Folders can save it. It is
                // removed from the table again if the save fails.
                FoldersTable.AddFoldersRow(NewFoldersTableRow);

                //commit change to database
                if (m_compMDB.UpdateData_Folders())
                {
                    IsModifiedState(false);
                    // The placeholder becomes a normal folder node: its Tag holds the new ID and
                    // it gets the folder images. Because of those images, later NewOne sibling
                    // checks and GetFolderParentID treat it as a real folder.
                    m_ID = NewFoldersTableRow.ID;

                    m_inTreeNode.Text = txtName.Text;
                    m_inTreeNode.NodeFont = new System.Drawing.Font(treeView.Font, FontStyle.Regular);
                    m_inTreeNode.ImageIndex = (int)ImgList_TreeView.FolderClose;
                    m_inTreeNode.SelectedImageIndex = (int)ImgList_TreeView.FolderOpen;
                    m_inTreeNode.Tag = m_ID;

                    // From here on the form edits the saved row, so Apply calls ApplyDataSet, and
                    // closing the form no longer removes the node.
                    m_IsNew = false;
                    RefreshConfiguration();
                }
                else
                {
                    FoldersTable.RemoveFoldersRow(NewFoldersTableRow);
                    string strMessage = "Failed to add new folder.";
                    string strcaption = "Error";
                    MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                String strMessage = ex.Message;
                String strcaption = "Exception";
                MessageBox.Show(strMessage, strcaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false;
            }
        }

        /// <summary>
        /// Walks up the tree from tNode to the nearest node showing the Devices image and returns
        /// that node's Tag as the ID. For example, for a new node under FolderA under a device
        /// whose Tag is 5, the result is 5.
        /// </summary>
        private int GetFolderParentID(TreeNode tNode)
        {
            if (tNode.ImageIndex == (int)ImgList_TreeView.Devices) return (int)tNode.Tag;
            else return GetFolderParentID(tNode.Parent);
        }

        #endregion



        #region property

        /// <summary>
        /// Folders.ID of the row being edited, or -1 while a new folder is unsaved.
        /// </summary>
        private int m_ID;
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        private CompMDB m_compMDB;
        /// <summary>
        /// True while the code itself is writing values into the controls, so that IsModifiedState
        /// ignores the change events this causes.
        /// </summary>
        private bool m_bRefreshConfiguration;
        private bool m_IsNew;
        /// <summary>
        /// The tree node that was selected when the form was built: the node for this folder, or
        /// the placeholder for a new one.
        /// </summary>
        private TreeNode m_inTreeNode;
        /// <summary>
        /// Set by any user edit through IsModifiedState, and read by ConfirmApply when the form
        /// closes.
        /// </summary>
        private bool m_bIsModified;

        #endregion

    }
}
