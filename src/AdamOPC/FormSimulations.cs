/*
 * Edits one simulation signal row of a shared dataset in a borderless form that sits next to a
 * tree view, either as an existing row picked by ID or as a new row tied to a placeholder tree
 * node. Load fills the controls from the stored row or from defaults, and a flag stops those fills
 * from counting as user edits. Text and radio changes enable Apply and Reset, and Apply or Enter
 * either updates the existing row or inserts a new one with IDs drawn from the sequence table.
 * Each path saves through CompMDB and then reloads the controls. Closing asks whether to save
 * pending edits on an existing row and drops the placeholder node of a new signal that was never
 * saved.
 */
using System;
using System.Windows.Forms;

using Advantech.CompOPC;

namespace AdamOPC
{
    public class FormSimulations : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtName; 
        private System.Windows.Forms.GroupBox gbxType;
        private System.Windows.Forms.RadioButton radioStep;
        private System.Windows.Forms.RadioButton radioTriangle;
        private System.Windows.Forms.RadioButton radioSquare;
        private System.Windows.Forms.RadioButton radioSine;
        private System.Windows.Forms.RadioButton radioRamp;
        private System.Windows.Forms.RadioButton radioRandom;
        private System.Windows.Forms.RadioButton radioWriteCount;
        private System.Windows.Forms.RadioButton radioReadCount;
        private System.Windows.Forms.GroupBox gbxParameters;
        private System.Windows.Forms.TextBox txtStep;
        private System.Windows.Forms.TextBox txtRatio;
        private System.Windows.Forms.TextBox txtPhase;
        private System.Windows.Forms.TextBox txtPeriod;
        private System.Windows.Forms.TextBox txtAmplitude;
        private System.Windows.Forms.TextBox txtPosition;
        private System.Windows.Forms.Label labStep;
        private System.Windows.Forms.Label labRatio;
        private System.Windows.Forms.Label labPhase;
        private System.Windows.Forms.Label labPeriod;
        private System.Windows.Forms.Label labAmplitude;
        private System.Windows.Forms.Label labPosition;

        /// <summary>
        /// ID of the SimulationSignals row shown; -1 while a new signal is unsaved, then set by
        /// NewOne.
        /// </summary>
        private int m_ID;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabelInfo;
        
        /// <summary>
        /// Shared data access object: its dataSet holds the tables read and written here, and its
        /// UpdateData_ calls persist them.
        /// </summary>
        private CompMDB m_compMDB;
        /// <summary>
        /// True while code fills the controls, so the change handlers that this fires do not mark
        /// the form modified.
        /// </summary>
        private bool m_bRefreshConfiguration;
        /// <summary>
        /// Chooses between the insert path (NewOne) and the update path (ApplyDataSet) for Apply,
        /// Enter, Reset and close; NewOne clears it after a successful insert.
        /// </summary>
        private bool m_IsNew;
        /// <summary>
        /// Node that was selected when the form was built; for a new signal NewOne turns it into
        /// the real node, while Reset and close remove it if it was never saved.
        /// </summary>
        private System.Windows.Forms.TreeNode m_inTreeNode;
        /// <summary>
        /// Set only by IsModifiedState(true) outside a refresh and cleared by RefreshConfiguration
        /// and InitialConfiguration; ConfirmApply prompts only when it is set.
        /// </summary>
        private bool m_bIsModified;


