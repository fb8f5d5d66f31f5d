/*
 * Edits one serial-port row in the Ports table of the shared CompMDB data set, or creates a new
 * one, and keeps the matching tree node in step. The constructor picks the mode: with an ID, Load
 * fills the controls from that row and Apply writes them back; without one, Load fills defaults
 * and Apply inserts a new row whose ID and Sequence come from IDSequences counters, then turns the
 * placeholder tree node into a port node. The control change handlers call IsModifiedState(true)
 * to enable Apply and Reset, but this is ignored while the controls are filled under
 * m_bRefreshConfiguration. Closing an unsaved new port offers to save it and otherwise removes its
 * node.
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
    public partial class FormPorts : System.Windows.Forms.Form
    {
        /// <summary>
        /// ID of the Ports row being edited; -1 for a new port until NewOne saves it.
        /// </summary>
        private int m_ID;
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        private CompMDB m_compMDB;
        /// <summary>
        /// True while code fills the controls, so the change events it causes do not count as user
        /// edits.
        /// </summary>
        private bool m_bRefreshConfiguration = false;
        /// <summary>
        /// True until a new port is saved; it picks NewOne over ApplyDataSet on Apply, Enter, Reset
        /// and close.
        /// </summary>
        private bool m_IsNew = false;
        /// <summary>
        /// Tree node that was selected when the form was built; for a new port this is the
        /// placeholder node that NewOne renames or close and Reset remove.
        /// </summary>
        private TreeNode m_inTreeNode;
        /// <summary>
        /// Set only by a real user edit and read by ConfirmApply to decide whether to ask about
        /// saving.
        /// </summary>
        private bool m_bIsModified = false;

        /// <summary>
        /// Edit-mode constructor. The ref parameters are only read; the form keeps the caller's
        /// objects and the selected tree node.
        /// </summary>
        public FormPorts(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            InitializeComponent();

            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = i_ID;
            m_bIsModified = false;
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = false;
            // Must follow InitializeComponent, because it adds items to the combo boxes that it
            // creates.
            InitialControl();
        }

        /// <summary>
        /// New-port constructor; the row does not exist yet, so m_ID stays -1 and Load fills
        /// defaults instead of querying.
        /// </summary>
        public FormPorts(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
        {
            InitializeComponent();

            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = -1;
            m_inTreeNode = treeView.SelectedNode;
            InitialControl();
            m_IsNew = true;
        }

        /// <summary>
        /// Fills the controls once the form loads; any exception from either path is shown in a
        /// message box rather than stopping the form.
        /// </summary>
        private void FormPorts_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (m_IsNew)
                    InitialConfiguration();
                else
                    RefreshConfiguration();
            }
            catch (Exception ex)
            {
                string mstr_ErrorString = ex.Message;
                string mstr_ErrorTitle = "Exception";

                MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the list controls. Their order matters: parity scheme and stop bits are stored as
        /// the selected index, while file name and baud rate are stored as item text.
        /// </summary>
        private void InitialControl()
        {
            // Controls initialize.
            for (int i = 1; i < 256; i++)
                fileNameComboBox.Items.Add("\\\\.\\COM" + i.ToString());

            // Baud rate items are parsed with Convert.ToInt32 on save and matched as text on load,
            // so each entry must be a plain integer.
            baudRateComboBox.Items.Add("1200");
            baudRateComboBox.Items.Add("2400");
            baudRateComboBox.Items.Add("4800");
            baudRateComboBox.Items.Add("9600");

            baudRateComboBox.Items.Add("19200");
            baudRateComboBox.Items.Add("38400");
            baudRateComboBox.Items.Add("57600");
            baudRateComboBox.Items.Add("115200");
            baudRateComboBox.Items.Add("230400");

            // Index 0, 1, 2 is what is stored as ParityScheme; index 0 also disables the parity
            // checking box.
            paritySchemeComboBox.Items.Add("None");
            paritySchemeComboBox.Items.Add("Odd");
            paritySchemeComboBox.Items.Add("Even");

            // Stored as index 0 to 2; the "1,5" text is only shown to the user.
            stopBitsComboBox.Items.Add("1");
            stopBitsComboBox.Items.Add("1,5");
            stopBitsComboBox.Items.Add("2");

            // The designer hides this group, so it is shown here.
            gbxTransmissionMode.Visible = true;
        }

        /// <summary>
        /// Loads the row for m_ID into the controls and leaves Apply and Reset disabled, since the
        /// controls now match the saved data.
        /// </summary>
        private void RefreshConfiguration()
        {
            // The flag makes the SelectedIndexChanged and CheckedChanged events fired below skip
            // IsModifiedState.
            m_bIsModified = false; m_bRefreshConfiguration = true;

            // Builds a filter such as "ID = '5'" for m_ID 5; the quoted value is converted to the
            // column type by DataTable.Select.
            DataRow[] selectRows = m_compMDB.dataSet.Ports.Select("ID = '" + m_ID + "'");

            // Zero matches, such as m_ID -1, or more than one leave the controls as they are and
            // report on the status label.
            if (selectRows.Length == 1)
            {
                DataSetOPC.PortsRow portsRow = (DataSetOPC.PortsRow)selectRows[0];
                txtName.Text = portsRow.Name;
                // Sets -1 on each mismatch and stops on the first match, so a file name not in the
                // list leaves nothing selected.
                for (int i = 0; i < fileNameComboBox.Items.Count; i++)
                {
                    if (portsRow.FileName == fileNameComboBox.Items[i].ToString())
                    {
                        fileNameComboBox.SelectedIndex = i;
                        break;
                    }
                    else
                        fileNameComboBox.SelectedIndex = -1;
                }

                // The stored integer is compared as text, so 9600 selects "9600" at index 3.
                for (int i = 0; i < baudRateComboBox.Items.Count; i++)
                {
                    if (portsRow.BaudRate.ToString() == baudRateComboBox.Items[i].ToString())
                    {
                        baudRateComboBox.SelectedIndex = i;
                        break;
                    }
                    else
                        baudRateComboBox.SelectedIndex = -1;
                }

                // Out-of-range values such as 5 clear the selection rather than throwing.
                if (portsRow.ParityScheme >= 0 && portsRow.ParityScheme <= 2)
                {
                    paritySchemeComboBox.SelectedIndex = portsRow.ParityScheme;
                }
                else
                    paritySchemeComboBox.SelectedIndex = -1;

                if (portsRow.StopBits >= 0 && portsRow.StopBits <= 2)
                {
                    stopBitsComboBox.SelectedIndex = portsRow.StopBits;
                }
                else
                    stopBitsComboBox.SelectedIndex = -1;

                // Other property.
                simulateCheckBox.Checked = portsRow.Simulate;
                parityCheckingCheckBox.Checked = portsRow.ParityChecking;
                // 0 selects ASCII; any other value selects RTU.
                if (portsRow.TransmissionMode == 0)
                    rBtnASCII.Checked = true;
                else
                    rBtnRTU.Checked = true;
            }
            else
                StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";

            // The flag must be cleared before IsModifiedState, which otherwise ignores the call
            // and leaves the buttons as they were.
            m_bRefreshConfiguration = false;
            IsModifiedState(false);
        }

        /// <summary>
        /// Points the form at another port row and reloads its controls.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            RefreshConfiguration();
        }

        /// <summary>
        /// Saves the controls into the existing row for m_ID and returns true only if the name is
        /// valid, unique among its siblings and the database update succeeded.
        /// </summary>
        private bool ApplyDataSet()
        {
            try
            {
                if (CheckInputName() == false)
                    return false;

                DataRow[] selectRows = m_compMDB.dataSet.Ports.Select("ID = '" + m_ID + "'");

                if (selectRows.Length == 1)
                {
                    DataSetOPC.PortsRow datarow = (DataSetOPC.PortsRow)selectRows[0];

                    // Compares against other rows with the same ParentID only, skipping this row
                    // itself; the == comparison is case sensitive, so "Port1" and "port1" both
                    // pass.
                    for (int i = 0; i < m_compMDB.dataSet.Ports.Rows.Count; i++)
                    {
                        if (m_compMDB.dataSet.Ports[i].ID != m_ID)
                        {
                            if (m_compMDB.dataSet.Ports[i].ParentID == datarow.ParentID)
                            {
                                if (txtName.Text == m_compMDB.dataSet.Ports[i].Name)
                                {
                                    // The message path uses the parent of the currently selected
                                    // tree node, so a node must be selected.
                                    string mstr_ErrorString = "Can't update Port '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text
                                        + "'. Port with the name you specified already exists. Specify a different Port name.";
                                    string mstr_ErrorTitle = "Error";

                                    MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                    }

                    // Fields are set between BeginEdit and EndEdit so the row changes as one edit;
                    // with no item selected SelectedItem is null and the exception is shown by the
                    // catch below.
                    datarow.BeginEdit();
                    datarow.Name = txtName.Text;
                    datarow.FileName = fileNameComboBox.SelectedItem.ToString();
                    datarow.BaudRate = Convert.ToInt32(baudRateComboBox.SelectedItem.ToString());
                    datarow.ParityScheme = paritySchemeComboBox.SelectedIndex;
                    datarow.StopBits = stopBitsComboBox.SelectedIndex;
                    datarow.Simulate = simulateCheckBox.Checked;
                    datarow.ParityChecking = parityCheckingCheckBox.Checked;
                    if (rBtnASCII.Checked == true)
                        datarow.TransmissionMode = 0;
                    else
                        datarow.TransmissionMode = 1;
                    datarow.EndEdit();

                    // Only after the Ports table is written does the "$Ports" sequence go through
                    // AddSequenceNum, IDSequences get saved and the tree node take the new name.
                    if (m_compMDB.UpdateData_Ports() == true)
                    {
                        m_compMDB.AddSequenceNum("$Ports");
                        m_compMDB.UpdateData_IDSequences();
                        IsModifiedState(false);
                        treeView.SelectedNode.Text = txtName.Text;
                        RefreshConfiguration();
                    }
                    else
                    {
                        string mstr_ErrorString = "Failed to apply setting.";
                        string mstr_ErrorTitle = "Error";

                        MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    string mstr_ErrorString = "Failed to apply setting. Can not get the information of database!";
                    string mstr_ErrorTitle = "Error";

                    MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                string mstr_ErrorString = ex.Message;
                string mstr_ErrorTitle = "Error";

                MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }

        /// <summary>
        /// Shows an error and returns false unless the name is non-empty, starts with an ASCII
        /// letter and has only ASCII letters, digits and underscores. For example "Port_1" passes,
        /// while "1Port" and "Port 1" fail.
        /// </summary>
        private bool CheckInputName()
        {
            if (txtName.Text.Length == 0)
            {
                string mstr_ErrorString = "Can't update Port '\\\\" + treeView.SelectedNode.Parent.FullPath
                    + "\\<empty>'. Value in field 'Name' is require.";
                string mstr_ErrorTitle = "Error";

                MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                // Encoding.ASCII turns each non-ASCII character into '?', so such names fail the
                // range checks below.
                byte[] byteValue = System.Text.Encoding.ASCII.GetBytes(txtName.Text);
                // 65 to 90 and 97 to 122 are 'A' to 'Z' and 'a' to 'z'.
                if ((byteValue[0] < 65 || byteValue[0] > 90) && (byteValue[0] < 97 || byteValue[0] > 122))
                {
                    string mstr_ErrorString = "Can't update Port '\\\\" + treeView.SelectedNode.Parent.FullPath
                        + "\\" + txtName.Text + "'. Port name contain invalid character(s).";
                    string mstr_ErrorTitle = "Error";

                    MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    // Each character is encoded on its own; 48 to 57 are digits and 95 is the
                    // underscore.
                    for (int i = 0; i < txtName.Text.Length; i++)
                    {
                        byteValue = System.Text.Encoding.ASCII.GetBytes(txtName.Text.Substring(i, 1));
                        if ((byteValue[0] < 65 || byteValue[0] > 90)
                            && (byteValue[0] < 97 || byteValue[0] > 122)
                            && (byteValue[0] < 48 || byteValue[0] > 57)
                            && byteValue[0] != 95)
                        {
                            string mstr_ErrorString = "Can't update Port '\\\\" + treeView.SelectedNode.Parent.FullPath
                                + "\\" + txtName.Text + "'. Port name contain invalid character(s).";
                            string mstr_ErrorTitle = "Error";

                            MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        else if (byteValue[0] == 32)
                        {
                            string mstr_ErrorString = "Can't update Port '\\\\" + treeView.SelectedNode.Parent.FullPath
                                + "\\" + txtName.Text + "'. Port name contain invalid character(s).";
                            string mstr_ErrorTitle = "Error";

                            MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Turns Apply and Reset on or off together unless controls are being filled. A true value
        /// also sets m_bIsModified, which this method never clears.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (m_bRefreshConfiguration == false)
            {
                btnApply.Enabled = i_bModified;
                btnReset.Enabled = i_bModified;
                if (i_bModified == true) m_bIsModified = true;
            }
        }

        private void btnApply_Click(object sender, System.EventArgs e)
        {
            if (m_IsNew)
                NewOne();
            else
                ApplyDataSet();
        }

        /// <summary>
        /// For a new port, selects the parent node and removes the placeholder node; for an
        /// existing one, reloads the saved values.
        /// </summary>
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            if (m_IsNew)
            {
                treeView.SelectedNode = m_inTreeNode.Parent;
                if (m_inTreeNode.Parent != null) m_inTreeNode.Remove();
            }
            else
                RefreshConfiguration();
        }

        private void paritySchemeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            IsModifiedState(true);
            // Index 0 is "None", so parity checking is turned off for it.
            if (paritySchemeComboBox.SelectedIndex == 0)
                parityCheckingCheckBox.Enabled = false;
            else
                parityCheckingCheckBox.Enabled = true;
        }

        private void fileNameComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }

        private void baudRateComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }

        private void stopBitsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }

        private void parityCheckingCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }

        private void simulateCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }

        private void nameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void cbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void chbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        /// <summary>
        /// Enter acts like Apply, but only while Apply is enabled, that is after an edit or while
        /// the port is still new.
        /// </summary>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (btnApply.Enabled)
                {
                    if (m_IsNew)
                        NewOne();
                    else
                        ApplyDataSet();
                }
            }
        }

        /// <summary>
        /// Fills default values for a new port under the refresh flag, so they do not count as
        /// edits.
        /// </summary>
        private void InitialConfiguration()
        {
            m_bRefreshConfiguration = true;
            txtName.Text = "NewPort";
            simulateCheckBox.Checked = false;
            // Index 0 is "\\.\COM1" and baud index 3 is "9600"; transmission mode keeps the
            // designer's RTU default.
            fileNameComboBox.SelectedIndex = 0;
            baudRateComboBox.SelectedIndex = 3;
            stopBitsComboBox.SelectedIndex = 0;
            paritySchemeComboBox.SelectedIndex = 0;
            parityCheckingCheckBox.Checked = false;
            m_bRefreshConfiguration = false;
            // Both buttons are enabled so the defaults can be saved at once, but m_bIsModified
            // stays false, so closing without edits does not prompt.
            btnApply.Enabled = true; btnReset.Enabled = true; m_bIsModified = false;
        }

        public void Focus_txtName()
        {
            txtName.Focus();
        }

        /// <summary>
        /// For a new port, ConfirmApply may save it first; m_IsNew is read again because a
        /// successful NewOne clears it and the node must then be kept.
        /// </summary>
        private void FormPorts_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_IsNew)
                ConfirmApply();

            if (m_IsNew)
            {
                // BeginUpdate and EndUpdate stop the tree redrawing while the node is removed.
                treeView.BeginUpdate();
                if (m_inTreeNode.Parent != null) m_inTreeNode.Remove();
                treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Asks to save only after a user edit; Yes runs the save that matches the current mode.
        /// </summary>
        private void ConfirmApply()
        {
            if (m_bIsModified == true)
            {
                string mstr_QuestionString = "The data has been changed.\nDo you want to save the changes?";
                string mstr_QuestionTitle = "Confirm";

                if (MessageBox.Show(mstr_QuestionString, mstr_QuestionTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (m_IsNew)
                        NewOne();
                    else
                        ApplyDataSet();
                }
            }
        }

        /// <summary>
        /// Inserts a new Ports row from the controls, assigns its ID and Sequence from the
        /// IDSequences counters and, on success, turns the placeholder tree node into the saved
        /// port.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (CheckInputName() == false)
                    return false;

                // Unlike ApplyDataSet, this checks the name against every port row, not only those
                // with the same parent.
                for (int i = 0; i < m_compMDB.dataSet.Ports.Rows.Count; i++)
                {
                    if (txtName.Text == m_compMDB.dataSet.Ports[i].Name)
                    {
                        string mstr_ErrorString = "Can't insert Port '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text
                            + "'. Port with the name you specified already exists. Specify a different Port name.";
                        string mstr_ErrorTitle = "Error";

                        MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                DataSetOPC.IDSequencesDataTable idSequencesDataTable = m_compMDB.dataSet.IDSequences;
                DataSetOPC.PortsDataTable portsDataTable = m_compMDB.dataSet.Ports;
                DataSetOPC.PortsRow portsRow = portsDataTable.NewPortsRow();

                portsRow.BeginEdit();
                portsRow.Name = txtName.Text;
                portsRow.FileName = fileNameComboBox.SelectedItem.ToString();
                portsRow.BaudRate = Convert.ToInt32(baudRateComboBox.SelectedItem.ToString());
                portsRow.ParityScheme = paritySchemeComboBox.SelectedIndex;
                portsRow.StopBits = stopBitsComboBox.SelectedIndex;
                portsRow.Simulate = simulateCheckBox.Checked;
                portsRow.ParityChecking = parityCheckingCheckBox.Checked;
                // Takes the current counter as the new ID and advances it; a counter of 7 gives ID
                // 7 and stores 8. A missing sequence row ends in the catch block.
                DataSetOPC.IDSequencesRow idSequencesRow1 = idSequencesDataTable.FindBySeqName("Ports");
                portsRow.ID = idSequencesRow1.ID;
                idSequencesRow1.ID = idSequencesRow1.ID + 1;
                // New ports are always placed under parent ID 1.
                portsRow.ParentID = 1;
                DataSetOPC.IDSequencesRow idSequencesRow2 = idSequencesDataTable.FindBySeqName("$Ports");
                portsRow.Sequence = idSequencesRow2.ID;
                idSequencesRow2.ID = idSequencesRow2.ID + 1;
                // The counters are written here, before the port row itself is saved.
                m_compMDB.UpdateData_IDSequences();
                if (rBtnASCII.Checked == true)
                    portsRow.TransmissionMode = 0;
                else
                    portsRow.TransmissionMode = 1;
                // These fields have no controls on this form and get fixed values.
                portsRow.ByteSize = 8;
                portsRow.OutxCtsFlow = false;
                portsRow.RtsControl = 0;
                portsRow.EndEdit();

                portsDataTable.AddPortsRow(portsRow);

                if (m_compMDB.UpdateData_Ports() == true)
                {
                    IsModifiedState(false);
                    // From here the form edits the saved row: the node gets the name, a regular
                    // font, the port image and the ID as its Tag.
                    m_ID = portsRow.ID;
                    m_inTreeNode.Text = txtName.Text;
                    m_inTreeNode.NodeFont = new Font(treeView.Font, FontStyle.Regular);
                    m_inTreeNode.ImageIndex = (int)ImgList_TreeView.Ports;
                    m_inTreeNode.SelectedImageIndex = (int)ImgList_TreeView.Ports;
                    m_inTreeNode.Tag = m_ID;
                    // Clearing m_IsNew switches Apply, Reset and close to edit mode and keeps the
                    // node when the form closes.
                    m_IsNew = false;
                    RefreshConfiguration();
                }
                else
                {
                    // Takes the unsaved row back out of the table so it is not left in the data
                    // set.
                    portsDataTable.RemovePortsRow(portsRow);
                    string mstr_ErrorString = "Failed to add new port.";
                    string mstr_ErrorTitle = "Error";

                    MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                string mstr_ErrorString = ex.Message;
                string mstr_ErrorTitle = "Exception";

                MessageBox.Show(mstr_ErrorString, mstr_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Also fires when ASCII is picked, because checking ASCII unchecks RTU in the same group.
        /// </summary>
        private void rBtnRTU_CheckedChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }
    }
}
