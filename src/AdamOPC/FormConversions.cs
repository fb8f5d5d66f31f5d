/*
 * Edits one row of the Conversions table in the CompMDB data set, which is shown as a node in the
 * shared TreeView. The row holds a name, a conversion type, a clamping mode and six numeric
 * limits. The constructor picks one of two modes: editing an existing row by ID, or filling
 * defaults for a tree node that is not saved yet. Controls are filled under a flag, so the change
 * events they raise do not mark the form dirty. Apply, the Enter key or a Yes on close validates
 * the input, writes through CompMDB and updates the node; closing an unsaved new form removes its
 * node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Advantech.Adam;
using System.Drawing;
using System.Data;
using Advantech.CompOPC;

namespace AdamOPC
{
    /// <Description>Conversions Node settings form<Description/>
    public class FormConversions : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.GroupBox gbxType;
        private System.Windows.Forms.GroupBox gbxClamp;              
        private System.Windows.Forms.GroupBox gbxConversionParam;
        private System.Windows.Forms.GroupBox gbxClampParam;
        private System.Windows.Forms.RadioButton radioTypeSquare;
        private System.Windows.Forms.RadioButton radioTypeLinear;
        private System.Windows.Forms.RadioButton radioTypeNone;
        private System.Windows.Forms.RadioButton radioClampAsSpecified;
        private System.Windows.Forms.RadioButton radioClampOnEU;
        private System.Windows.Forms.RadioButton radioClampNone;
        private System.Windows.Forms.GroupBox gbxIR;
        private System.Windows.Forms.Label  labHighIR;
        private System.Windows.Forms.Label  labLowIR;
        private System.Windows.Forms.GroupBox gbxEU;
        private System.Windows.Forms.Label  labHighEU;
        private System.Windows.Forms.Label  labLowEU;
        private System.Windows.Forms.Label  labHighClamp;
        private System.Windows.Forms.Label  labLowClamp;
        private System.Windows.Forms.TextBox txtLowIR;
        private System.Windows.Forms.TextBox txtHighEU;
        private System.Windows.Forms.TextBox txtLowEU;
        private System.Windows.Forms.TextBox txtHighIR;
        private System.Windows.Forms.TextBox txtHighClamp;
        private System.Windows.Forms.TextBox txtLowClamp;

        /// <summary>
        /// ID of the Conversions row being edited; -1 until a new row has been inserted by NewOne,
        /// which then sets it to the allocated ID.
        /// </summary>
        private int m_ID;
        TreeView treeView; 
        ToolStripStatusLabel StatusLabelInfo;
        CompMDB m_compMDB;
        /// <summary>
        /// Set while controls are filled from data or defaults, so that IsModifiedState ignores the
        /// TextChanged and CheckedChanged events this triggers.
        /// </summary>
        bool m_bRefreshConfiguration;
        /// <summary>
        /// True while the form stands for a tree node with no database row; it decides whether
        /// Apply, Enter, Reset and closing insert, update, discard or remove.
        /// </summary>
        private bool m_IsNew;
        /// <summary>
        /// The tree node that was selected when the form was built; a new record's node is renamed,
        /// restyled and tagged on insert, or removed on reset or close.
        /// </summary>
        TreeNode m_inTreeNode;
        /// <summary>
        /// Set by the first user edit and cleared only by RefreshConfiguration and
        /// InitialConfiguration; ConfirmApply uses it to decide whether to ask before closing.
        /// </summary>
        private bool m_bIsModified;

        /// <Description>
        /// Dispose all data in this form
        /// </Description>
        protected override void Dispose(bool disposing)
        {
            // The designer container is only created when components need it, so it may still be
            // null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. Every text box routes KeyPress to txt_KeyPress and
        /// TextChanged to txt_TextChanged. Each radio button routes KeyPress to radio_KeyPress and
        /// CheckedChanged to its own handler. The form itself hooks Load and FormClosed. The form
        /// is borderless and has no icon.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label labName;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConversions));
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.gbxType = new System.Windows.Forms.GroupBox();
            this.radioTypeSquare = new System.Windows.Forms.RadioButton();
            this.radioTypeLinear = new System.Windows.Forms.RadioButton();
            this.radioTypeNone = new System.Windows.Forms.RadioButton();
            this.gbxClamp = new System.Windows.Forms.GroupBox();
            this.radioClampAsSpecified = new System.Windows.Forms.RadioButton();
            this.radioClampOnEU = new System.Windows.Forms.RadioButton();
            this.radioClampNone = new System.Windows.Forms.RadioButton();
            this.gbxConversionParam = new System.Windows.Forms.GroupBox();
            this.gbxIR = new System.Windows.Forms.GroupBox();
            this.labHighIR = new System.Windows.Forms.Label();
            this.txtHighIR = new System.Windows.Forms.TextBox();
            this.txtLowIR = new System.Windows.Forms.TextBox();
            this.labLowIR = new System.Windows.Forms.Label();
            this.gbxEU = new System.Windows.Forms.GroupBox();
            this.txtHighEU = new System.Windows.Forms.TextBox();
            this.txtLowEU = new System.Windows.Forms.TextBox();
            this.labHighEU = new System.Windows.Forms.Label();
            this.labLowEU = new System.Windows.Forms.Label();
            this.gbxClampParam = new System.Windows.Forms.GroupBox();
            this.labHighClamp = new System.Windows.Forms.Label();
            this.txtHighClamp = new System.Windows.Forms.TextBox();
            this.txtLowClamp = new System.Windows.Forms.TextBox();
            this.labLowClamp = new System.Windows.Forms.Label();
            labName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbxType.SuspendLayout();
            this.gbxClamp.SuspendLayout();
            this.gbxConversionParam.SuspendLayout();
            this.gbxIR.SuspendLayout();
            this.gbxEU.SuspendLayout();
            this.gbxClampParam.SuspendLayout();
            this.SuspendLayout();
            // 
            // labName
            // 
            labName.AutoSize = true;
            labName.Location = new System.Drawing.Point(56, 21);
            labName.Name = "labName";
            labName.Size = new System.Drawing.Size(35, 12);
            labName.TabIndex = 46;
            labName.Text = "Name:";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 49;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 50;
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
            this.pictureBox1.TabIndex = 48;
            this.pictureBox1.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 47;
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // gbxType
            // 
            this.gbxType.Controls.Add(this.radioTypeSquare);
            this.gbxType.Controls.Add(this.radioTypeLinear);
            this.gbxType.Controls.Add(this.radioTypeNone);
            this.gbxType.Location = new System.Drawing.Point(15, 60);
            this.gbxType.Name = "gbxType";
            this.gbxType.Size = new System.Drawing.Size(395, 50);
            this.gbxType.TabIndex = 51;
            this.gbxType.TabStop = false;
            this.gbxType.Text = "Type of conversion";
            // 
            // radioTypeSquare
            // 
            this.radioTypeSquare.AutoSize = true;
            this.radioTypeSquare.Location = new System.Drawing.Point(233, 21);
            this.radioTypeSquare.Name = "radioTypeSquare";
            this.radioTypeSquare.Size = new System.Drawing.Size(77, 16);
            this.radioTypeSquare.TabIndex = 0;
            this.radioTypeSquare.Text = "Square root";
            this.radioTypeSquare.UseVisualStyleBackColor = true;
            this.radioTypeSquare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioTypeSquare.CheckedChanged += new System.EventHandler(this.radioTypeSquare_CheckedChanged);
            // 
            // radioTypeLinear
            // 
            this.radioTypeLinear.AutoSize = true;
            this.radioTypeLinear.Location = new System.Drawing.Point(158, 21);
            this.radioTypeLinear.Name = "radioTypeLinear";
            this.radioTypeLinear.Size = new System.Drawing.Size(53, 16);
            this.radioTypeLinear.TabIndex = 0;
            this.radioTypeLinear.Text = "Linear";
            this.radioTypeLinear.UseVisualStyleBackColor = true;
            this.radioTypeLinear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioTypeLinear.CheckedChanged += new System.EventHandler(this.radioTypeLinear_CheckedChanged);
            // 
            // radioTypeNone
            // 
            this.radioTypeNone.AutoSize = true;
            this.radioTypeNone.Location = new System.Drawing.Point(25, 21);
            this.radioTypeNone.Name = "radioTypeNone";
            this.radioTypeNone.Size = new System.Drawing.Size(108, 16);
            this.radioTypeNone.TabIndex = 0;
            this.radioTypeNone.Text = "None (make float)";
            this.radioTypeNone.UseVisualStyleBackColor = true;
            this.radioTypeNone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioTypeNone.CheckedChanged += new System.EventHandler(this.radioTypeNone_CheckedChanged);
            // 
            // gbxClamp
            // 
            this.gbxClamp.Controls.Add(this.radioClampAsSpecified);
            this.gbxClamp.Controls.Add(this.radioClampOnEU);
            this.gbxClamp.Controls.Add(this.radioClampNone);
            this.gbxClamp.Location = new System.Drawing.Point(15, 246);
            this.gbxClamp.Name = "gbxClamp";
            this.gbxClamp.Size = new System.Drawing.Size(186, 92);
            this.gbxClamp.TabIndex = 51;
            this.gbxClamp.TabStop = false;
            this.gbxClamp.Text = "Clamping";
            // 
            // radioClampAsSpecified
            // 
            this.radioClampAsSpecified.AutoSize = true;
            this.radioClampAsSpecified.Location = new System.Drawing.Point(12, 65);
            this.radioClampAsSpecified.Name = "radioClampAsSpecified";
            this.radioClampAsSpecified.Size = new System.Drawing.Size(79, 16);
            this.radioClampAsSpecified.TabIndex = 0;
            this.radioClampAsSpecified.Text = "As specified";
            this.radioClampAsSpecified.UseVisualStyleBackColor = true;
            this.radioClampAsSpecified.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioClampAsSpecified.CheckedChanged += new System.EventHandler(this.radioClampAsSpecified_CheckedChanged);
            // 
            // radioClampOnEU
            // 
            this.radioClampOnEU.AutoSize = true;
            this.radioClampOnEU.Location = new System.Drawing.Point(12, 43);
            this.radioClampOnEU.Name = "radioClampOnEU";
            this.radioClampOnEU.Size = new System.Drawing.Size(87, 16);
            this.radioClampOnEU.TabIndex = 0;
            this.radioClampOnEU.Text = "Clamp on EU";
            this.radioClampOnEU.UseVisualStyleBackColor = true;
            this.radioClampOnEU.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioClampOnEU.CheckedChanged += new System.EventHandler(this.radioClampOnEU_CheckedChanged);
            // 
            // radioClampNone
            // 
            this.radioClampNone.AutoSize = true;
            this.radioClampNone.Location = new System.Drawing.Point(12, 21);
            this.radioClampNone.Name = "radioClampNone";
            this.radioClampNone.Size = new System.Drawing.Size(48, 16);
            this.radioClampNone.TabIndex = 0;
            this.radioClampNone.Text = "None";
            this.radioClampNone.UseVisualStyleBackColor = true;
            this.radioClampNone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioClampNone.CheckedChanged += new System.EventHandler(this.radioClampNone_CheckedChanged);
            // 
            // gbxConversionParam
            // 
            this.gbxConversionParam.Controls.Add(this.gbxIR);
            this.gbxConversionParam.Controls.Add(this.gbxEU);
            this.gbxConversionParam.Location = new System.Drawing.Point(15, 119);
            this.gbxConversionParam.Name = "gbxConversionParam";
            this.gbxConversionParam.Size = new System.Drawing.Size(395, 121);
            this.gbxConversionParam.TabIndex = 51;
            this.gbxConversionParam.TabStop = false;
            this.gbxConversionParam.Text = "Conversion Parameters";
            // 
            // gbxIR
            // 
            this.gbxIR.Controls.Add(this.labHighIR);
            this.gbxIR.Controls.Add(this.txtHighIR);
            this.gbxIR.Controls.Add(this.txtLowIR);
            this.gbxIR.Controls.Add(this.labLowIR);
            this.gbxIR.Location = new System.Drawing.Point(207, 18);
            this.gbxIR.Name = "gbxIR";
            this.gbxIR.Size = new System.Drawing.Size(170, 92);
            this.gbxIR.TabIndex = 3;
            this.gbxIR.TabStop = false;
            this.gbxIR.Text = "IR";
            // 
            // labHighIR
            // 
            this.labHighIR.AutoSize = true;
            this.labHighIR.Location = new System.Drawing.Point(17, 27);
            this.labHighIR.Name = "labHighIR";
            this.labHighIR.Size = new System.Drawing.Size(28, 12);
            this.labHighIR.TabIndex = 1;
            this.labHighIR.Text = "High";
            // 
            // txtHighIR
            // 
            this.txtHighIR.Location = new System.Drawing.Point(49, 24);
            this.txtHighIR.Name = "txtHighIR";
            this.txtHighIR.Size = new System.Drawing.Size(110, 22);
            this.txtHighIR.TabIndex = 2;
            this.txtHighIR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtHighIR.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtLowIR
            // 
            this.txtLowIR.Location = new System.Drawing.Point(49, 57);
            this.txtLowIR.Name = "txtLowIR";
            this.txtLowIR.Size = new System.Drawing.Size(110, 22);
            this.txtLowIR.TabIndex = 2;
            this.txtLowIR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtLowIR.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labLowIR
            // 
            this.labLowIR.AutoSize = true;
            this.labLowIR.Location = new System.Drawing.Point(17, 60);
            this.labLowIR.Name = "labLowIR";
            this.labLowIR.Size = new System.Drawing.Size(26, 12);
            this.labLowIR.TabIndex = 1;
            this.labLowIR.Text = "Low";
            // 
            // gbxEU
            // 
            this.gbxEU.Controls.Add(this.txtHighEU);
            this.gbxEU.Controls.Add(this.txtLowEU);
            this.gbxEU.Controls.Add(this.labHighEU);
            this.gbxEU.Controls.Add(this.labLowEU);
            this.gbxEU.Location = new System.Drawing.Point(12, 18);
            this.gbxEU.Name = "gbxEU";
            this.gbxEU.Size = new System.Drawing.Size(174, 92);
            this.gbxEU.TabIndex = 2;
            this.gbxEU.TabStop = false;
            this.gbxEU.Text = "EU";
            // 
            // txtHighEU
            // 
            this.txtHighEU.Location = new System.Drawing.Point(51, 24);
            this.txtHighEU.Name = "txtHighEU";
            this.txtHighEU.Size = new System.Drawing.Size(110, 22);
            this.txtHighEU.TabIndex = 2;
            this.txtHighEU.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtHighEU.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtLowEU
            // 
            this.txtLowEU.Location = new System.Drawing.Point(51, 57);
            this.txtLowEU.Name = "txtLowEU";
            this.txtLowEU.Size = new System.Drawing.Size(110, 22);
            this.txtLowEU.TabIndex = 2;
            this.txtLowEU.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtLowEU.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labHighEU
            // 
            this.labHighEU.AutoSize = true;
            this.labHighEU.Location = new System.Drawing.Point(17, 27);
            this.labHighEU.Name = "labHighEU";
            this.labHighEU.Size = new System.Drawing.Size(28, 12);
            this.labHighEU.TabIndex = 1;
            this.labHighEU.Text = "High";
            // 
            // labLowEU
            // 
            this.labLowEU.AutoSize = true;
            this.labLowEU.Location = new System.Drawing.Point(19, 60);
            this.labLowEU.Name = "labLowEU";
            this.labLowEU.Size = new System.Drawing.Size(26, 12);
            this.labLowEU.TabIndex = 1;
            this.labLowEU.Text = "Low";
            // 
            // gbxClampParam
            // 
            this.gbxClampParam.Controls.Add(this.labHighClamp);
            this.gbxClampParam.Controls.Add(this.txtHighClamp);
            this.gbxClampParam.Controls.Add(this.txtLowClamp);
            this.gbxClampParam.Controls.Add(this.labLowClamp);
            this.gbxClampParam.Location = new System.Drawing.Point(222, 246);
            this.gbxClampParam.Name = "gbxClampParam";
            this.gbxClampParam.Size = new System.Drawing.Size(188, 92);
            this.gbxClampParam.TabIndex = 51;
            this.gbxClampParam.TabStop = false;
            this.gbxClampParam.Text = "Clamping Parameters";
            // 
            // labHighClamp
            // 
            this.labHighClamp.AutoSize = true;
            this.labHighClamp.Location = new System.Drawing.Point(17, 27);
            this.labHighClamp.Name = "labHighClamp";
            this.labHighClamp.Size = new System.Drawing.Size(28, 12);
            this.labHighClamp.TabIndex = 1;
            this.labHighClamp.Text = "High";
            // 
            // txtHighClamp
            // 
            this.txtHighClamp.Location = new System.Drawing.Point(49, 21);
            this.txtHighClamp.Name = "txtHighClamp";
            this.txtHighClamp.Size = new System.Drawing.Size(110, 22);
            this.txtHighClamp.TabIndex = 2;
            this.txtHighClamp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtHighClamp.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtLowClamp
            // 
            this.txtLowClamp.Location = new System.Drawing.Point(49, 53);
            this.txtLowClamp.Name = "txtLowClamp";
            this.txtLowClamp.Size = new System.Drawing.Size(110, 22);
            this.txtLowClamp.TabIndex = 2;
            this.txtLowClamp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtLowClamp.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labLowClamp
            // 
            this.labLowClamp.AutoSize = true;
            this.labLowClamp.Location = new System.Drawing.Point(17, 58);
            this.labLowClamp.Name = "labLowClamp";
            this.labLowClamp.Size = new System.Drawing.Size(26, 12);
            this.labLowClamp.TabIndex = 1;
            this.labLowClamp.Text = "Low";
            // 
            // FormConversions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(568, 396);
            this.Controls.Add(this.gbxClampParam);
            this.Controls.Add(this.gbxConversionParam);
            this.Controls.Add(this.gbxClamp);
            this.Controls.Add(this.gbxType);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(labName);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormConversions";
            this.ShowIcon = false;
            this.Text = "FormConversions";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormConversions_FormClosed);
            this.Load += new System.EventHandler(this.FormConversions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbxType.ResumeLayout(false);
            this.gbxType.PerformLayout();
            this.gbxClamp.ResumeLayout(false);
            this.gbxClamp.PerformLayout();
            this.gbxConversionParam.ResumeLayout(false);
            this.gbxIR.ResumeLayout(false);
            this.gbxIR.PerformLayout();
            this.gbxEU.ResumeLayout(false);
            this.gbxEU.PerformLayout();
            this.gbxClampParam.ResumeLayout(false);
            this.gbxClampParam.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

    /// <Description>
    /// Constructor
    /// </Description>
        public FormConversions(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            // Edit mode: the row is located later by i_ID. The currently selected tree node is
            // captured, so the node for this record must be selected before the form is built.
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = i_ID;
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = false;
            m_bIsModified = false;
        }

    /// <Description>
    /// Constructor
    /// </Description>
        public FormConversions(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            // New mode: no row exists yet, so the ID is -1 until NewOne stores the row and takes
            // the next value from the "Conversions" sequence.
            m_ID = -1;
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = true;
            m_bIsModified = false;
        }

    /// <Description>
    /// Form's load manage
    /// </Description>
        private void FormConversions_Load(object sender, EventArgs e)
        {
            try
            {
                // New forms get default values; existing ones are read from the data set. Any
                // exception from either path is reported in a message box instead of escaping the
                // Load event.
                if (m_IsNew)
                    InitialConfiguration();
                else
                    RefreshConfiguration();
            }

            catch (System.Exception err)
            {
                string mess = err.Message;
                string titleCaption = "Exception";
                MessageBox.Show(mess, titleCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads every control from the row whose ID equals m_ID and leaves the form clean, with
        /// Apply and Reset disabled. It also runs after a successful save and when another form
        /// retargets this one.
        /// </summary>
        private void RefreshConfiguration()
        {
            m_bIsModified = false;
            // Setting Checked and Text below fires the change handlers. They still enable or
            // disable the IR and clamp group boxes, but with this flag set they do not flag the
            // form as modified.
            m_bRefreshConfiguration = true;
            // The filter compares ID with a quoted string, e.g. "ID = '7'". Anything other than
            // exactly one match leaves the controls unchanged and reports the failure in the
            // status label.
            DataRow[] dr = m_compMDB.dataSet.Conversions.Select("ID = '" + m_ID.ToString() + "'");
            if (dr.Length == 1)
            {
                DataSetOPC.ConversionsRow row = (DataSetOPC.ConversionsRow)dr[0];
                txtName.Text = row.Name;
                // Stored type codes are 0 = none, 1 = linear and 2 = square root; any other value
                // is shown as none.
                if (row.Type == 0)
                    radioTypeNone.Checked = true;
                else if (row.Type == 1)
                    radioTypeLinear.Checked = true;
                else if (row.Type == 2)
                    radioTypeSquare.Checked = true;
                else
                    radioTypeNone.Checked = true;
                
                // Stored clamping codes are 0 = none, 1 = clamp on EU and 2 = as specified; any
                // other value is shown as none.
                if (row.Clamping == 0)
                    radioClampNone.Checked = true;
                else if (row.Clamping == 1)
                    radioClampOnEU.Checked = true;
                else if (row.Clamping == 2)
                    radioClampAsSpecified.Checked = true;
                else
                    radioClampNone.Checked = true;
                
                txtHighEU.Text = row.HighEU.ToString("F");
                txtLowEU.Text = row.LowEU.ToString("F");
                txtHighIR.Text = row.HighIR.ToString("F");
                txtLowIR.Text = row.LowIR.ToString("F");
                txtHighClamp.Text = row.HighClamp.ToString("F");
                txtLowClamp.Text = row.LowClamp.ToString("F");
            }
            else StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            // The flag is cleared before the call below so that the call actually runs and
            // disables both buttons.
            m_bRefreshConfiguration = false;
            IsModifiedState(false);
        }

    /// <Description>
    /// When receive other form's notice to response
    /// </Description>
    /// <param name="i_ID">param</param>
        public void SetCurrencyManagerPos(int i_ID)
        {
            // Switches the form to another record and reloads it. m_IsNew and the captured tree
            // node are left unchanged.
            m_ID = i_ID;
            RefreshConfiguration();
        }

        /// <Description>
        ///  when the state is modified, set it in this
        ///  </Description>
        /// <param name="i_bModified">pass in value</param>
        private void IsModifiedState(bool i_bModified)
        {
            // Ignored entirely during a refresh or initial fill. Otherwise both buttons follow the
            // argument. Passing false does not clear m_bIsModified; only the refresh and initial
            // paths do that.
            if (!m_bRefreshConfiguration)
            {
                btnApply.Enabled = i_bModified;
                btnReset.Enabled = i_bModified;
                if (i_bModified) m_bIsModified = true;
            }
        }

        /// <Description>
        ///  Write changed value to database
        ///  </Description>
        private bool ApplyDataSet()
        {
            try
            {
                double doubleHighEU = 0;
                double doubleLowEU = 0;
                double doubleHighIR = 0;
                double doubleLowIR = 0;
                double doubleHighClamp = 0;
                double doubleLowClamp = 0;
            
                if (!CheckInputName()) return false;
                doubleHighEU = Convert.ToDouble(txtHighEU.Text);
                doubleLowEU = Convert.ToDouble(txtLowEU.Text);
                doubleHighIR = Convert.ToDouble(txtHighIR.Text);
                doubleLowIR = Convert.ToDouble(txtLowIR.Text);
                doubleHighClamp = Convert.ToDouble(txtHighClamp.Text);
                doubleLowClamp = Convert.ToDouble(txtLowClamp.Text);
                // Low EU must less then High EU
                if (doubleLowEU >= doubleHighEU)
                {
                    string text = "Low EU >= High EU";
                    string title = "Error";
                    MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtLowEU.Focus();
                    return false;
                }
                // Low Clamp must less then High Clamp
                if (doubleLowClamp >= doubleHighClamp)
                {
                    string text = "Low Clamp >= High Clamp";
                    string title = "Error";
                    MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtLowClamp.Focus();
                    return false;
                }
                DataRow[] dr = m_compMDB.dataSet.Conversions.Select("ID = '" + m_ID.ToString() + "'");
                if (dr.Length == 1)
                {
                    DataSetOPC.ConversionsRow row = (DataSetOPC.ConversionsRow)dr[0];
                    // The name only has to be unique among rows with the same ParentID, skipping
                    // the row being edited.
                    for (int i = 0; i < m_compMDB.dataSet.Conversions.Rows.Count; ++i)
                    {
                        if (m_compMDB.dataSet.Conversions[i].ID != m_ID && m_compMDB.dataSet.Conversions[i].ParentID == row.ParentID)
                        {
                            if (txtName.Text == m_compMDB.dataSet.Conversions[i].Name)
                            {
                                // The message path is built from the parent of the selected tree
                                // node, so that node is expected to have a parent.
                                string text = "Can't update Conversion '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. Conversion with the name you specified already exists. Specify a different Conversion name.";
                                string title = "Error";
                                MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }

                    // The same code mapping as in RefreshConfiguration is used in reverse. If no
                    // radio in a group is checked, 0 is written.
                    row.BeginEdit();
                    row.Name = txtName.Text;
                    if (radioTypeNone.Checked) row.Type = 0;
                    else if (radioTypeLinear.Checked) row.Type = 1;
                    else if (radioTypeSquare.Checked) row.Type = 2;
                    else row.Type = 0;
                    if (radioClampNone.Checked) row.Clamping = 0;
                    else if (radioClampOnEU.Checked) row.Clamping = 1;
                    else if (radioClampAsSpecified.Checked) row.Clamping = 2;
                    else row.Clamping = 0;
                    row.HighEU = doubleHighEU;
                    row.LowEU = doubleLowEU;
                    row.HighIR = doubleHighIR;
                    row.LowIR = doubleLowIR;
                    row.HighClamp = doubleHighClamp;
                    row.LowClamp = doubleLowClamp;
                    row.EndEdit();
                    // Only after the database update succeeds is the "$Conversions" sequence
                    // advanced and saved. The tree label is then renamed, and the form is reloaded
                    // so it shows the stored, formatted values.
                    if (m_compMDB.UpdateData_Conversions())
                    {
                        m_compMDB.AddSequenceNum("$Conversions");
                        m_compMDB.UpdateData_IDSequences();
                        IsModifiedState(false);
                        treeView.SelectedNode.Text = txtName.Text;
                        RefreshConfiguration();
                    }
                    else
                    {
                        string text = "Failed to apply setting.";
                        string title = "Error";
                        MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                }
                else
                {
                    string text = "Failed to apply setting. Can not get the information of database!";
                    string title = "Error";
                    MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (System.Exception err)
            {
                string mess = err.Message;
                string titleCaption = "Error";
                MessageBox.Show(mess, titleCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

    /// <Description>
    /// Check the input data's validation
    /// </Description>
        private bool CheckInputName()
        {
            if (txtName.Text.Length == 0)
            {
                string text = "Can't update Conversions '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + "<empty>'. Value in field 'Name' is require.";
                string title = "Error";
                MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
                
            if (txtHighEU.Text.Length == 0
                || txtLowEU.Text.Length == 0
                || txtLowIR.Text.Length == 0
                || txtHighIR.Text.Length == 0
                || txtLowClamp.Text.Length == 0
                || txtHighClamp.Text.Length == 0)
            {
                string text = "Please enter a double value.";
                string title = "Error";
                MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

    /// <Description>
    /// Event from text to response
    /// </Description>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        // Type of conversion
        private void radioTypeNone_CheckedChanged(object sender, EventArgs e)
        {
            // With type None the IR limits are disabled. They are still parsed and saved.
            gbxIR.Enabled = false;
            IsModifiedState(true);
        }
        private void radioTypeLinear_CheckedChanged(object sender, EventArgs e)
        {
            gbxIR.Enabled = true;
            IsModifiedState(true);
        }
        private void radioTypeSquare_CheckedChanged(object sender, EventArgs e)
        {
            gbxIR.Enabled = true;
            IsModifiedState(true);
        }
        // Clamping
        private void radioClampNone_CheckedChanged(object sender, EventArgs e)
        {
            // Only "As specified" enables the clamp limit fields. None and Clamp on EU disable
            // them, but their values are still validated and stored.
            gbxClampParam.Enabled = false;
            IsModifiedState(true);
        }
        private void radioClampOnEU_CheckedChanged(object sender, EventArgs e)
        {
            gbxClampParam.Enabled = false;
            IsModifiedState(true);
        }
        private void radioClampAsSpecified_CheckedChanged(object sender, EventArgs e)
        {
            gbxClampParam.Enabled = true;
            IsModifiedState(true);
        }
    
    /// <Description>
    /// Let user can enter 'Enter' to write database
    /// </Description>
    /// <param name="e">key press change parameter</param>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            // Enter acts like the Apply button, but only while Apply is enabled; after a refresh
            // that means only once something has been changed.
            if (e.KeyChar == (char)Keys.Return)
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

    /// <Description>
    /// Event from text key press to response
    /// </Description>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

    /// <Description>
    /// Event from radio key press to response
    /// </Description>
        private void radio_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }
        
    /// <Description>
    /// Event from reset button to response
    /// </Description>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // For a new, unsaved record, Reset discards its tree node: the parent is selected
            // first and the node is then removed if it is still attached. For an existing record,
            // Reset reloads the stored values.
            if (m_IsNew)
            {
                treeView.SelectedNode = m_inTreeNode.Parent;
                if (m_inTreeNode.Parent != null) m_inTreeNode.Remove();
            }
            else
                RefreshConfiguration();
        }

    /// <Description>
    /// Event from apply button to response
    /// </Description>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (m_IsNew)
                NewOne();
            else
                ApplyDataSet();
        }

    /// <Description>
    /// When request new one, initial configuration
    /// </Description>
        private void InitialConfiguration()
        {
            // Defaults for a new record: linear type, clamp on EU, EU 0 to 100, IR 0 to 10000 and
            // clamp 0 to 100. The flag keeps the resulting change events from marking the form as
            // modified.
            m_bRefreshConfiguration = true;
            txtName.Text = "NewConversion";
            radioTypeLinear.Checked = true;
            radioClampOnEU.Checked = true;
            txtHighEU.Text = "100";
            txtLowEU.Text = "0";
            txtHighIR.Text = "10000";
            txtLowIR.Text = "0";
            txtHighClamp.Text = "100";
            txtLowClamp.Text = "0";
            m_bRefreshConfiguration = false;
            // Both buttons are enabled even though nothing is modified, so the new record can be
            // saved or discarded at once.
            btnApply.Enabled = true;
            btnReset.Enabled = true;
            m_bIsModified = false;
        }

    /// <Description>
    /// Let's txtName get the focus
    /// </Description>
        public void Focus_txtName()
        {
            txtName.Focus();
        }

    /// <Description>
    /// Event from form closed to response
    /// </Description>
        private void FormConversions_FormClosed(object sender, FormClosedEventArgs e)
        {
            // An existing record may prompt to save unsaved edits. A record that is still new has
            // its placeholder node removed, unless NewOne succeeded and already cleared m_IsNew.
            if (!m_IsNew) ConfirmApply();
            if (m_IsNew)
            {
                // Suspending tree redraw around the removal avoids repainting the TreeView in the
                // middle of the change.
                treeView.BeginUpdate();
                if (m_inTreeNode.Parent != null) m_inTreeNode.Remove();
                treeView.EndUpdate();
            }
        }

        private void ConfirmApply()
        {
            if (m_bIsModified)
            {
                string strMessage = "The data has been changed.\nDo you want to save the changes?";
                string strTitle = "Confirm";
                // Saving here goes through the same validation as Apply, so a rejected value shows
                // its error while the form is closing.
                if (MessageBox.Show(strMessage, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (m_IsNew)
                        NewOne();
                    else
                        ApplyDataSet();
                }
            }
        }

        /// <Description>
        /// New a node to database
        /// </Description>
        private bool NewOne()
        {
            // Inserts a new Conversions row from the controls. On success it turns the captured
            // placeholder node into a normal conversion node and switches the form to edit mode.
            try
            {
                double doubleHighEU = 0;
                double doubleLowEU = 0;
                double doubleHighIR = 0;
                double doubleLowIR = 0;
                double doubleHighClamp = 0;
                double doubleLowClamp = 0;
                if (!CheckInputName()) return false;
                // Unlike the edit path, this scans every Conversions row regardless of ParentID,
                // so the name must be unique across the whole table.
                for (int i = 0; i < m_compMDB.dataSet.Conversions.Rows.Count; ++i)
                    if (txtName.Text == m_compMDB.dataSet.Conversions[i].Name)
                    {
                        string text = "Can't insert Conversion '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. Conversion with the name you specified already exists. Specify a different Conversion name.";
                        string title = "Error";
                        MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                doubleHighEU = Convert.ToDouble(txtHighEU.Text);
                doubleLowEU = Convert.ToDouble(txtLowEU.Text);
                doubleHighIR = Convert.ToDouble(txtHighIR.Text);
                doubleLowIR = Convert.ToDouble(txtLowIR.Text);
                doubleHighClamp = Convert.ToDouble(txtHighClamp.Text);
                doubleLowClamp = Convert.ToDouble(txtLowClamp.Text);
                // Low EU must less then High EU
                if (doubleLowEU >= doubleHighEU)
                {
                    string text = "Low EU >= High EU";
                    string title = "Error";
                    MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtLowEU.Focus();
                    return false;
                }
                // Low Clamp must less then High Clamp
                if (doubleLowClamp >= doubleHighClamp)
                {
                    string text = "Low Clamp >= High Clamp";
                    string title = "Error";
                    MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtLowClamp.Focus();
                    return false;
                }
                DataSetOPC.IDSequencesDataTable idSeqTable = m_compMDB.dataSet.IDSequences;
                DataSetOPC.ConversionsDataTable conversionTable = m_compMDB.dataSet.Conversions;
                DataSetOPC.ConversionsRow row = conversionTable.NewConversionsRow();
                row.BeginEdit();
                row.Name = txtName.Text;
                if (radioTypeNone.Checked) row.Type = 0;
                else if (radioTypeLinear.Checked) row.Type = 1;
                else if (radioTypeSquare.Checked) row.Type = 2;
                else row.Type = 0;
                if (radioClampNone.Checked) row.Clamping = 0;
                else if (radioClampOnEU.Checked) row.Clamping = 1;
                else if (radioClampAsSpecified.Checked) row.Clamping = 2;
                else row.Clamping = 0;
                row.HighEU = doubleHighEU;
                row.LowEU = doubleLowEU;
                row.HighIR = doubleHighIR;
                row.LowIR = doubleLowIR;
                row.HighClamp = doubleHighClamp;
                row.LowClamp = doubleLowClamp;

                // The new ID is the current value of the "Conversions" sequence row, which is then
                // incremented; e.g. a stored 12 gives this row ID 12 and leaves 13. ParentID is
                // always 1 here.
                DataSetOPC.IDSequencesRow seqRow = idSeqTable.FindBySeqName("Conversions");
                row.ID = seqRow.ID;
                seqRow.ID += 1;
                row.ParentID = 1;

                // The display sequence comes from the "$Conversions" counter in the same way. Both
                // counters are saved here, before the conversion row itself, so removing the row
                // on failure below does not take them back.
                DataSetOPC.IDSequencesRow sequenceSeqRow = idSeqTable.FindBySeqName("$Conversions");
                row.Sequence = sequenceSeqRow.ID;
                sequenceSeqRow.ID += 1;
                m_compMDB.UpdateData_IDSequences();

                row.EndEdit();
                // The row is added to the in-memory table first. If the database update fails, it
                // is removed again so the data set matches the database.
                conversionTable.AddConversionsRow(row);

                if (m_compMDB.UpdateData_Conversions())
                {
                    IsModifiedState(false);
                    // The node's Tag receives the new ID, and it gets a regular font and the
                    // Conversions image. Clearing m_IsNew means later Apply, Reset and close act
                    // on an existing record and no longer remove the node.
                    m_ID = row.ID;
                    m_inTreeNode.Text = txtName.Text;
                    m_inTreeNode.NodeFont = new System.Drawing.Font(treeView.Font, System.Drawing.FontStyle.Regular);
                    m_inTreeNode.ImageIndex = (int)ImgList_TreeView.Conversions;
                    m_inTreeNode.SelectedImageIndex = (int)ImgList_TreeView.Conversions;
                    m_inTreeNode.Tag = m_ID;
                    m_IsNew = false;
                    RefreshConfiguration();
                }
                else
                {
                    conversionTable.RemoveConversionsRow(row);
                    string text = "Failed to add new conversion.";
                    string title = "Error";
                    MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;

            }
            catch (System.Exception err)
            {
                string mess = err.Message;
                string titleCaption = "Exception";
                MessageBox.Show(mess, titleCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