        /// <summary>
        /// Releases the designer component container, if any, before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.Label labName;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSimulations));
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.gbxType = new System.Windows.Forms.GroupBox();
            this.radioStep = new System.Windows.Forms.RadioButton();
            this.radioTriangle = new System.Windows.Forms.RadioButton();
            this.radioSquare = new System.Windows.Forms.RadioButton();
            this.radioSine = new System.Windows.Forms.RadioButton();
            this.radioRamp = new System.Windows.Forms.RadioButton();
            this.radioRandom = new System.Windows.Forms.RadioButton();
            this.radioWriteCount = new System.Windows.Forms.RadioButton();
            this.radioReadCount = new System.Windows.Forms.RadioButton();
            this.gbxParameters = new System.Windows.Forms.GroupBox();
            this.txtStep = new System.Windows.Forms.TextBox();
            this.txtRatio = new System.Windows.Forms.TextBox();
            this.txtPhase = new System.Windows.Forms.TextBox();
            this.txtPeriod = new System.Windows.Forms.TextBox();
            this.txtAmplitude = new System.Windows.Forms.TextBox();
            this.txtPosition = new System.Windows.Forms.TextBox();
            this.labStep = new System.Windows.Forms.Label();
            this.labRatio = new System.Windows.Forms.Label();
            this.labPhase = new System.Windows.Forms.Label();
            this.labPeriod = new System.Windows.Forms.Label();
            this.labAmplitude = new System.Windows.Forms.Label();
            this.labPosition = new System.Windows.Forms.Label();
            labName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbxType.SuspendLayout();
            this.gbxParameters.SuspendLayout();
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
            this.gbxType.Controls.Add(this.radioStep);
            this.gbxType.Controls.Add(this.radioTriangle);
            this.gbxType.Controls.Add(this.radioSquare);
            this.gbxType.Controls.Add(this.radioSine);
            this.gbxType.Controls.Add(this.radioRamp);
            this.gbxType.Controls.Add(this.radioRandom);
            this.gbxType.Controls.Add(this.radioWriteCount);
            this.gbxType.Controls.Add(this.radioReadCount);
            this.gbxType.Location = new System.Drawing.Point(15, 60);
            this.gbxType.Name = "gbxType";
            this.gbxType.Size = new System.Drawing.Size(96, 220);
            this.gbxType.TabIndex = 51;
            this.gbxType.TabStop = false;
            this.gbxType.Text = "Type";
            // 
            // radioStep
            // 
            this.radioStep.AutoSize = true;
            this.radioStep.Location = new System.Drawing.Point(11, 180);
            this.radioStep.Name = "radioStep";
            this.radioStep.Size = new System.Drawing.Size(43, 16);
            this.radioStep.TabIndex = 0;
            this.radioStep.Text = "Step";
            this.radioStep.UseVisualStyleBackColor = true;
            this.radioStep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioStep.CheckedChanged += new System.EventHandler(this.radioStep_CheckedChanged);
            // 
            // radioTriangle
            // 
            this.radioTriangle.AutoSize = true;
            this.radioTriangle.Location = new System.Drawing.Point(11, 158);
            this.radioTriangle.Name = "radioTriangle";
            this.radioTriangle.Size = new System.Drawing.Size(62, 16);
            this.radioTriangle.TabIndex = 0;
            this.radioTriangle.Text = "Triangle";
            this.radioTriangle.UseVisualStyleBackColor = true;
            this.radioTriangle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioTriangle.CheckedChanged += new System.EventHandler(this.radioTriangle_CheckedChanged);
            // 
            // radioSquare
            // 
            this.radioSquare.AutoSize = true;
            this.radioSquare.Location = new System.Drawing.Point(11, 136);
            this.radioSquare.Name = "radioSquare";
            this.radioSquare.Size = new System.Drawing.Size(55, 16);
            this.radioSquare.TabIndex = 0;
            this.radioSquare.Text = "Square";
            this.radioSquare.UseVisualStyleBackColor = true;
            this.radioSquare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioSquare.CheckedChanged += new System.EventHandler(this.radioSquare_CheckedChanged);
            // 
            // radioSine
            // 
            this.radioSine.AutoSize = true;
            this.radioSine.Location = new System.Drawing.Point(11, 114);
            this.radioSine.Name = "radioSine";
            this.radioSine.Size = new System.Drawing.Size(43, 16);
            this.radioSine.TabIndex = 0;
            this.radioSine.Text = "Sine";
            this.radioSine.UseVisualStyleBackColor = true;
            this.radioSine.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioSine.CheckedChanged += new System.EventHandler(this.radioSine_CheckedChanged);
            // 
            // radioRamp
            // 
            this.radioRamp.AutoSize = true;
            this.radioRamp.Location = new System.Drawing.Point(11, 92);
            this.radioRamp.Name = "radioRamp";
            this.radioRamp.Size = new System.Drawing.Size(51, 16);
            this.radioRamp.TabIndex = 0;
            this.radioRamp.Text = "Ramp";
            this.radioRamp.UseVisualStyleBackColor = true;
            this.radioRamp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioRamp.CheckedChanged += new System.EventHandler(this.radioRamp_CheckedChanged);
            // 
            // radioRandom
            // 
            this.radioRandom.AutoSize = true;
            this.radioRandom.Location = new System.Drawing.Point(11, 70);
            this.radioRandom.Name = "radioRandom";
            this.radioRandom.Size = new System.Drawing.Size(63, 16);
            this.radioRandom.TabIndex = 0;
            this.radioRandom.Text = "Random";
            this.radioRandom.UseVisualStyleBackColor = true;
            this.radioRandom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioRandom.CheckedChanged += new System.EventHandler(this.radioRandom_CheckedChanged);
            // 
            // radioWriteCount
            // 
            this.radioWriteCount.AutoSize = true;
            this.radioWriteCount.Location = new System.Drawing.Point(11, 48);
            this.radioWriteCount.Name = "radioWriteCount";
            this.radioWriteCount.Size = new System.Drawing.Size(81, 16);
            this.radioWriteCount.TabIndex = 0;
            this.radioWriteCount.Text = "Write Count";
            this.radioWriteCount.UseVisualStyleBackColor = true;
            this.radioWriteCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioWriteCount.CheckedChanged += new System.EventHandler(this.radioWriteCount_CheckedChanged);
            // 
            // radioReadCount
            // 
            this.radioReadCount.AutoSize = true;
            this.radioReadCount.Location = new System.Drawing.Point(11, 26);
            this.radioReadCount.Name = "radioReadCount";
            this.radioReadCount.Size = new System.Drawing.Size(79, 16);
            this.radioReadCount.TabIndex = 0;
            this.radioReadCount.Text = "Read Count";
            this.radioReadCount.UseVisualStyleBackColor = true;
            this.radioReadCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioReadCount.CheckedChanged += new System.EventHandler(this.radioReadCount_CheckedChanged);
            // 
            // gbxParameters
            // 
            this.gbxParameters.Controls.Add(this.txtStep);
            this.gbxParameters.Controls.Add(this.txtRatio);
            this.gbxParameters.Controls.Add(this.txtPhase);
            this.gbxParameters.Controls.Add(this.txtPeriod);
            this.gbxParameters.Controls.Add(this.txtAmplitude);
            this.gbxParameters.Controls.Add(this.txtPosition);
            this.gbxParameters.Controls.Add(this.labStep);
            this.gbxParameters.Controls.Add(this.labRatio);
            this.gbxParameters.Controls.Add(this.labPhase);
            this.gbxParameters.Controls.Add(this.labPeriod);
            this.gbxParameters.Controls.Add(this.labAmplitude);
            this.gbxParameters.Controls.Add(this.labPosition);
            this.gbxParameters.Location = new System.Drawing.Point(117, 60);
            this.gbxParameters.Name = "gbxParameters";
            this.gbxParameters.Size = new System.Drawing.Size(293, 220);
            this.gbxParameters.TabIndex = 51;
            this.gbxParameters.TabStop = false;
            this.gbxParameters.Text = "Parameters";
            // 
            // txtStep
            // 
            this.txtStep.Location = new System.Drawing.Point(86, 178);
            this.txtStep.Name = "txtStep";
            this.txtStep.Size = new System.Drawing.Size(171, 22);
            this.txtStep.TabIndex = 1;
            this.txtStep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtStep.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtRatio
            // 
            this.txtRatio.Location = new System.Drawing.Point(87, 147);
            this.txtRatio.Name = "txtRatio";
            this.txtRatio.Size = new System.Drawing.Size(171, 22);
            this.txtRatio.TabIndex = 1;
            this.txtRatio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtRatio.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtPhase
            // 
            this.txtPhase.Location = new System.Drawing.Point(87, 116);
            this.txtPhase.Name = "txtPhase";
            this.txtPhase.Size = new System.Drawing.Size(171, 22);
            this.txtPhase.TabIndex = 1;
            this.txtPhase.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtPhase.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtPeriod
            // 
            this.txtPeriod.Location = new System.Drawing.Point(87, 85);
            this.txtPeriod.Name = "txtPeriod";
            this.txtPeriod.Size = new System.Drawing.Size(171, 22);
            this.txtPeriod.TabIndex = 1;
            this.txtPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtPeriod.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtAmplitude
            // 
            this.txtAmplitude.Location = new System.Drawing.Point(86, 54);
            this.txtAmplitude.Name = "txtAmplitude";
            this.txtAmplitude.Size = new System.Drawing.Size(171, 22);
            this.txtAmplitude.TabIndex = 1;
            this.txtAmplitude.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtAmplitude.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtPosition
            // 
            this.txtPosition.Location = new System.Drawing.Point(86, 23);
            this.txtPosition.Name = "txtPosition";
            this.txtPosition.Size = new System.Drawing.Size(171, 22);
            this.txtPosition.TabIndex = 1;
            this.txtPosition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtPosition.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labStep
            // 
            this.labStep.AutoSize = true;
            this.labStep.Location = new System.Drawing.Point(15, 180);
            this.labStep.Name = "labStep";
            this.labStep.Size = new System.Drawing.Size(48, 12);
            this.labStep.TabIndex = 0;
            this.labStep.Text = "# of step:";
            // 
            // labRatio
            // 
            this.labRatio.AutoSize = true;
            this.labRatio.Location = new System.Drawing.Point(16, 149);
            this.labRatio.Name = "labRatio";
            this.labRatio.Size = new System.Drawing.Size(33, 12);
            this.labRatio.TabIndex = 0;
            this.labRatio.Text = "Ratio:";
            // 
            // labPhase
            // 
            this.labPhase.AutoSize = true;
            this.labPhase.Location = new System.Drawing.Point(16, 118);
            this.labPhase.Name = "labPhase";
            this.labPhase.Size = new System.Drawing.Size(62, 12);
            this.labPhase.TabIndex = 0;
            this.labPhase.Text = "Phase (deg):";
            // 
            // labPeriod
            // 
            this.labPeriod.AutoSize = true;
            this.labPeriod.Location = new System.Drawing.Point(16, 87);
            this.labPeriod.Name = "labPeriod";
            this.labPeriod.Size = new System.Drawing.Size(38, 12);
            this.labPeriod.TabIndex = 0;
            this.labPeriod.Text = "Period:";
            // 
            // labAmplitude
            // 
            this.labAmplitude.AutoSize = true;
            this.labAmplitude.Location = new System.Drawing.Point(15, 56);
            this.labAmplitude.Name = "labAmplitude";
            this.labAmplitude.Size = new System.Drawing.Size(57, 12);
            this.labAmplitude.TabIndex = 0;
            this.labAmplitude.Text = "Amplitude:";
            // 
            // labPosition
            // 
            this.labPosition.AutoSize = true;
            this.labPosition.Location = new System.Drawing.Point(15, 25);
            this.labPosition.Name = "labPosition";
            this.labPosition.Size = new System.Drawing.Size(45, 12);
            this.labPosition.TabIndex = 0;
            this.labPosition.Text = "Position:";
            // 
            // FormSimulations
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(568, 396);
            this.Controls.Add(this.gbxParameters);
            this.Controls.Add(this.gbxType);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(labName);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSimulations";
            this.ShowIcon = false;
            this.Text = "FormSimulations";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSimulations_FormClosed);
            this.Load += new System.EventHandler(this.FormSimulations_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbxType.ResumeLayout(false);
            this.gbxType.PerformLayout();
            this.gbxParameters.ResumeLayout(false);
            this.gbxParameters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        /// <summary>
        /// Stays null unless the designer adds non-visual components, which is why Dispose checks
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Modify
        public FormSimulations(ref CompMDB i_compMDB, ref System.Windows.Forms.TreeView i_treeView, ref System.Windows.Forms.ToolStripStatusLabel i_StatusLabelInfo,
            int i_ID)
        {
            // Edit mode: the row with i_ID is not read here but on Load, through
            // RefreshConfiguration.
            InitializeComponent();

            // DataSet & TreeView & ...
            m_compMDB = i_compMDB;
            treeView = i_treeView;

            StatusLabelInfo = i_StatusLabelInfo;

            m_ID = i_ID;

            // Captured now so later steps act on this node even if the selection moves.
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = false;
            m_bIsModified = false;
        }
        // New
        public FormSimulations(ref CompMDB i_compMDB, ref System.Windows.Forms.TreeView i_treeView, ref System.Windows.Forms.ToolStripStatusLabel i_StatusLabelInfo)
        {
            InitializeComponent();

            // DataSet & TreeView & ...
            m_compMDB = i_compMDB;
            treeView = i_treeView;

            StatusLabelInfo = i_StatusLabelInfo;

            // -1 matches no row until NewOne assigns the real ID.
            m_ID = -1;

            // This is the node that NewOne later renames, and that Reset or close removes if
            // nothing is saved.
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = true;
            m_bIsModified = false;
        }

        /// <summary>
        /// Fills the controls once the form loads; any exception, such as one from the dataset
        /// query, is shown in a message box instead of escaping the Load event.
        /// </summary>
        private void FormSimulations_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (m_IsNew)
                    InitialConfiguration();
                else
                    RefreshConfiguration();
            }
            catch (System.Exception exception)
            {
                string Msg = exception.Message;
                string strCaption = "Exception";
                MessageBox.Show(Msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads every control from the row whose ID equals m_ID and leaves Apply and Reset
        /// disabled. The guard flag keeps the change handlers from marking the form modified, but
        /// checking a radio still runs its handler, so the parameter boxes enabled match the stored
        /// type.
        /// </summary>
        private void RefreshConfiguration()
        {
            m_bIsModified = false;
            m_bRefreshConfiguration = true;
            
            // The filter compares ID with a quoted string; any result other than exactly one row
            // is treated as a failure.
            System.Data.DataRow[] row = m_compMDB.dataSet.SimulationSignals.Select("ID = '" + m_ID.ToString()  + "'");
            
            if (row.Length == 1)
            {
                Advantech.CompOPC.DataSetOPC.SimulationSignalsRow sigRow = (Advantech.CompOPC.DataSetOPC.SimulationSignalsRow)row[0];
                txtName.Text         = sigRow.Name;
                // Type codes 0 to 7 map to Read Count, Write Count, Random, Ramp, Sine, Square,
                // Triangle and Step, and an unknown code shows as Read Count; ApplyDataSet and
                // NewOne use the same mapping in reverse, so the three must change together.
                if (sigRow.Type == 0)
                    radioReadCount.Checked = true;
                else if (sigRow.Type == 1)
                    radioWriteCount.Checked = true;
                else if (sigRow.Type == 2)
                    radioRandom.Checked = true;
                else if (sigRow.Type == 3)
                    radioRamp.Checked = true;
                else if (sigRow.Type == 4)
                    radioSine.Checked = true;
                else if (sigRow.Type == 5)
                    radioSquare.Checked = true;
                else if (sigRow.Type == 6)
                    radioTriangle.Checked = true;
                else if (sigRow.Type == 7)
                    radioStep.Checked = true;
                else
                    radioReadCount.Checked = true;
                // All six numbers are shown even for types whose boxes are disabled, so every box
                // holds text that the save paths can parse back.
                txtPosition.Text = sigRow.Position.ToString();
                txtAmplitude.Text = sigRow.Amplitude.ToString();
                txtPeriod.Text = sigRow.Period.ToString();
                txtPhase.Text = sigRow.Phase.ToString();
                txtRatio.Text = sigRow.Ratio.ToString();
                txtStep.Text = sigRow.NumSteps.ToString();
            }
            else
            {
                // A failure is reported only in the status label; the controls keep whatever they
                // showed before.
                StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            }

            // The flag must be cleared first, or the following call would be ignored and Apply and
            // Reset would stay as they were.
            m_bRefreshConfiguration = false;
            IsModifiedState(false);
        }

        /// <summary>
        /// Points the form at another existing row and reloads it; m_IsNew and m_inTreeNode are
        /// left unchanged.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            RefreshConfiguration();
        }

        /// <summary>
        /// Does nothing at all during a refresh. Otherwise Apply and Reset are enabled exactly when
        /// i_bModified is true, and m_bIsModified can only become true here.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (!m_bRefreshConfiguration)
            {
                btnApply.Enabled     = i_bModified;
                btnReset.Enabled     = i_bModified;

                if (i_bModified)
                    m_bIsModified = true;
            }
        }

        /// <summary>
        /// Updates the existing row from the controls and saves it, returning true only when the
        /// save succeeds. Every failure is shown to the user and returns false, including
        /// exceptions from parsing.
        /// </summary>
        private bool ApplyDataSet()
        {
            try
            {
                if (!CheckInputName())
                    return false;

                // All six boxes are parsed before the row is touched, disabled ones included, so
                // text such as "abc" or a step of "3.5" throws FormatException into the catch and
                // leaves the row unchanged.
                double Position, Amplitude, Period, Phase, Ratio;
                int Step;
                Position = Convert.ToDouble(txtPosition.Text);
                Amplitude = Convert.ToDouble(txtAmplitude.Text);
                Period = Convert.ToDouble(txtPeriod.Text);
                Phase = Convert.ToDouble(txtPhase.Text);
                Ratio = Convert.ToDouble(txtRatio.Text);
                Step = Convert.ToInt32(txtStep.Text);

                System.Data.DataRow[] row = m_compMDB.dataSet.SimulationSignals.Select("ID = '" + m_ID.ToString()  + "'");
                if (row.Length == 1)
                {
                    DataSetOPC.SimulationSignalsRow SigRow = (DataSetOPC.SimulationSignalsRow)row[0];

                    // Names only have to be unique among rows with the same ParentID as this row,
                    // skipping the row itself; the == comparison is case-sensitive.
                    for (int i = 0; i < m_compMDB.dataSet.SimulationSignals.Rows.Count; i++)
                    {
                        if (m_ID != m_compMDB.dataSet.SimulationSignals[i].ID && SigRow.ParentID == m_compMDB.dataSet.SimulationSignals[i].ParentID)
                            if (txtName.Text == m_compMDB.dataSet.SimulationSignals[i].Name)
                            {
                                // Builds the displayed path from the parent of the selected tree
                                // node, so that node must have a parent.
                                System.String Msg = "Can't update SimulationSignal '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. SimulationSignal with the name you specified already exists. Specify a different SimulationSignal name.";
                                System.String strCaption = "Error";
                                MessageBox.Show(Msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                    }
                    
                    // BeginEdit and EndEdit make the name, type and parameter changes a single row
                    // edit.
                    SigRow.BeginEdit();
                    SigRow.Name     = txtName.Text;
                    if (radioReadCount.Checked == true)
                        SigRow.Type = 0;
                    else if (radioWriteCount.Checked == true)
                        SigRow.Type = 1;
                    else if (radioRandom.Checked == true)
                        SigRow.Type = 2;
                    else if (radioRamp.Checked == true)
                        SigRow.Type = 3;
                    else if (radioSine.Checked == true)
                        SigRow.Type = 4;
                    else if (radioSquare.Checked == true)
                        SigRow.Type = 5;
                    else if (radioTriangle.Checked == true)
                        SigRow.Type = 6;
                    else if (radioStep.Checked == true)
                        SigRow.Type = 7;
                    else
                        SigRow.Type = 0;
                    SigRow.Position = Position;
                    SigRow.Amplitude = Amplitude;
                    SigRow.Period = Period;
                    SigRow.Phase = Phase;
                    SigRow.Ratio = Ratio;
                    SigRow.NumSteps = Step;
                    SigRow.EndEdit();
                    
                    // Only after the signal table saves is AddSequenceNum called with
                    // "$SimulationSignals" and IDSequences saved; the tree label then follows the
                    // new name, and the reload clears m_bIsModified. If the save fails, the edited
                    // values stay in the in-memory row.
                    if (m_compMDB.UpdateData_SimulationSignals())
                    {
                        m_compMDB.AddSequenceNum("$SimulationSignals");
                        m_compMDB.UpdateData_IDSequences();
                        IsModifiedState(false);
                        treeView.SelectedNode.Text = txtName.Text;

                        RefreshConfiguration();
                    }
                    else
                    {
                        String Msg = "Failed to apply setting.";
                        String strCaption = "Error";
                        MessageBox.Show(Msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    // Reached when the ID matches no row or more than one.
                    String Msg = "Failed to apply setting. Can not get the information of database!";
                    String strCaption = "Error";
                    MessageBox.Show(Msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                string Msg = ex.Message;
                string strCaption = "Error";
                MessageBox.Show(Msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Checks only that the boxes are not empty, in this order: name, then the five double
        /// fields, then the step count. It stops at the first empty one with a message and returns
        /// false; the callers' Convert calls check the content.
        /// </summary>
        private bool CheckInputName()
        {
            if (txtName.Text.Length == 0)
            {
                // The path in this message also depends on the selected node having a parent.
                string Msg = "Can't update Simulation Signals '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
                string strCaption = "Error";
                MessageBox.Show(Msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (txtPosition.Text.Length == 0 || txtAmplitude.Text.Length == 0 || txtPeriod.Text.Length == 0 || txtPhase.Text.Length == 0 || txtRatio.Text.Length == 0)
            {
                string Msg = "Please enter a double value.";
                string strCaption = "Error";
                MessageBox.Show(Msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (txtStep.Text.Length == 0)
            {
                string Msg = "Please enter an integer.";
                string strCaption = "Error";
                MessageBox.Show(Msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shared by all six text boxes and the name box, so any typing enables Apply and Reset
        /// unless a refresh is running.
        /// </summary>
        private void txt_TextChanged(object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }

        /// <summary>
        /// Read Count and Write Count use no parameters, so all six parameter boxes are disabled.
        /// </summary>
        private void radioReadCount_CheckedChanged(object sender, System.EventArgs e)
        {
            txtPosition.Enabled     = false;
            txtAmplitude.Enabled    = false;
            txtPeriod.Enabled       = false;
            txtPhase.Enabled        = false;
            txtRatio.Enabled        = false;
            txtStep.Enabled         = false;
            IsModifiedState(true);
        }

        private void radioWriteCount_CheckedChanged(object sender, System.EventArgs e)
        {
            // Write Count takes no parameters either.
            txtPosition.Enabled     = false;
            txtAmplitude.Enabled    = false;
            txtPeriod.Enabled       = false;
            txtPhase.Enabled        = false;
            txtRatio.Enabled        = false;
            txtStep.Enabled         = false;
            IsModifiedState(true);
        }

        /// <summary>
        /// Random enables only Position and Amplitude.
        /// </summary>
        private void radioRandom_CheckedChanged(object sender, System.EventArgs e)
        {
            txtPosition.Enabled     = true;
            txtAmplitude.Enabled    = true;
            txtPeriod.Enabled       = false;
            txtPhase.Enabled        = false;
            txtRatio.Enabled        = false;
            txtStep.Enabled         = false;
            IsModifiedState(true);
        }

        /// <summary>
        /// Ramp enables Position, Amplitude, Period and Phase.
        /// </summary>
        private void radioRamp_CheckedChanged(object sender, System.EventArgs e)
        {
            txtPosition.Enabled     = true;
            txtAmplitude.Enabled    = true;
            txtPeriod.Enabled       = true;
            txtPhase.Enabled        = true;
            txtRatio.Enabled        = false;
            txtStep.Enabled         = false;
            IsModifiedState(true);
        }

        /// <summary>
        /// Sine enables the same four boxes as Ramp.
        /// </summary>
        private void radioSine_CheckedChanged(object sender, System.EventArgs e)
        {
            txtPosition.Enabled     = true;
            txtAmplitude.Enabled    = true;
            txtPeriod.Enabled       = true;
            txtPhase.Enabled        = true;
            txtRatio.Enabled        = false;
            txtStep.Enabled         = false;
            IsModifiedState(true);
        }

        /// <summary>
        /// Square adds Ratio to the four boxes used by Sine.
        /// </summary>
        private void radioSquare_CheckedChanged(object sender, System.EventArgs e)
        {
            txtPosition.Enabled     = true;
            txtAmplitude.Enabled    = true;
            txtPeriod.Enabled       = true;
            txtPhase.Enabled        = true;
            txtRatio.Enabled        = true;
            txtStep.Enabled         = false;
            IsModifiedState(true);
        }

        /// <summary>
        /// Triangle enables the same five boxes as Square.
        /// </summary>
        private void radioTriangle_CheckedChanged(object sender, System.EventArgs e)
        {
            txtPosition.Enabled     = true;
            txtAmplitude.Enabled    = true;
            txtPeriod.Enabled       = true;
            txtPhase.Enabled        = true;
            txtRatio.Enabled        = true;
            txtStep.Enabled         = false;
            IsModifiedState(true);
        }

        /// <summary>
        /// Step enables the step count in place of Ratio.
        /// </summary>
        private void radioStep_CheckedChanged(object sender, System.EventArgs e)
        {
            txtPosition.Enabled     = true;
            txtAmplitude.Enabled    = true;
            txtPeriod.Enabled       = true;
            txtPhase.Enabled        = true;
            txtRatio.Enabled        = false;
            txtStep.Enabled         = true;
            IsModifiedState(true);
        }

        /// <summary>
        /// Enter ('\r') in any text box or radio runs the same save path as Apply, but only while
        /// Apply is enabled. Other keys are ignored, and e.Handled is never set.
        /// </summary>
        private void ctlKeyPressEnterApply(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == ('\r'))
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

        private void txt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void radio_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        /// <summary>
        /// For a new signal, moves the selection to the placeholder's parent and removes the
        /// placeholder, so nothing is saved. For an existing row, discards the edits by reloading
        /// it from the dataset.
        /// </summary>
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            if (m_IsNew)
            {
                treeView.SelectedNode = m_inTreeNode.Parent;
                // The selection moves first; if the placeholder has no parent, SelectedNode
                // becomes null and the node stays.
                if (m_inTreeNode.Parent != null)
                    m_inTreeNode.Remove();
            }
            else
                RefreshConfiguration();
        }

        private void btnApply_Click(object sender, System.EventArgs e)
        {
            if (m_IsNew)
                NewOne();
            else
                ApplyDataSet();
        }

        /// <summary>
        /// Fills defaults for a new signal: Sine, position 0, amplitude 1, period 1000, phase 0,
        /// ratio about one third, 3 steps. Apply and Reset are then enabled directly so the
        /// defaults can be saved unchanged, while m_bIsModified stays false.
        /// </summary>
        private void InitialConfiguration()
        {
            m_bRefreshConfiguration = true;
            txtName.Text            = "NewSignal";
            radioSine.Checked       = true;
            txtPosition.Text        = "0";
            txtAmplitude.Text       = "1";
            txtPeriod.Text          = "1000";
            txtPhase.Text           = "0";
            txtRatio.Text           = "0.333333333333333";
            txtStep.Text            = "3";
            m_bRefreshConfiguration = false;

            btnApply.Enabled     = true;
            btnReset.Enabled     = true;
            m_bIsModified        = false;
        }
        /// <summary>
        /// Lets the owner put the caret in the name box after showing the form.
        /// </summary>
        public void Focus_txtName()
        {
            txtName.Focus();
        }

        /// <summary>
        /// An existing row may be saved through the prompt before closing. A signal still unsaved
        /// at close has its placeholder removed, with the tree redraw suspended; a new signal saved
        /// earlier has m_IsNew false and keeps its node.
        /// </summary>
        private void FormSimulations_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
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
        /// Asks only when m_bIsModified is set; the save result is ignored, and the close goes
        /// ahead whatever happens.
        /// </summary>
        private void ConfirmApply()
        {
            if (m_bIsModified)
            {
                String Msg = "The data has been changed.\nDo you want to save the changes?";
                String strCaption = "Confirm";
                if (MessageBox.Show(Msg, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (m_IsNew)
                        NewOne();
                    else
                        ApplyDataSet();
                }
            }
        }

        /// <summary>
        /// Inserts a new row from the controls and turns the placeholder node into the real node,
        /// returning true only when the insert is saved. Failures show a message and return false.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (!CheckInputName())
                    return false;

                // Unlike ApplyDataSet, this rejects a name used by any row, whatever its parent.
                for (int i = 0; i < m_compMDB.dataSet.SimulationSignals.Rows.Count; i++)
                {
                    if (txtName.Text == m_compMDB.dataSet.SimulationSignals[i].Name)
                    {
                        System.String Msg = "Can't insert SimulationSignal '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. SimulationSignal with the name you specified already exists. Specify a different SimulationSignal name.";
                        System.String strCaption = "Error";
                        MessageBox.Show(Msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                double Position, Amplitude, Period, Phase, Ratio;
                int Step;
                Position = Convert.ToDouble(txtPosition.Text);
                Amplitude = Convert.ToDouble(txtAmplitude.Text);
                Period = Convert.ToDouble(txtPeriod.Text);
                Phase = Convert.ToDouble(txtPhase.Text);
                Ratio = Convert.ToDouble(txtRatio.Text);
                Step = Convert.ToInt32(txtStep.Text);

                // New IDs come from two IDSequences rows, each read and then incremented: for
                // example, if "SimulationSignals" holds 12, the new row gets ID 12 and the counter
                // becomes 13. A missing sequence row makes FindBySeqName return null, and the next
                // line throws into the catch.
                DataSetOPC.IDSequencesDataTable SeqTable = m_compMDB.dataSet.IDSequences;
                DataSetOPC.SimulationSignalsDataTable SigTable = m_compMDB.dataSet.SimulationSignals;
                DataSetOPC.SimulationSignalsRow OPCNewRow = SigTable.NewSimulationSignalsRow();
                OPCNewRow.BeginEdit();
                
                OPCNewRow.Name = txtName.Text;
                if (radioReadCount.Checked == true)
                    OPCNewRow.Type = 0;
                else if (radioWriteCount.Checked == true)
                    OPCNewRow.Type = 1;
                else if (radioRandom.Checked == true)
                    OPCNewRow.Type = 2;
                else if (radioRamp.Checked == true)
                    OPCNewRow.Type = 3;
                else if (radioSine.Checked == true)
                    OPCNewRow.Type = 4;
                else if (radioSquare.Checked == true)
                    OPCNewRow.Type = 5;
                else if (radioTriangle.Checked == true)
                    OPCNewRow.Type = 6;
                else if (radioStep.Checked == true)
                    OPCNewRow.Type = 7;
                else
                    OPCNewRow.Type = 0;
                OPCNewRow.Position = Position;
                OPCNewRow.Amplitude = Amplitude;
                OPCNewRow.Period = Period;
                OPCNewRow.Phase = Phase;
                OPCNewRow.Ratio = Ratio;
                OPCNewRow.NumSteps = Step;
                
                DataSetOPC.IDSequencesRow IDSeqRow = SeqTable.FindBySeqName("SimulationSignals");
                OPCNewRow.ID = IDSeqRow.ID;
                IDSeqRow.ID += 1;
                
                // Every new signal is placed under parent ID 1.
                OPCNewRow.ParentID = 1;
                
                DataSetOPC.IDSequencesRow Seq2Row = SeqTable.FindBySeqName("$SimulationSignals");
                OPCNewRow.Sequence = Seq2Row.ID;
                Seq2Row.ID += 1;
                
                m_compMDB.UpdateData_IDSequences();
                OPCNewRow.EndEdit();
                SigTable.AddSimulationSignalsRow(OPCNewRow);
                // On success the placeholder becomes a normal node: it takes the name, the regular
                // tree font, the Simulation icon and the new ID in Tag. Clearing m_IsNew then
                // moves the form to the update path before the reload.
                if (m_compMDB.UpdateData_SimulationSignals())
                {
                    IsModifiedState(false);
                    m_ID = OPCNewRow.ID;
                    m_inTreeNode.Text = txtName.Text;
                    m_inTreeNode.NodeFont = new System.Drawing.Font(treeView.Font, System.Drawing.FontStyle.Regular);
                    m_inTreeNode.ImageIndex = (int)ImgList_TreeView.Simulation;
                    m_inTreeNode.SelectedImageIndex = (int)ImgList_TreeView.Simulation;
                    m_inTreeNode.Tag = m_ID;
                    m_IsNew = false;

                    RefreshConfiguration();
                }
                else
                {
                    SigTable.RemoveSimulationSignalsRow(OPCNewRow);
                    String Msg = "Failed to add new simulation signal.";
                    String strCaption = "Error";
                    MessageBox.Show(Msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                string Msg = ex.Message;
                string strCaption = "Exception";
                MessageBox.Show(Msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
