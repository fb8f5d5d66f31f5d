namespace AdamOPC
{
    partial class FormFolders
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Release all used sources
        /// </summary>
        /// <param name="disposing">true if need to release managed source, false if not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Design Code

        /// <summary>
        /// Required method for Designer support  Do not
        /// modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label labStartAddrBase;
            System.Windows.Forms.Label labName;
            System.Windows.Forms.Label labSimulate;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFolders));
            this.templateGroupBox = new System.Windows.Forms.GroupBox();
            this.txtStarAddrBase = new System.Windows.Forms.TextBox();
            this.cbxParameterized = new System.Windows.Forms.ComboBox();
            this.cbxSimple = new System.Windows.Forms.ComboBox();
            this.radioParameterized = new System.Windows.Forms.RadioButton();
            this.radioSimple = new System.Windows.Forms.RadioButton();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chbxUseTemplate = new System.Windows.Forms.CheckBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.chbxSimulate = new System.Windows.Forms.CheckBox();
            labStartAddrBase = new System.Windows.Forms.Label();
            labName = new System.Windows.Forms.Label();
            labSimulate = new System.Windows.Forms.Label();
            this.templateGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labStartAddrBase
            // 
            labStartAddrBase.AutoSize = true;
            labStartAddrBase.Location = new System.Drawing.Point(178, 71);
            labStartAddrBase.Name = "labStartAddrBase";
            labStartAddrBase.Size = new System.Drawing.Size(89, 12);
            labStartAddrBase.TabIndex = 21;
            labStartAddrBase.Text = "Start address base:";
            // 
            // labName
            // 
            labName.AutoSize = true;
            labName.Location = new System.Drawing.Point(56, 21);
            labName.Name = "labName";
            labName.Size = new System.Drawing.Size(35, 12);
            labName.TabIndex = 32;
            labName.Text = "Name:";
            // 
            // labSimulate
            // 
            labSimulate.AutoSize = true;
            labSimulate.Location = new System.Drawing.Point(56, 60);
            labSimulate.Name = "labSimulate";
            labSimulate.Size = new System.Drawing.Size(48, 12);
            labSimulate.TabIndex = 34;
            labSimulate.Text = "Simulate:";
            // 
            // templateGroupBox
            // 
            this.templateGroupBox.Controls.Add(this.txtStarAddrBase);
            this.templateGroupBox.Controls.Add(this.cbxParameterized);
            this.templateGroupBox.Controls.Add(this.cbxSimple);
            this.templateGroupBox.Controls.Add(labStartAddrBase);
            this.templateGroupBox.Controls.Add(this.radioParameterized);
            this.templateGroupBox.Controls.Add(this.radioSimple);
            this.templateGroupBox.Location = new System.Drawing.Point(15, 85);
            this.templateGroupBox.Name = "templateGroupBox";
            this.templateGroupBox.Size = new System.Drawing.Size(395, 104);
            this.templateGroupBox.TabIndex = 39;
            this.templateGroupBox.TabStop = false;
            this.templateGroupBox.Text = "Templates";
            // 
            // txtStarAddrBase
            // 
            this.txtStarAddrBase.Location = new System.Drawing.Point(287, 71);
            this.txtStarAddrBase.MaxLength = 5;
            this.txtStarAddrBase.Name = "txtStarAddrBase";
            this.txtStarAddrBase.Size = new System.Drawing.Size(87, 22);
            this.txtStarAddrBase.TabIndex = 22;
            this.txtStarAddrBase.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtStarAddrBase.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // cbxParameterized
            // 
            this.cbxParameterized.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxParameterized.FormattingEnabled = true;
            this.cbxParameterized.Location = new System.Drawing.Point(180, 43);
            this.cbxParameterized.Name = "cbxParameterized";
            this.cbxParameterized.Size = new System.Drawing.Size(194, 20);
            this.cbxParameterized.TabIndex = 2;
            this.cbxParameterized.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            this.cbxParameterized.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // cbxSimple
            // 
            this.cbxSimple.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSimple.FormattingEnabled = true;
            this.cbxSimple.Location = new System.Drawing.Point(180, 21);
            this.cbxSimple.Name = "cbxSimple";
            this.cbxSimple.Size = new System.Drawing.Size(194, 20);
            this.cbxSimple.TabIndex = 2;
            this.cbxSimple.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            this.cbxSimple.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // radioParameterized
            // 
            this.radioParameterized.AutoSize = true;
            this.radioParameterized.Location = new System.Drawing.Point(16, 43);
            this.radioParameterized.Name = "radioParameterized";
            this.radioParameterized.Size = new System.Drawing.Size(130, 16);
            this.radioParameterized.TabIndex = 1;
            this.radioParameterized.Text = "Parameterized template";
            this.radioParameterized.UseVisualStyleBackColor = true;
            this.radioParameterized.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            // 
            // radioSimple
            // 
            this.radioSimple.AutoSize = true;
            this.radioSimple.Checked = true;
            this.radioSimple.Location = new System.Drawing.Point(16, 21);
            this.radioSimple.Name = "radioSimple";
            this.radioSimple.Size = new System.Drawing.Size(97, 16);
            this.radioSimple.TabIndex = 1;
            this.radioSimple.TabStop = true;
            this.radioSimple.Text = "Simple template";
            this.radioSimple.UseVisualStyleBackColor = true;
            this.radioSimple.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioSimple.CheckedChanged += new System.EventHandler(this.radioSimple_CheckedChanged);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 37;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 38;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 45);
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            // 
            // chbxUseTemplate
            // 
            this.chbxUseTemplate.AutoSize = true;
            this.chbxUseTemplate.Location = new System.Drawing.Point(15, 83);
            this.chbxUseTemplate.Name = "chbxUseTemplate";
            this.chbxUseTemplate.Size = new System.Drawing.Size(83, 16);
            this.chbxUseTemplate.TabIndex = 31;
            this.chbxUseTemplate.Text = "Use template";
            this.chbxUseTemplate.UseVisualStyleBackColor = true;
            this.chbxUseTemplate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chbx_KeyPress);
            this.chbxUseTemplate.CheckedChanged += new System.EventHandler(this.chbxUseTemplate_CheckedChanged);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 33;
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // chbxSimulate
            // 
            this.chbxSimulate.Location = new System.Drawing.Point(110, 55);
            this.chbxSimulate.Name = "chbxSimulate";
            this.chbxSimulate.Size = new System.Drawing.Size(103, 24);
            this.chbxSimulate.TabIndex = 35;
            this.chbxSimulate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chbx_KeyPress);
            this.chbxSimulate.CheckedChanged += new System.EventHandler(this.chbxSimulate_CheckedChanged);
            // 
            // FormFolders
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(576, 430);
            this.Controls.Add(this.chbxUseTemplate);
            this.Controls.Add(this.templateGroupBox);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(labName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(labSimulate);
            this.Controls.Add(this.chbxSimulate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormFolders";
            this.ShowIcon = false;
            this.Text = "FormFolders";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormFolders_FormClosed);
            this.Load += new System.EventHandler(this.FormFolders_Load);
            this.templateGroupBox.ResumeLayout(false);
            this.templateGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox templateGroupBox;
        private System.Windows.Forms.TextBox txtStarAddrBase;
        private System.Windows.Forms.ComboBox cbxParameterized;
        private System.Windows.Forms.ComboBox cbxSimple;
        private System.Windows.Forms.RadioButton radioParameterized;
        private System.Windows.Forms.RadioButton radioSimple;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox chbxUseTemplate;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox chbxSimulate;

    }
}
