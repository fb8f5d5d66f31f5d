/*
 * Edits one device record of the OPC configuration. The form loads a row from the Devices table of
 * the shared CompMDB dataset into its controls, tracks whether the user has changed anything, and
 * writes the controls back into that row or into a newly created one. Construction fills the fixed
 * combo items, the Load handler adds template and parameter names from the dataset and then fills
 * the controls, and Apply, Enter or the close prompt run validation before the save path. The
 * m_bRefreshConfiguration flag is raised while the code itself sets control values, so the change
 * handlers the controls share do not count those as user edits. The tree node selected at
 * construction stands for the device; it is renamed after a save, or removed when an unsaved new
 * device is reset or closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    public partial class FormDevices : Form
    {
        /// <summary>
        /// Primary key of the edited row in the Devices table. It is -1 until a new device has been
        /// saved, after which NewOne copies the generated ID here.
        /// </summary>
        private int m_ID;
        /// <summary>
        /// Tree shared with the owning window. The selected node's parent path goes into error
        /// messages, and the device's node is renamed after saving.
        /// </summary>
        private TreeView treeView;
        /// <summary>
        /// Status label of the owning window, written only when the device row cannot be found.
        /// </summary>
        private ToolStripStatusLabel StatusLabelInfo;
        /// <summary>
        /// Dataset holder that both save paths write through, using UpdateData_Devices and
        /// UpdateData_IDSequences.
        /// </summary>
        private CompMDB m_compMDB;

        /// <summary>
        /// True while RefreshConfiguration or InitialConfiguration sets control values;
        /// IsModifiedState ignores every call during that time.
        /// </summary>
        private bool m_bRefreshConfiguration;
        /// <summary>
        /// True while the form edits a device that is not yet in the table. It chooses NewOne over
        /// ApplyDataSet and decides what Reset and closing do to the tree node.
        /// </summary>
        private bool m_IsNew;
        /// <summary>
        /// Tree node that was selected when the form was built. For a new device this is the node
        /// that Reset or close removes, and its parent's Tag supplies the ParentID.
        /// </summary>
        private TreeNode m_inTreeNode;
        /// <summary>
        /// Set by IsModifiedState on the first user change and cleared only when the configuration
        /// is reloaded or initialised; ConfirmApply reads it when the form closes.
        /// </summary>
        private bool m_bIsModified;

        /// <summary>
        /// Opens the editor on an existing device with the given ID. The ref parameters are only
        /// copied into fields, so the form shares the same dataset, tree and label objects as the
        /// caller.
        /// </summary>
        public FormDevices(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            // Must run first because it creates the controls and wires the change handlers, and
            // those handlers already fire during InitialControl.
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
        /// Opens the editor for a device that does not exist yet. The currently selected tree node
        /// is taken as its placeholder, and m_ID stays -1 until NewOne succeeds.
        /// </summary>
        public FormDevices(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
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
        /// Sets the fixed layout and fixed list entries. The IP group is hidden and every group
        /// below it moves up by 65 pixels; for example, the type group moves from y=145 to y=80.
        /// Setting SelectedIndex here fires the shared handlers and can enable Apply, so the Load
        /// handler must reset that state afterwards.
        /// </summary>
        private void InitialControl()
        {
            gbxIP.Visible = false;
            gbxIP.Enabled = false;
            labAddress.Text = "Address:";
            labAddress.Location = new Point(211, labAddress.Location.Y);
            timeoutGroupBox.Location = new Point(timeoutGroupBox.Location.X, timeoutGroupBox.Location.Y - 65);
            TypeGroupBox.Location = new Point(TypeGroupBox.Location.X, TypeGroupBox.Location.Y - 65);
            OptimizationGroupBox.Location = new Point(OptimizationGroupBox.Location.X, OptimizationGroupBox.Location.Y - 65);
            templateGroupBox.Location = new Point(templateGroupBox.Location.X, templateGroupBox.Location.Y - 65);
            chbxUseTemplate.Location = new Point(chbxUseTemplate.Location.X, chbxUseTemplate.Location.Y - 65);

            // These '<Not Assigned>' entries sit at index 0, which is why dataset rows later map
            // to combo index row+1.
            cbxSimple.Items.Add("<Not Assigned>");
            cbxParameterized.Items.Add("<Not Assigned>");
            cbxSimple.SelectedIndex = 0;
            cbxParameterized.SelectedIndex = 0;

            cbxSimple.Enabled = true;
            cbxParameterized.Enabled = false;
            txtStarAddrBase.Enabled = false;

            chbxUseTemplate.Checked = false;
            templateGroupBox.Enabled = chbxUseTemplate.Checked;
            radioSimple.Checked = true;

            // Each type's position in this list is the value stored in the Type column, so the
            // order must stay fixed. Index 0 'Custom' is the only type that uses the Parameters
            // list, and index 8 is the default.
            cbxType.Items.Add("Custom");
            cbxType.Items.Add("184");
            cbxType.Items.Add("384");
            cbxType.Items.Add("484");
            cbxType.Items.Add("584");
            cbxType.Items.Add("584L");
            cbxType.Items.Add("884");
            cbxType.Items.Add("Micro 84");
            cbxType.Items.Add("Other (any)");
            cbxType.Items.Add("984");
            cbxType.Items.Add("Quantum");
            cbxType.Items.Add("ModCell");
            cbxType.SelectedIndex = 8;

            cbxParameters.Items.Add("<Not Assigned>");
            cbxParameters.SelectedIndex = 0;
        }

        /// <summary>
        /// Template and parameter names must be added before the configuration is loaded, because
        /// RefreshConfiguration picks combo items by row position. An exception from either step is
        /// shown in a message box instead of ending the form.
        /// </summary>
        private void FormDevices_Load(object sender, EventArgs e)
        {
            try
            {
                RefreshComboBox();

                if (m_IsNew)
                    InitialConfiguration();
                else
                    RefreshConfiguration();
            }
            catch (Exception exc)
            {
                string message = exc.Message;
                string caption = "Exception";
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Appends names from the two template tables and the DeviceParameters table after the
        /// placeholder entries, in table row order. Row i of a table therefore sits at combo index
        /// i+1; for example, the third simple template (row 2) is item 3. Items are never cleared
        /// here, so a second call would add duplicates.
        /// </summary>
        private void RefreshComboBox()
        {
            int i;
            DataSetOPC.Template1FoldersRootDataTable SimpleTable = m_compMDB.dataSet.Template1FoldersRoot;
            for (i = 0; i < SimpleTable.Rows.Count; i++)
            {
                DataSetOPC.Template1FoldersRootRow SimpleRow = SimpleTable[i];
                cbxSimple.Items.Add(SimpleRow.Name);
            }

            DataSetOPC.Template2FoldersRootDataTable paramTable = m_compMDB.dataSet.Template2FoldersRoot;
            for (i = 0; i < paramTable.Rows.Count; i++)
            {
                DataSetOPC.Template2FoldersRootRow paramRow = paramTable[i];
                cbxParameterized.Items.Add(paramRow.Name);
            }

            DataSetOPC.DeviceParametersDataTable parameterTable = m_compMDB.dataSet.DeviceParameters;
            for (i = 0; i < parameterTable.Rows.Count; i++)
            {
                DataSetOPC.DeviceParametersRow parameterRow = parameterTable[i];
                cbxParameters.Items.Add(parameterRow.Name);
            }
        }

        // Refresh the configuration and status
        private void RefreshConfiguration()
        {
            // The dirty flag is cleared and the refresh flag raised before any control is set, so
            // the handlers those settings trigger are not taken as user edits.
            m_bIsModified = false;
            m_bRefreshConfiguration = true;

            int i;
            // The filter compares ID with a quoted literal. Only a single match is used; zero or
            // several matches leave the controls unchanged and report on the status bar.
            DataRow[] rows = m_compMDB.dataSet.Devices.Select("ID = '" + m_ID.ToString() + "'");
            if (rows.Length == 1)
            {
                DataSetOPC.DevicesRow row = (DataSetOPC.DevicesRow)rows[0];
                chbxSimulate.Checked = row.Simulate;
                txtName.Text = row.Name;
                numUpDownAddress.Value = row.Address;
                txtRead.Text = row.ReadTimeout.ToString();
                txtWrite.Text = row.WriteTimeout.ToString();
                txtTimeoutToSuspend.Text = row.TimeoutsToSuspend.ToString();
                txtSuspendPeriod.Text = row.SuspendPeriod.ToString();
                txtStarAddrBase.Text = row.StartingAddressBase.ToString();
                // The hidden Checksum box mirrors whether the starting address base is exactly 1.
                // Its state is not written back by either save path.
                if (row.StartingAddressBase == 1)
                    chbxChecksum.Checked = true;
                else
                    chbxChecksum.Checked = false;
                txtBits.Text = row.MaxMergeBits.ToString();
                txtWords.Text = row.MaxMergeWords.ToString();

                // Types outside the 0–11 range of the list fall back to index 8, 'Other (any)'.
                if (row.Type <= 11 && row.Type >= 0)
                    cbxType.SelectedIndex = row.Type;
                else
                    cbxType.SelectedIndex = 8;

                // Only a Custom device (type 0) can have a parameter set. The loop looks for the
                // row whose ID equals the stored Parameters value and selects it at i+1. On each
                // miss it selects the placeholder, so an unmatched or null value ends on index 0.
                // With an empty parameter table the body never runs and the current selection
                // stays.
                if (row.Type == 0)
                {
                    DataSetOPC.DeviceParametersDataTable ParameterTable = m_compMDB.dataSet.DeviceParameters;
                    for (i = 0; i < ParameterTable.Rows.Count; i++)
                    {
                        DataSetOPC.DeviceParametersRow ParameterRow = ParameterTable[i];
                        if (!row.IsParametersNull() && row.Parameters == ParameterRow.ID)
                        {
                            cbxParameters.SelectedIndex = (i + 1);
                            break;
                        }
                        else
                            cbxParameters.SelectedIndex = 0;
                    }
                }
                else
                    cbxParameters.SelectedIndex = 0;

                // UseTemplateSimple is tested before UseTemplateParam, so if both were set the
                // simple template wins. Checking chbxUseTemplate fires its handler, which enables
                // the template group.
                if (row.UseTemplateSimple)
                {
                    chbxUseTemplate.Checked = true;
                    radioSimple.Checked = true;
                    radioParameterized.Checked = false;
                    // Same i+1 mapping as the parameter lookup; an ID not found in the table
                    // leaves '<Not Assigned>' selected.
                    DataSetOPC.Template1FoldersRootDataTable SimpleTable = m_compMDB.dataSet.Template1FoldersRoot;
                    for (i = 0; i < SimpleTable.Rows.Count; i++)
                    {
                        DataSetOPC.Template1FoldersRootRow SimpleRow = SimpleTable[i];
                        if (row.TemplateIDSimple == SimpleRow.ID)
                        {
                            cbxSimple.SelectedIndex = i + 1;
                            break;
                        }
                        else
                            cbxSimple.SelectedIndex = 0;
                    }
                }
                else if (row.UseTemplateParam)
                {
                    chbxUseTemplate.Checked = true;
                    radioSimple.Checked = false;
                    radioParameterized.Checked = true;
                    // Same lookup for parameterized templates, again mapping table row i to combo
                    // item i+1.
                    DataSetOPC.Template2FoldersRootDataTable paramTable = m_compMDB.dataSet.Template2FoldersRoot;
                    for (i = 0; i < paramTable.Rows.Count; i++)
                    {
                        DataSetOPC.Template2FoldersRootRow paramRow = paramTable[i];
                        if (row.TemplateIDParam == paramRow.ID)
                        {
                            cbxParameterized.SelectedIndex = i + 1;
                            break;
                        }
                        else
                            cbxParameterized.SelectedIndex = 0;
                    }
                }
                else
                {
                    // Enabled is set directly for the case where the box was already unchecked,
                    // since then no CheckedChanged event fires.
                    chbxUseTemplate.Checked = false;
                    templateGroupBox.Enabled = chbxUseTemplate.Checked;
                    radioSimple.Checked = true;
                    cbxSimple.SelectedIndex = 0;
                    cbxParameterized.SelectedIndex = 0;
                }
            }
            else
                StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";

            // The refresh flag is lowered first so this call takes effect and disables Apply and
            // Reset, and a freshly loaded record starts clean.
            m_bRefreshConfiguration = false;
            IsModifiedState(false);
        }

        /// <summary>
        /// Lets the owning window reuse this form for another device: it switches the ID and
        /// reloads all controls from that device's row.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            RefreshConfiguration();
        }

        /// <summary>
        /// Central dirty-state switch used by every change handler. It does nothing while the code
        /// itself is filling controls; otherwise Apply and Reset follow the argument. Passing false
        /// never clears m_bIsModified; only the reload and initialise methods clear it.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (m_bRefreshConfiguration == false)
            {
                btnApply.Enabled = i_bModified;
                btnReset.Enabled = i_bModified;
                if (i_bModified == true)
                    m_bIsModified = true;
            }
        }

        /// <summary>
        /// Saves the controls into the existing row. The order of steps matters: validation, then a
        /// sibling name check, then the field copy inside BeginEdit/EndEdit, then the database
        /// write. Only after a successful write come the sequence bump, tree rename and reload. On
        /// any failure, including exceptions from conversion or the database layer, it shows a
        /// message box and returns false.
        /// </summary>
        private bool ApplyDataSet()
        {
            try
            {
                if (CheckInputName() == false)
                    return false;

                DataRow[] rows = m_compMDB.dataSet.Devices.Select("ID = '" + m_ID.ToString() + "'");
                if (rows.Length == 1)
                {
                    DataSetOPC.DevicesRow row = (DataSetOPC.DevicesRow)rows[0];
                    // A name clash is any other device (different ID) with the same ParentID and
                    // exactly the same name. The comparison is case-sensitive, so 'Pump1' and
                    // 'pump1' can coexist.
                    for (int i = 0; i < m_compMDB.dataSet.Devices.Rows.Count; i++)
                    {
                        if (m_compMDB.dataSet.Devices[i].ID != m_ID)
                        {
                            if (m_compMDB.dataSet.Devices[i].ParentID == row.ParentID)
                            {
                                if (txtName.Text == m_compMDB.dataSet.Devices[i].Name)
                                {
                                    // The message builds the device path from the parent of the
                                    // node currently selected in the tree.
                                    string message_exist = "Can't update Device '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text +
                                        "'. Device with the name you specified already exists. Specify a different Device name.";
                                    string caption_exist = "Error";
                                    MessageBox.Show(message_exist, caption_exist, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return false;
                                }
                            }
                        }
                    }

                    row.BeginEdit();
                    row.Name = txtName.Text;
                    row.Address = (int)numUpDownAddress.Value;
                    // CheckInputName has already parsed and range-checked these values, so the
                    // stored numbers lie within the ranges it enforces.
                    row.ReadTimeout = Convert.ToInt32(txtRead.Text);
                    row.WriteTimeout = Convert.ToInt32(txtWrite.Text);
                    row.SuspendPeriod = Convert.ToInt32(txtSuspendPeriod.Text);
                    row.TimeoutsToSuspend = Convert.ToInt32(txtTimeoutToSuspend.Text);
                    row.Simulate = chbxSimulate.Checked;
                    row.StartingAddressBase = Convert.ToInt32(txtStarAddrBase.Text);
                    row.MaxMergeBits = Convert.ToInt32(txtBits.Text);
                    row.MaxMergeWords = Convert.ToInt32(txtWords.Text);
                    // The list position is stored as the type code; see the item order in
                    // InitialControl.
                    row.Type = cbxType.SelectedIndex;

                    // Parameters are kept only for Custom devices with a real selection, and combo
                    // index k maps back to table row k-1. Every other case stores DB null.
                    if (row.Type == 0 && cbxParameters.SelectedIndex > 0)
                    {
                        DataSetOPC.DeviceParametersDataTable ParameterTable = m_compMDB.dataSet.DeviceParameters;
                        DataSetOPC.DeviceParametersRow ParameterRow = ParameterTable[cbxParameters.SelectedIndex - 1];
                        row.Parameters = ParameterRow.ID;
                    }
                    else
                    {
                        row.SetParametersNull();
                    }

                    // When templates are used, exactly one of the two template flags is set and
                    // the other template ID is nulled. SelectedIndex-1 cannot be -1 here, because
                    // CheckInputName rejects index 0 whenever the box is checked.
                    if (chbxUseTemplate.Checked)
                    {
                        if (radioSimple.Checked)
                        {
                            row.UseTemplateSimple = true;
                            row.UseTemplateParam = false;
                            DataSetOPC.Template1FoldersRootDataTable SimpleTable = m_compMDB.dataSet.Template1FoldersRoot;
                            DataSetOPC.Template1FoldersRootRow SimpleRow = SimpleTable[cbxSimple.SelectedIndex - 1];
                            row.TemplateIDSimple = SimpleRow.ID;
                            row.SetTemplateIDParamNull();
                        }
                        else
                        {
                            row.UseTemplateSimple = false;
                            row.UseTemplateParam = true;
                            DataSetOPC.Template2FoldersRootDataTable paramTable = m_compMDB.dataSet.Template2FoldersRoot;
                            DataSetOPC.Template2FoldersRootRow paramRow = paramTable[cbxParameterized.SelectedIndex - 1];
                            row.TemplateIDParam = paramRow.ID;
                            row.SetTemplateIDSimpleNull();
                        }
                    }
                    else
                    {
                        row.UseTemplateSimple = false;
                        row.UseTemplateParam = false;
                        row.SetTemplateIDSimpleNull();
                        row.SetTemplateIDParamNull();
                    }

                    row.EndEdit();
                    // After a successful write, the '$Devices' sequence is advanced and saved. The
                    // tree node is then renamed and the controls are reloaded from the stored row,
                    // which also turns Apply and Reset off again.
                    if (m_compMDB.UpdateData_Devices() == true)
                    {
                        m_compMDB.AddSequenceNum("$Devices");
                        m_compMDB.UpdateData_IDSequences();
                        IsModifiedState(false);
                        treeView.SelectedNode.Text = txtName.Text;
                        RefreshConfiguration();
                    }
                    else
                    {
                        string message_exist = "Failed to apply setting.";
                        string caption_exist = "Error";
                        MessageBox.Show(message_exist, caption_exist, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                else
                {
                    string message_exist = "Failed to apply setting. Can not get the information of database!";
                    string caption_exist = "Error";
                    MessageBox.Show(message_exist, caption_exist, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                string message = exc.Message;
                string caption = "Error";
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        /// <summary>
        /// Validates all entered values before either save path converts them. It shows one message
        /// box for the first problem and returns false. Besides the name, it checks timeouts,
        /// address base, template choice and merge limits.
        /// </summary>
        private bool CheckInputName()
        {
            if (txtName.Text.Length == 0)
            {
                string message = "Can't update Device '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
                string caption = "Error";
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // A device name must start with an ASCII letter. Encoding.ASCII turns any non-ASCII
            // character into '?', so such names fail here or in the loop below.
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(txtName.Text);
            if ((buffer[0] < 65 || buffer[0] > 90) && (buffer[0] < 97 || buffer[0] > 122))
            {
                string message_DevName = "Can't update Device '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. Device name contain invalid character(s).";
                string caption_DevName = "Error";
                MessageBox.Show(message_DevName, caption_DevName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // Each character must be a letter, digit or underscore. For example, 'Pump_2' passes,
            // while 'Pump 2' or 'Pump-2' is rejected.
            for (int i = 0; i < txtName.Text.Length; i++)
            {
                buffer = System.Text.Encoding.ASCII.GetBytes(txtName.Text.Substring(i, 1));
                if (((buffer[0] < 65 || buffer[0] > 90) && (buffer[0] < 97 || buffer[0] > 122) &&
                    (buffer[0] < 48 || buffer[0] > 57) && buffer[0] != 95) || buffer[0] == 32)
                {
                    string message_DevName = "Can't update Device '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. Device name contain invalid character(s).";
                    string caption_DevName = "Error";
                    MessageBox.Show(message_DevName, caption_DevName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }

            // Only these five boxes are tested for emptiness. Bits and Words are converted further
            // down without such a test; an empty value there makes Convert.ToInt32 throw, which
            // the callers' catch blocks turn into a message box.
            if (txtRead.Text.Length == 0 || txtWrite.Text.Length == 0 || txtSuspendPeriod.Text.Length == 0 ||
                txtTimeoutToSuspend.Text.Length == 0 || txtStarAddrBase.Text.Length == 0)
            {
                string message_Integers = "Please enter an integer.";
                string caption_Integers = "Error";
                MessageBox.Show(message_Integers, caption_Integers, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            int c_read = Convert.ToInt32(txtRead.Text);
            int c_write = Convert.ToInt32(txtWrite.Text);
            // Read and write timeouts must be 1–60000 ms. The five-character boxes allow up to
            // 99999, so a value such as 70000 is rejected here.
            if (c_read < 1 || c_read > 60000 || c_write < 1 || c_write > 60000)
            {
                string message_Integers = "Please enter an integer between 1 and 60000.";
                string caption_Integers = "Error";
                MessageBox.Show(message_Integers, caption_Integers, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            int c_suspend_period = Convert.ToInt32(txtSuspendPeriod.Text);
            // The suspend period may be 0–3600000 ms. Its box holds seven digits, so values up to
            // 9999999 reach this check.
            if( c_suspend_period < 0 || c_suspend_period > 3600000)
            {
                string message_Integers = "Please enter an integer between 0 and 3600000.";
                string caption_Integers = "Error";
                MessageBox.Show(message_Integers, caption_Integers, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            int c_time_out = Convert.ToInt32(txtTimeoutToSuspend.Text);
            // Timeouts-to-suspend must be 0–100; the value is typed into a three-digit box.
            if (c_time_out < 0 || c_time_out > 100)
            {
                string message_Integers = "Please enter an integer between 0 and 100.";
                string caption_Integers = "Error";
                MessageBox.Show(message_Integers, caption_Integers, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // The start address base must be 0–65535.
            int c_addr = Convert.ToInt32(txtStarAddrBase.Text);
            if (c_addr < 0 || c_addr > 65535)
            {
                string message_addr = "Please enter an integer between 0 and 65535.";
                string caption_addr = "Error";
                MessageBox.Show(message_addr, caption_addr, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // Check the template
            if (chbxUseTemplate.Checked)
            {
                // Only the template type chosen by the radio buttons must have a real entry, since
                // index 0 is the '<Not Assigned>' placeholder. This check is what lets the save
                // paths index the template table with SelectedIndex-1.
                if (radioSimple.Checked)
                {
                    if (cbxSimple.SelectedIndex == 0)
                    {
                        string message_template = "No template is selected. Please choose a template and try again.";
                        string caption_template = "Error";
                        MessageBox.Show(message_template, caption_template, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                else
                {
                    if (cbxParameterized.SelectedIndex == 0)
                    {
                        string message_template = "No template is selected. Please choose a template and try again.";
                        string caption_template = "Error";
                        MessageBox.Show(message_template, caption_template, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
            }

            // The merge limits for gaps between addresses are at most 2040 bits and 127 words.
            int c_bits = Convert.ToInt32(txtBits.Text);
            if (c_bits < 0 || c_bits > 2040)
            {
                string message_template = "Please enter an integer between 0 and 2040.";
                string caption_template = "Error";
                MessageBox.Show(message_template, caption_template, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            int c_words = Convert.ToInt32(txtWords.Text);
            if (c_words < 0 || c_words > 127)
            {
                string message_template = "Please enter an integer between 0 and 127.";
                string caption_template = "Error";
                MessageBox.Show(message_template, caption_template, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps the template controls in line with the radio choice. The simple list is usable
        /// with the simple option; the parameterized list and start address base are usable only
        /// with the other option. Only radioSimple has this handler, because the two buttons share
        /// a container and checking one unchecks the other.
        /// </summary>
        private void radioSimple_CheckedChanged(object sender, EventArgs e)
        {
            if (radioSimple.Checked)
            {
                cbxSimple.Enabled = true;
                cbxParameterized.Enabled = false;
                txtStarAddrBase.Enabled = false;
            }
            else
            {
                cbxSimple.Enabled = false;
                cbxParameterized.Enabled = true;
                txtStarAddrBase.Enabled = true;
            }
            IsModifiedState(true);
        }

        private void chbxUseTemplate_CheckedChanged(object sender, EventArgs e)
        {
            // The whole template group follows the Use template box.
            templateGroupBox.Enabled = chbxUseTemplate.Checked;
            IsModifiedState(true);
        }

        /// <summary>
        /// Key filter for the numeric boxes. Digits and Backspace pass, and every other key is
        /// swallowed except Enter. Enter runs the same save as the Apply button when Apply is
        /// enabled and is then passed on. Pasted text does not go through KeyPress and is not
        /// filtered here.
        /// </summary>
        private void txtTimeout_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo('0') >= 0 && e.KeyChar.CompareTo('9') <= 0)
                e.Handled = false;
            else
            {
                if (e.KeyChar == '\r')
                {
                    if (btnApply.Enabled == true)
                    {
                        if (m_IsNew == true)
                            NewOne();
                        else
                            ApplyDataSet();
                    }
                    e.Handled = false;
                }
                else if (e.KeyChar == (char)Keys.Back)
                    e.Handled = false;
                else
                    e.Handled = true;
            }
        }

        private void chbxSimulate_CheckedChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        /// <summary>
        /// Shared by every text box, so any edit outside a refresh enables Apply and Reset.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        /// <summary>
        /// Also wired to the port field.
        /// </summary>
        private void numUpDownAddress_ValueChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        // Handle ComboBox item changes
        private void cbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        /// <summary>
        /// Also wired to the port field; it passes Enter on to the shared save trigger.
        /// </summary>
        private void numUpDownAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void chbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void cbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void radio_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        /// <summary>
        /// Enter saves only while Apply is enabled, that is, after a change or for a new device.
        /// New devices go to NewOne and existing ones to ApplyDataSet. The key itself is not marked
        /// handled.
        /// </summary>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (btnApply.Enabled == true)
                {
                    if (m_IsNew == true)
                        NewOne();
                    else
                        ApplyDataSet();
                }
            }
        }

        /// <summary>
        /// For an existing device, Reset reloads the stored row and discards edits. For a new one
        /// it abandons the device: the parent node is selected first, then the placeholder node is
        /// removed.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (m_IsNew == false)
                RefreshConfiguration();
            else
            {
                treeView.SelectedNode = m_inTreeNode.Parent;
                if (m_inTreeNode.Parent != null)
                    m_inTreeNode.Remove();
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Chooses insert or update by m_IsNew. The boolean result is not used, because the
            // called methods report their own failures.
            if (m_IsNew == true)
                NewOne();
            else
                ApplyDataSet();
        }

        // Sets the initial configuration of a new device
        private void InitialConfiguration()
        {
            // The refresh flag is raised so these default values do not count as user edits.
            m_bRefreshConfiguration = true;

            txtName.Text = "NewDevice";
            chbxSimulate.Checked = false;
            numUpDownAddress.Value = 1;
            txtRead.Text = "1000";
            txtWrite.Text = "1000";
            txtSuspendPeriod.Text = "60000";
            txtTimeoutToSuspend.Text = "3";

            chbxUseTemplate.Checked = false;
            radioSimple.Checked = true;
            cbxSimple.SelectedIndex = 0;
            cbxParameterized.SelectedIndex = 0;
            txtStarAddrBase.Text = "0";
            txtBits.Text = "160";
            txtWords.Text = "5";
            cbxParameters.SelectedIndex = 0;
            cbxType.SelectedIndex = 8;

            // The hidden IP, port and delay controls get defaults here, but neither save path
            // copies them into the row.
            userCtl_IP.IP = "255.255.255.0";
            numUD_Port.Value = new decimal(502);
            txtDelay.Text = "0";

            m_bRefreshConfiguration = false;
            // Apply and Reset are enabled directly because a new device has nothing stored yet and
            // must be savable without further edits. m_bIsModified stays false.
            btnApply.Enabled = true;
            btnReset.Enabled = true;
            m_bIsModified = false;
        }

        /// <summary>
        /// Public so the owning window can put the cursor in the name box.
        /// </summary>
        public void Focus_txtName()
        {
            txtName.Focus();
        }

        /// <summary>
        /// On close, an existing device gets the save prompt, while a device that was never saved
        /// loses its placeholder node. Once NewOne succeeds, m_IsNew is false and the node stays.
        /// BeginUpdate/EndUpdate keep the tree from redrawing during the removal.
        /// </summary>
        private void FormDevices_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_IsNew == false)
                ConfirmApply();

            if (m_IsNew == true)
            {
                treeView.BeginUpdate();
                if (m_inTreeNode.Parent != null)
                    m_inTreeNode.Remove();
                treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Asks whether to save only when the user changed something since the last load. Yes runs
        /// the same save path as Apply; the form has already closed by then either way.
        /// </summary>
        private void ConfirmApply()
        {
            if (m_bIsModified == true)
            {
                string message = "The data has been changed.\nDo you want to save the changes?";
                string caption = "Confirm";
                if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (m_IsNew == true)
                        NewOne();
                    else
                        ApplyDataSet();
                }
            }
        }

        /// <summary>
        /// Inserts the new device. It validates, checks the name against all devices under the
        /// parent folder, copies the fields, assigns IDs from the sequence rows, then writes to the
        /// database. On success the placeholder node becomes a real device node and the form
        /// switches to edit mode.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (CheckInputName() == false)
                    return false;

                for (int i = 0; i < m_compMDB.dataSet.Devices.Rows.Count; i++)
                {
                    // The parent node's Tag holds the parent ID as an int. The new row is not in
                    // the table yet, so unlike ApplyDataSet no self-exclusion is needed.
                    if (m_compMDB.dataSet.Devices[i].ParentID == (int)m_inTreeNode.Parent.Tag)
                    {
                        if (txtName.Text == m_compMDB.dataSet.Devices[i].Name)
                        {
                            string message_exist = "Can't insert Device '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text +
                                "'. Device with the name you specified already exists. Specify a different Device name.";
                            string caption_exist = "Error";
                            MessageBox.Show(message_exist, caption_exist, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return false;
                        }
                    }
                }

                DataSetOPC.IDSequencesDataTable sequence_table = m_compMDB.dataSet.IDSequences;
                DataSetOPC.DevicesDataTable table = m_compMDB.dataSet.Devices;

                DataSetOPC.DevicesRow row = table.NewDevicesRow();
                row.BeginEdit();
                row.Name = txtName.Text;
                row.Address = (int)numUpDownAddress.Value;
                row.ReadTimeout = Convert.ToInt32(txtRead.Text);
                row.WriteTimeout = Convert.ToInt32(txtWrite.Text);
                row.SuspendPeriod = Convert.ToInt32(txtSuspendPeriod.Text);
                row.TimeoutsToSuspend = Convert.ToInt32(txtTimeoutToSuspend.Text);
                row.Simulate = chbxSimulate.Checked;
                row.StartingAddressBase = Convert.ToInt32(txtStarAddrBase.Text);
                row.MaxMergeBits = Convert.ToInt32(txtBits.Text);
                row.MaxMergeWords = Convert.ToInt32(txtWords.Text);
                row.Type = cbxType.SelectedIndex;

                if (row.Type == 0 && cbxParameters.SelectedIndex > 0)
                {
                    DataSetOPC.DeviceParametersDataTable ParameterTable = m_compMDB.dataSet.DeviceParameters;
                    // Same k-1 mapping from combo index to table row as in ApplyDataSet.
                    DataSetOPC.DeviceParametersRow ParameterRow = ParameterTable[cbxParameters.SelectedIndex - 1];
                    row.Parameters = ParameterRow.ID;
                }
                else
                {
                    row.SetParametersNull();
                }

                if (chbxUseTemplate.Checked)
                {
                    if (radioSimple.Checked)
                    {
                        row.UseTemplateSimple = true;
                        row.UseTemplateParam = false;
                        DataSetOPC.Template1FoldersRootDataTable SimpleTable = m_compMDB.dataSet.Template1FoldersRoot;
                        DataSetOPC.Template1FoldersRootRow SimpleRow = SimpleTable[cbxSimple.SelectedIndex - 1];
                        row.TemplateIDSimple = SimpleRow.ID;
                        row.SetTemplateIDParamNull();
                    }
                    else
                    {
                        row.UseTemplateSimple = false;
                        row.UseTemplateParam = true;
                        DataSetOPC.Template2FoldersRootDataTable paramTable = m_compMDB.dataSet.Template2FoldersRoot;
                        DataSetOPC.Template2FoldersRootRow paramRow = paramTable[cbxParameterized.SelectedIndex - 1];
                        row.TemplateIDParam = paramRow.ID;
                        row.SetTemplateIDSimpleNull();
                    }
                }
                else
                {
                    row.UseTemplateSimple = false;
                    row.UseTemplateParam = false;
                    row.SetTemplateIDSimpleNull();
                    row.SetTemplateIDParamNull();
                }

                // Example: if the 'Devices' sequence holds 42, the row gets ID 42 and the sequence
                // becomes 43. '$Devices' is advanced the same way for the Sequence column. Both
                // counters are saved before the row is written, so they stay advanced even when
                // the insert fails.
                DataSetOPC.IDSequencesRow sequence_row = sequence_table.FindBySeqName("Devices");
                row.ID = sequence_row.ID;
                sequence_row.ID += 1;                
                row.ParentID = (int)m_inTreeNode.Parent.Tag;

                DataSetOPC.IDSequencesRow sequence_row_2 = sequence_table.FindBySeqName("$Devices");
                row.Sequence = sequence_row_2.ID;
                sequence_row_2.ID += 1;
                m_compMDB.UpdateData_IDSequences();

                row.EndEdit();
                // The row joins the table only after EndEdit. If the database write fails, it is
                // removed again so the dataset matches the database.
                table.AddDevicesRow(row);
                if (m_compMDB.UpdateData_Devices() == true)
                {
                    IsModifiedState(false);
                    // The node takes the new ID in its Tag, a regular font and the device icon.
                    // Clearing m_IsNew routes later saves through ApplyDataSet and keeps the node
                    // when the form closes.
                    m_ID = row.ID;
                    m_inTreeNode.Text = txtName.Text;
                    m_inTreeNode.NodeFont = new Font(treeView.Font, FontStyle.Regular);
                    m_inTreeNode.ImageIndex = (int)ImgList_TreeView.Devices;
                    m_inTreeNode.SelectedImageIndex = (int)ImgList_TreeView.Devices;
                    m_inTreeNode.Tag = m_ID;
                    m_IsNew = false;
                    RefreshConfiguration();
                }
                else
                {
                    table.RemoveDevicesRow(row);
                    string message_exist = "Failed to add new device.";
                    string caption_exist = "Error";
                    MessageBox.Show(message_exist, caption_exist, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                string message = exc.Message;
                string caption = "Exception";
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        /// <summary>
        /// Parameters can be chosen only for the Custom type (index 0), matching the save paths,
        /// which store Parameters only for type 0. The Items.Count check skips the toggle while the
        /// list is empty.
        /// </summary>
        private void cbxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxType.Items.Count > 0)
            {
                if (cbxType.SelectedIndex == 0)
                {
                    cbxParameters.Enabled = true;
                }
                else
                {
                    cbxParameters.Enabled = false;
                }
            }
            
            IsModifiedState(true);
        }

        /// <summary>
        /// Fired by the IP control when its address changes; it counts as a user edit.
        /// </summary>
        private void userCtl_IP_IP_Changed()
        {
            IsModifiedState(true);
        }

        /// <summary>
        /// Enter inside the IP control saves the same way as in the other fields.
        /// </summary>
        private void userCtl_IP_IP_KeyPress(KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        /// <summary>
        /// The checkbox only marks the form as changed; its value is not saved.
        /// </summary>
        private void chbxChecksum_CheckedChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }
    }
}
