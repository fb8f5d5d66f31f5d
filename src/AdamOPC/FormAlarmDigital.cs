/*
 * Edits one row of the DigitalAlarmDefinitions table in a shared CompMDB dataset: either an
 * existing row picked by ID, or a new row for a placeholder tree node that is selected when the
 * form is built. Row fields are copied into the controls by RefreshConfiguration, or defaults are
 * set by InitialConfiguration, and any later control change marks the form modified through
 * IsModifiedState. Apply, Enter, or Yes on close writes the controls back through ApplyDataSet for
 * an existing row or NewOne for an insert, and both save through CompMDB. Update rate is shown in
 * milliseconds and stored in seconds.
 */
namespace AdamOPC
{
    using Advantech.CompOPC;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormAlarmDigital : System.Windows.Forms.Form
    {
        private Button btnReset;
        private Button btnApply;
        private PictureBox pictureBox1;
        private TextBox txtName;
        private Label labUpdateRate;
        private NumericUpDown numUD_UpdateRate;
        private GroupBox gbxDigital;
        private ComboBox cbxValue;
        private NumericUpDown numUD_Severity;
        private CheckBox chbxReturnNormal;
        private CheckBox chbxAck;
        private CheckBox chbxEnable;
        private Label labSeverity;
        private Label labMessageBody;
        private Label labValue;
        private TextBox txtMessageBody;
        private TextBox txtReturnNormal;
        private Label labAck;
        private Panel panelDigital;
        private IContainer components = null;

        /// <summary>
        /// ID of the row being edited; -1 for a new definition until NewOne stores the ID it
        /// assigned.
        /// </summary>
        private int m_ID;
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        private CompMDB m_compMDB;
        /// <summary>
        /// True while code fills the controls, so the change events those assignments raise do not
        /// mark the form modified.
        /// </summary>
        private bool m_bRefreshConfiguration;
        /// <summary>
        /// Chooses NewOne over ApplyDataSet on apply, and placeholder removal over ConfirmApply on
        /// close; NewOne clears it once the insert is saved.
        /// </summary>
        private bool m_IsNew;
        /// <summary>
        /// Tree node selected when the form was built; for a new definition this is the placeholder
        /// that NewOne renames and tags, or that Reset and close remove.
        /// </summary>
        private TreeNode m_inTreeNode;
        /// <summary>
        /// Set only by user edits through IsModifiedState and cleared on reload; ConfirmApply reads
        /// it to decide whether to ask before closing.
        /// </summary>
        private bool m_bIsModified;

        #region {Windows Form Designer}
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets the value limits the rest of the form relies on: update rate
        /// 50 to 100000000 ms, and severity 1 to 1000 with a default of 500.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label labName;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAlarmDigital));
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.labUpdateRate = new System.Windows.Forms.Label();
            this.numUD_UpdateRate = new System.Windows.Forms.NumericUpDown();
            this.gbxDigital = new System.Windows.Forms.GroupBox();
            this.panelDigital = new System.Windows.Forms.Panel();
            this.labValue = new System.Windows.Forms.Label();
            this.cbxValue = new System.Windows.Forms.ComboBox();
            this.txtReturnNormal = new System.Windows.Forms.TextBox();
            this.numUD_Severity = new System.Windows.Forms.NumericUpDown();
            this.txtMessageBody = new System.Windows.Forms.TextBox();
            this.chbxReturnNormal = new System.Windows.Forms.CheckBox();
            this.labMessageBody = new System.Windows.Forms.Label();
            this.chbxAck = new System.Windows.Forms.CheckBox();
            this.labSeverity = new System.Windows.Forms.Label();
            this.labAck = new System.Windows.Forms.Label();
            this.chbxEnable = new System.Windows.Forms.CheckBox();
            labName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_UpdateRate)).BeginInit();
            this.gbxDigital.SuspendLayout();
            this.panelDigital.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_Severity)).BeginInit();
            this.SuspendLayout();
            // 
            // labName
            // 
            labName.AutoSize = true;
            labName.Location = new System.Drawing.Point(56, 21);
            labName.Name = "labName";
            labName.Size = new System.Drawing.Size(35, 12);
            labName.TabIndex = 56;
            labName.Text = "Name:";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 59;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 60;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 42);
            this.pictureBox1.TabIndex = 58;
            this.pictureBox1.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 57;
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labUpdateRate
            // 
            this.labUpdateRate.AutoSize = true;
            this.labUpdateRate.Location = new System.Drawing.Point(13, 69);
            this.labUpdateRate.Name = "labUpdateRate";
            this.labUpdateRate.Size = new System.Drawing.Size(82, 12);
            this.labUpdateRate.TabIndex = 61;
            this.labUpdateRate.Text = "Update rate(ms):";
            // 
            // numUD_UpdateRate
            // 
            this.numUD_UpdateRate.Location = new System.Drawing.Point(110, 67);
            this.numUD_UpdateRate.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numUD_UpdateRate.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numUD_UpdateRate.Name = "numUD_UpdateRate";
            this.numUD_UpdateRate.Size = new System.Drawing.Size(106, 22);
            this.numUD_UpdateRate.TabIndex = 62;
            this.numUD_UpdateRate.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numUD_UpdateRate.ValueChanged += new System.EventHandler(this.numUD_ValueChanged);
            // 
            // gbxDigital
            // 
            this.gbxDigital.Controls.Add(this.panelDigital);
            this.gbxDigital.Controls.Add(this.chbxEnable);
            this.gbxDigital.Location = new System.Drawing.Point(15, 95);
            this.gbxDigital.Name = "gbxDigital";
            this.gbxDigital.Size = new System.Drawing.Size(394, 152);
            this.gbxDigital.TabIndex = 63;
            this.gbxDigital.TabStop = false;
            this.gbxDigital.Text = "Digital alarm definition";
            // 
            // panelDigital
            // 
            this.panelDigital.Controls.Add(this.labValue);
            this.panelDigital.Controls.Add(this.cbxValue);
            this.panelDigital.Controls.Add(this.txtReturnNormal);
            this.panelDigital.Controls.Add(this.numUD_Severity);
            this.panelDigital.Controls.Add(this.txtMessageBody);
            this.panelDigital.Controls.Add(this.chbxReturnNormal);
            this.panelDigital.Controls.Add(this.labMessageBody);
            this.panelDigital.Controls.Add(this.chbxAck);
            this.panelDigital.Controls.Add(this.labSeverity);
            this.panelDigital.Controls.Add(this.labAck);
            this.panelDigital.Location = new System.Drawing.Point(3, 43);
            this.panelDigital.Name = "panelDigital";
            this.panelDigital.Size = new System.Drawing.Size(385, 103);
            this.panelDigital.TabIndex = 63;
            // 
            // labValue
            // 
            this.labValue.AutoSize = true;
            this.labValue.Location = new System.Drawing.Point(1, 6);
            this.labValue.Name = "labValue";
            this.labValue.Size = new System.Drawing.Size(35, 12);
            this.labValue.TabIndex = 61;
            this.labValue.Text = "Value:";
            // 
            // cbxValue
            // 
            this.cbxValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxValue.FormattingEnabled = true;
            this.cbxValue.Location = new System.Drawing.Point(1, 31);
            this.cbxValue.Name = "cbxValue";
            this.cbxValue.Size = new System.Drawing.Size(107, 20);
            this.cbxValue.TabIndex = 62;
            this.cbxValue.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            this.cbxValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // txtReturnNormal
            // 
            this.txtReturnNormal.Location = new System.Drawing.Point(114, 71);
            this.txtReturnNormal.MaxLength = 50;
            this.txtReturnNormal.Name = "txtReturnNormal";
            this.txtReturnNormal.Size = new System.Drawing.Size(201, 22);
            this.txtReturnNormal.TabIndex = 57;
            this.txtReturnNormal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtReturnNormal.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // numUD_Severity
            // 
            this.numUD_Severity.Location = new System.Drawing.Point(252, 29);
            this.numUD_Severity.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numUD_Severity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUD_Severity.Name = "numUD_Severity";
            this.numUD_Severity.Size = new System.Drawing.Size(63, 22);
            this.numUD_Severity.TabIndex = 62;
            this.numUD_Severity.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numUD_Severity.ValueChanged += new System.EventHandler(this.numUD_ValueChanged);
            this.numUD_Severity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUD_KeyPress);
            // 
            // txtMessageBody
            // 
            this.txtMessageBody.Location = new System.Drawing.Point(114, 31);
            this.txtMessageBody.MaxLength = 50;
            this.txtMessageBody.Name = "txtMessageBody";
            this.txtMessageBody.Size = new System.Drawing.Size(128, 22);
            this.txtMessageBody.TabIndex = 57;
            this.txtMessageBody.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtMessageBody.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // chbxReturnNormal
            // 
            this.chbxReturnNormal.AutoSize = true;
            this.chbxReturnNormal.Location = new System.Drawing.Point(1, 73);
            this.chbxReturnNormal.Name = "chbxReturnNormal";
            this.chbxReturnNormal.Size = new System.Drawing.Size(107, 16);
            this.chbxReturnNormal.TabIndex = 0;
            this.chbxReturnNormal.Text = "Return to normal:";
            this.chbxReturnNormal.UseVisualStyleBackColor = true;
            this.chbxReturnNormal.CheckedChanged += new System.EventHandler(this.chbxReturnNormal_CheckedChanged);
            this.chbxReturnNormal.CheckStateChanged += new System.EventHandler(this.chbx_CheckStateChanged);
            // 
            // labMessageBody
            // 
            this.labMessageBody.AutoSize = true;
            this.labMessageBody.Location = new System.Drawing.Point(112, 6);
            this.labMessageBody.Name = "labMessageBody";
            this.labMessageBody.Size = new System.Drawing.Size(74, 12);
            this.labMessageBody.TabIndex = 61;
            this.labMessageBody.Text = "Message body:";
            // 
            // chbxAck
            // 
            this.chbxAck.AutoSize = true;
            this.chbxAck.Location = new System.Drawing.Point(330, 33);
            this.chbxAck.Name = "chbxAck";
            this.chbxAck.Size = new System.Drawing.Size(33, 16);
            this.chbxAck.TabIndex = 0;
            this.chbxAck.Text = "   ";
            this.chbxAck.UseVisualStyleBackColor = true;
            this.chbxAck.CheckStateChanged += new System.EventHandler(this.chbx_CheckStateChanged);
            // 
            // labSeverity
            // 
            this.labSeverity.AutoSize = true;
            this.labSeverity.Location = new System.Drawing.Point(250, 6);
            this.labSeverity.Name = "labSeverity";
            this.labSeverity.Size = new System.Drawing.Size(46, 12);
            this.labSeverity.TabIndex = 61;
            this.labSeverity.Text = "Severity:";
            // 
            // labAck
            // 
            this.labAck.AutoSize = true;
            this.labAck.Location = new System.Drawing.Point(328, 6);
            this.labAck.Name = "labAck";
            this.labAck.Size = new System.Drawing.Size(55, 12);
            this.labAck.TabIndex = 61;
            this.labAck.Text = "Req. Ack.:";
            // 
            // chbxEnable
            // 
            this.chbxEnable.AutoSize = true;
            this.chbxEnable.Location = new System.Drawing.Point(6, 21);
            this.chbxEnable.Name = "chbxEnable";
            this.chbxEnable.Size = new System.Drawing.Size(56, 16);
            this.chbxEnable.TabIndex = 0;
            this.chbxEnable.Text = "Enable";
            this.chbxEnable.UseVisualStyleBackColor = true;
            this.chbxEnable.CheckedChanged += new System.EventHandler(this.chbxEnable_CheckedChanged);
            this.chbxEnable.CheckStateChanged += new System.EventHandler(this.chbx_CheckStateChanged);
            // 
            // FormAlarmDigital
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(568, 396);
            this.Controls.Add(this.gbxDigital);
            this.Controls.Add(this.numUD_UpdateRate);
            this.Controls.Add(this.labUpdateRate);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(labName);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormAlarmDigital";
            this.Text = "FormAlarmDigital";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAlarmDigital_FormClosed);
            this.Load += new System.EventHandler(this.FormAlarmDigital_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_UpdateRate)).EndInit();
            this.gbxDigital.ResumeLayout(false);
            this.gbxDigital.PerformLayout();
            this.panelDigital.ResumeLayout(false);
            this.panelDigital.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_Severity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Opens the form on the existing row with ID i_ID; the tree's selected node is taken to be
        /// that row's node.
        /// </summary>
        public FormAlarmDigital(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref System.Windows.Forms.ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            InitializeComponent();

            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = i_ID;
            m_inTreeNode = treeView.SelectedNode;     // Set the initial state of the form is modify
            m_IsNew = false;
            m_bIsModified = false;


            // Item order is the mapping used everywhere else: index 0 stores AlarmValue false and
            // index 1 stores true. Setting SelectedIndex raises SelectedIndexChanged, which marks
            // the form modified; Load resets that through RefreshConfiguration.
            cbxValue.Items.Add("False (0)");
            cbxValue.Items.Add("True (1)");
            cbxValue.SelectedIndex = 0;
        }
        /// <summary>
        /// Opens the form for a new definition; the tree's selected node must be the placeholder
        /// created for it, because Reset, close and NewOne act on that node.
        /// </summary>
        public FormAlarmDigital(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref System.Windows.Forms.ToolStripStatusLabel i_StatusLabelInfo)
        {
            InitializeComponent();

            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = -1;
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = true;
            m_bIsModified = false;


            cbxValue.Items.Add("False (0)");
            cbxValue.Items.Add("True (1)");
            cbxValue.SelectedIndex = 0;
        }

        /// <summary>
        /// Any exception from loading, such as a stored value outside a control's limits, is
        /// reported in a message box and the form stays open.
        /// </summary>
        private void FormAlarmDigital_Load(System.Object sender, System.EventArgs e)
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
                string strMessage = ex.Message;
                string strCaption = "Exception";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }
        /// <summary>
        /// Copies the row with ID m_ID into the controls while change events are suppressed. If
        /// there is not exactly one match, the controls keep their old values and only the status
        /// label reports the failure.
        /// </summary>
        private void RefreshConfiguration()
        {
            m_bIsModified = false;
            m_bRefreshConfiguration = true;

            System.Data.DataRow[] row = m_compMDB.dataSet.DigitalAlarmDefinitions.Select("ID = '" + m_ID.ToString() + "'");
            if (row.Length == 1)
            {
                Advantech.CompOPC.DataSetOPC.DigitalAlarmDefinitionsRow alarmRow = (Advantech.CompOPC.DataSetOPC.DigitalAlarmDefinitionsRow)row[0];

                txtName.Text = alarmRow.Name;
                // Stored seconds become milliseconds, for example 2.5 becomes 2500. A result
                // outside the 50 to 100000000 range makes NumericUpDown throw, and the exception
                // goes to the caller.
                numUD_UpdateRate.Value = (int)(alarmRow.UpdateRate * 1000);
                chbxEnable.Checked = alarmRow.Enable;
                if (alarmRow.AlarmValue)
                    cbxValue.SelectedIndex = 1;
                else
                    cbxValue.SelectedIndex = 0;
                txtMessageBody.Text = alarmRow.MessageBody;
                numUD_Severity.Value = alarmRow.Severity;
                chbxAck.Checked = alarmRow.AckRequired;
                chbxReturnNormal.Checked = alarmRow.ReturnToNormalEnable;
                txtReturnNormal.Text = alarmRow.ReturnToNormalMessageBody;
            }
            else
                StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";

            // The flag must be cleared first, because IsModifiedState ignores every call while it
            // is set; this call then disables Apply and Reset.
            m_bRefreshConfiguration = false;
            IsModifiedState(false);


        }
        /// <summary>
        /// Switches the form to another existing row and reloads it, without asking about unsaved
        /// edits and without changing m_IsNew.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            RefreshConfiguration();
        }

        /// <summary>
        /// Does nothing during a programmatic refresh. Otherwise Apply and Reset follow
        /// i_bModified, and m_bIsModified can only become true here; clearing it is left to
        /// RefreshConfiguration and InitialConfiguration.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (!m_bRefreshConfiguration)
            {
                btnApply.Enabled = i_bModified;
                btnReset.Enabled = i_bModified;

                if (i_bModified)
                    m_bIsModified = true;
            }
        }
        /// <summary>
        /// Writes the controls back into the existing row and saves it. Returns false after showing
        /// an error for an empty name, a duplicate name, a missing row, a failed save or an
        /// exception, and returns true once the save has succeeded.
        /// </summary>
        private bool ApplyDataSet()
        {
            try
            {
                if (!CheckInputName())
                    return false;


                System.Data.DataRow[] row = m_compMDB.dataSet.DigitalAlarmDefinitions.Select("ID = '" + m_ID.ToString() + "'");
                if (row.Length == 1)
                {

                    //首先檢查數據庫中是否存在相同的的名字

                    Advantech.CompOPC.DataSetOPC.DigitalAlarmDefinitionsRow alarmRow = (Advantech.CompOPC.DataSetOPC.DigitalAlarmDefinitionsRow)row[0];

                    for (int i = 0; i < m_compMDB.dataSet.DigitalAlarmDefinitions.Rows.Count; i++)
                    {
                        // Names only need to be unique among the other rows with the same
                        // ParentID. The comparison is exact, so names that differ only in case
                        // both pass.
                        if ((m_compMDB.dataSet.DigitalAlarmDefinitions[i].ID != m_ID) && (m_compMDB.dataSet.DigitalAlarmDefinitions[i].ParentID == alarmRow.ParentID))
                        {
                            if (txtName.Text == m_compMDB.dataSet.DigitalAlarmDefinitions[i].Name)
                            {
                                string strMessage = "Can't update DigitalAlarmDefinitions '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" +
                                txtName.Text + "'. DigitalAlarmDefinitions with the name you specified already exists. Specify a different DigitalAlarmDefinitions name.";
                                string strCaption = "Error";

                                System.Windows.Forms.MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return false;
                            }

                        }

                    }


                    // The field assignments are grouped between BeginEdit and EndEdit, so the row
                    // is committed as one edit.
                    alarmRow.BeginEdit();

                    alarmRow.Name = txtName.Text;
                    // Milliseconds become seconds, for example 5000 becomes 5.0.
                    alarmRow.UpdateRate = (double)(numUD_UpdateRate.Value / 1000m);
                    alarmRow.Enable = chbxEnable.Checked;
                    if (cbxValue.SelectedIndex == 1)
                        alarmRow.AlarmValue = true;
                    else
                        alarmRow.AlarmValue = false;
                    alarmRow.MessageBody = txtMessageBody.Text;
                    alarmRow.Severity = (int)numUD_Severity.Value;
                    alarmRow.AckRequired = chbxAck.Checked;
                    alarmRow.ReturnToNormalEnable = chbxReturnNormal.Checked;
                    alarmRow.ReturnToNormalMessageBody = txtReturnNormal.Text;

                    alarmRow.EndEdit();

                    // The IDSequences bookkeeping for "$DigitalAlarmDefinitions" runs only after
                    // the row itself has been saved.
                    if (m_compMDB.UpdateData_DigitalAlarmDefinitions())
                    {
                        m_compMDB.AddSequenceNum("$DigitalAlarmDefinitions");
                        m_compMDB.UpdateData_IDSequences();

                        IsModifiedState(false);

                        // The selected node is assumed to be this row's node, so its label follows
                        // the new name.
                        treeView.SelectedNode.Text = txtName.Text;

                        // Reloading shows what was actually stored and disables Apply and Reset
                        // again.
                        RefreshConfiguration();
                    }
                    else
                    {
                        string strMessage = "Failed to apply setting.";
                        string strCaption = "Error";
                        MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    string strMessage = "Failed to apply setting. Can not get the information of database!";
                    string strCaption = "Error";
                    MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                string strCaption = "Error";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

        }

        /// <summary>
        /// Rejects only an empty name, with an error box; any other text, including spaces alone,
        /// passes.
        /// </summary>
        private bool CheckInputName()
        {
            //判斷數值是否為空值

            if (txtName.Text.Length == 0)
            {
                string strMessage = "Can't update Conversions '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
                string strCaption = "Error";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            else
                return true;
        }


        #region {觸發屬性變更並提醒設定被更改}
        /// <summary>
        /// Each of these handlers is wired to one or more controls in InitializeComponent, and all
        /// of them report a user edit in the same way.
        /// </summary>
        private void txt_TextChanged(System.Object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }

        private void numUD_ValueChanged(System.Object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }

        private void chbx_CheckStateChanged(System.Object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }

        private void cbx_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }
        #endregion


        #region {鍵盤輸入事件 - ENTER}
        /// <summary>
        /// Enter ('\r') does the same as clicking Apply, but only while Apply is enabled, meaning
        /// there are unsaved edits or the form is for a new definition.
        /// </summary>
        private void ctlKeyPressEnterApply(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (btnApply.Enabled == true)
                {
                    if (m_IsNew)
                        NewOne();
                    else
                        ApplyDataSet();
                }
            }
        }

        private void txt_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void cbx_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void numUD_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }
        #endregion

        #region {定義 Reset 及 Apply 之功能}
        /// <summary>
        /// For a new definition, Reset discards it: selection moves to the parent, and then the
        /// placeholder is removed if it is still attached. For an existing row, Reset reloads the
        /// stored values over the edits.
        /// </summary>
        private void btnReset_Click(System.Object sender, System.EventArgs e)
        {
            if (m_IsNew)
            {
                treeView.SelectedNode = m_inTreeNode.Parent;//Set default selection node.
                if (m_inTreeNode.Parent != null)
                    m_inTreeNode.Remove();
            }
            else
                RefreshConfiguration();
        }

        private void btnApply_Click(System.Object sender, System.EventArgs e)
        {
            if (m_IsNew)
                NewOne();
            else
                ApplyDataSet();
        }
        #endregion


        /// <summary>
        /// Fills the defaults for a new definition while change events are suppressed, then enables
        /// Apply and Reset directly, so the defaults can be inserted or discarded at once, even
        /// though nothing counts as modified.
        /// </summary>
        private void InitialConfiguration()
        {
            m_bRefreshConfiguration = true;

            txtName.Text = "NewDigitalAlarmDefinition";
            // 5000 ms is stored as 5 seconds if applied unchanged.
            numUD_UpdateRate.Value = 5000;
            chbxEnable.Checked = true;
            cbxValue.SelectedIndex = 1;
            txtMessageBody.Text = "Digital Alarm";
            numUD_Severity.Value = 500;
            chbxAck.Checked = true;
            chbxReturnNormal.Checked = false;
            txtReturnNormal.Text = "Return to Normal";

            m_bRefreshConfiguration = false;

            btnApply.Enabled = true;
            btnReset.Enabled = true;
            m_bIsModified = false;


        }
        public void Focus_txtName()
        {
            txtName.Focus();
        }

        /// <summary>
        /// An existing row may be saved through ConfirmApply. A definition that is still new is
        /// never asked about; its placeholder node is removed inside BeginUpdate and EndUpdate.
        /// After a successful NewOne, m_IsNew is false, so the node stays.
        /// </summary>
        private void FormAlarmDigital_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (!m_IsNew)
                ConfirmApply();

            if (m_IsNew)
            {
                treeView.BeginUpdate();
                if (m_inTreeNode.Parent != null)
                    m_inTreeNode.Remove();
                treeView.EndUpdate();
            }
        }
        /// <summary>
        /// Asks only when the user has edited something. The save result is ignored, so a failed
        /// save shows its own error and the form still closes.
        /// </summary>
        private void ConfirmApply()
        {
            if (m_bIsModified)
            {
                string strMessage = "The data has been changed.\nDo you want to save the changes?";
                string strCaption = "Confirm";
                if (MessageBox.Show(strMessage, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (m_IsNew)
                        NewOne();
                    else
                        ApplyDataSet();
                }
            }
        }

        /// <summary>
        /// Inserts a new row built from the controls, assigns its ID and Sequence from IDSequences,
        /// saves it, and turns the placeholder node into a normal node for that ID. Returns false
        /// after showing an error for an empty name, a duplicate, a failed save or an exception.
        /// </summary>
        private bool NewOne()
        {
            try
            {

                if (!CheckInputName())
                    return false;


                // Unlike ApplyDataSet, this compares the name against every row, whatever its
                // ParentID.
                for (int i = 0; i < m_compMDB.dataSet.DigitalAlarmDefinitions.Rows.Count; i++)
                {
                    if (txtName.Text == m_compMDB.dataSet.DigitalAlarmDefinitions[i].Name)
                    {
                        string strMessage = "Can't insert DigitalAlarmDefinitions '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" +
                        txtName.Text + "'. DigitalAlarmDefinitions with the name you specified already exists. Specify a different DigitalAlarmDefinitions name.";
                        string strCaption = "Error";
                        MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }

                }

                Advantech.CompOPC.DataSetOPC.IDSequencesDataTable iDSequencesDataTable = m_compMDB.dataSet.IDSequences;


                Advantech.CompOPC.DataSetOPC.DigitalAlarmDefinitionsDataTable alarmDefinitionsDataTable = m_compMDB.dataSet.DigitalAlarmDefinitions;

                Advantech.CompOPC.DataSetOPC.DigitalAlarmDefinitionsRow alarmDefinitionsRow = alarmDefinitionsDataTable.NewDigitalAlarmDefinitionsRow();
                alarmDefinitionsRow.BeginEdit();
                alarmDefinitionsRow.Name = txtName.Text;
                alarmDefinitionsRow.UpdateRate = (double)(numUD_UpdateRate.Value / 1000m);
                alarmDefinitionsRow.Enable = chbxEnable.Checked;
                if (cbxValue.SelectedIndex == 1)
                    alarmDefinitionsRow.AlarmValue = true;
                else
                    alarmDefinitionsRow.AlarmValue = false;
                alarmDefinitionsRow.MessageBody = txtMessageBody.Text;
                alarmDefinitionsRow.Severity = (int)numUD_Severity.Value;
                alarmDefinitionsRow.AckRequired = chbxAck.Checked;
                alarmDefinitionsRow.ReturnToNormalEnable = chbxReturnNormal.Checked;
                alarmDefinitionsRow.ReturnToNormalMessageBody = txtReturnNormal.Text;


                #region {定義ID屬性及ParentID屬性及Sequence屬性, 並設定 m_compMDB.dataSet.IDSequences的目前索引值}

                // The counter row is read and then incremented: if the "DigitalAlarmDefinitions"
                // counter holds 7, the new row gets ID 7 and the counter becomes 8.
                Advantech.CompOPC.DataSetOPC.IDSequencesRow idRow_IDSequences = iDSequencesDataTable.FindBySeqName("DigitalAlarmDefinitions");
                alarmDefinitionsRow.ID = idRow_IDSequences.ID;
                idRow_IDSequences.ID += 1;
                // ParentID is always 1 for rows inserted here.
                alarmDefinitionsRow.ParentID = 1;

                // Sequence is taken in the same way from the "$DigitalAlarmDefinitions" counter.
                Advantech.CompOPC.DataSetOPC.IDSequencesRow sequenceRow_IDSequences = iDSequencesDataTable.FindBySeqName("$DigitalAlarmDefinitions");
                alarmDefinitionsRow.Sequence = sequenceRow_IDSequences.ID;
                sequenceRow_IDSequences.ID += 1;


                //保存子檔案目前的索引值

                m_compMDB.UpdateData_IDSequences();

                #endregion

                // IDSequences has already been saved at this point, so if the row save fails, only
                // the row is removed and both counters stay advanced.
                alarmDefinitionsRow.EndEdit();
                alarmDefinitionsDataTable.AddDigitalAlarmDefinitionsRow(alarmDefinitionsRow);



                if (m_compMDB.UpdateData_DigitalAlarmDefinitions())
                {
                    IsModifiedState(false);


                    // The node's Tag holds the row ID, and its image switches to the digital alarm
                    // icon.
                    m_ID = alarmDefinitionsRow.ID;
                    m_inTreeNode.Text = txtName.Text;
                    m_inTreeNode.NodeFont = new System.Drawing.Font(treeView.Font, System.Drawing.FontStyle.Regular);
                    m_inTreeNode.ImageIndex = (int)ImgList_TreeView.AlarmDigital;
                    m_inTreeNode.SelectedImageIndex = (int)ImgList_TreeView.AlarmDigital;
                    m_inTreeNode.Tag = m_ID;


                    // From here on, Apply, Enter, Reset and close treat the form as editing the
                    // existing row m_ID.
                    m_IsNew = false;//在RefreshConfiguration() 前就要設定狀態

                    RefreshConfiguration();

                }
                else
                {
                    // The row is taken back out of the table so that a failed insert leaves
                    // nothing in memory under the new ID.
                    alarmDefinitionsDataTable.RemoveDigitalAlarmDefinitionsRow(alarmDefinitionsRow);
                    string strMessage = "Failed to add new digitalAlarmDefinitions.";
                    string strCaption = "Error";
                    MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }



                return true;
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                string strCaption = "Exception";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }

        /// <summary>
        /// Disabling the panel disables every field inside it. Their values are still read and
        /// saved when the alarm is off.
        /// </summary>
        private void chbxEnable_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            panelDigital.Enabled = chbxEnable.Checked;
        }

        /// <summary>
        /// The return-to-normal message can be edited only while that option is checked, but its
        /// text is stored either way.
        /// </summary>
        private void chbxReturnNormal_CheckedChanged(object sender, EventArgs e)
        {
            txtReturnNormal.Enabled = chbxReturnNormal.Checked;
        }
    }
}
