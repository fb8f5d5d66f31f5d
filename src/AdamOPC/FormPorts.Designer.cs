using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AdamOPC
{
    partial class FormPorts
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPorts));
            this.txtName = new System.Windows.Forms.TextBox();
            this.simulateCheckBox = new System.Windows.Forms.CheckBox();
            this.fileNameComboBox = new System.Windows.Forms.ComboBox();
            this.baudRateComboBox = new System.Windows.Forms.ComboBox();
            this.parityCheckingCheckBox = new System.Windows.Forms.CheckBox();
            this.paritySchemeComboBox = new System.Windows.Forms.ComboBox();
            this.stopBitsComboBox = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.settingGroupBox = new System.Windows.Forms.GroupBox();
            this.gbxTransmissionMode = new System.Windows.Forms.GroupBox();
            this.rBtnASCII = new System.Windows.Forms.RadioButton();
            this.rBtnRTU = new System.Windows.Forms.RadioButton();
            System.Windows.Forms.Label nameLabel;
            System.Windows.Forms.Label fileNameLabel;
            System.Windows.Forms.Label baudRateLabel;
            System.Windows.Forms.Label parityCheckingLabel;
            System.Windows.Forms.Label paritySchemeLabel;
            System.Windows.Forms.Label stopBitsLabel;
            System.Windows.Forms.Label simulateLabel;
            nameLabel = new System.Windows.Forms.Label();
            fileNameLabel = new System.Windows.Forms.Label();
            baudRateLabel = new System.Windows.Forms.Label();
            parityCheckingLabel = new System.Windows.Forms.Label();
            paritySchemeLabel = new System.Windows.Forms.Label();
            stopBitsLabel = new System.Windows.Forms.Label();
            simulateLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.settingGroupBox.SuspendLayout();
            this.gbxTransmissionMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Location = new System.Drawing.Point(56, 21);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(35, 12);
            nameLabel.TabIndex = 1;
            nameLabel.Text = "Name:";
            // 
            // fileNameLabel
            // 
            fileNameLabel.AutoSize = true;
            fileNameLabel.Location = new System.Drawing.Point(19, 27);
            fileNameLabel.Name = "fileNameLabel";
            fileNameLabel.Size = new System.Drawing.Size(55, 12);
            fileNameLabel.TabIndex = 5;
            fileNameLabel.Text = "File Name:";
            // 
            // baudRateLabel
            // 
            baudRateLabel.AutoSize = true;
            baudRateLabel.Location = new System.Drawing.Point(19, 60);
            baudRateLabel.Name = "baudRateLabel";
            baudRateLabel.Size = new System.Drawing.Size(57, 12);
            baudRateLabel.TabIndex = 7;
            baudRateLabel.Text = "Baud Rate:";
            // 
            // parityCheckingLabel
            // 
            parityCheckingLabel.AutoSize = true;
            parityCheckingLabel.Location = new System.Drawing.Point(19, 160);
            parityCheckingLabel.Name = "parityCheckingLabel";
            parityCheckingLabel.Size = new System.Drawing.Size(83, 12);
            parityCheckingLabel.TabIndex = 11;
            parityCheckingLabel.Text = "Parity Checking:";
            // 
            // paritySchemeLabel
            // 
            paritySchemeLabel.AutoSize = true;
            paritySchemeLabel.Location = new System.Drawing.Point(19, 125);
            paritySchemeLabel.Name = "paritySchemeLabel";
            paritySchemeLabel.Size = new System.Drawing.Size(74, 12);
            paritySchemeLabel.TabIndex = 13;
            paritySchemeLabel.Text = "Parity Scheme:";
            // 
            // stopBitsLabel
            // 
            stopBitsLabel.AutoSize = true;
            stopBitsLabel.Location = new System.Drawing.Point(19, 93);
            stopBitsLabel.Name = "stopBitsLabel";
            stopBitsLabel.Size = new System.Drawing.Size(50, 12);
            stopBitsLabel.TabIndex = 17;
            stopBitsLabel.Text = "Stop Bits:";
            // 
            // simulateLabel
            // 
            simulateLabel.AutoSize = true;
            simulateLabel.Location = new System.Drawing.Point(56, 60);
            simulateLabel.Name = "simulateLabel";
            simulateLabel.Size = new System.Drawing.Size(48, 12);
            simulateLabel.TabIndex = 3;
            simulateLabel.Text = "Simulate:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 2;
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // simulateCheckBox
            // 
            this.simulateCheckBox.Location = new System.Drawing.Point(110, 55);
            this.simulateCheckBox.Name = "simulateCheckBox";
            this.simulateCheckBox.Size = new System.Drawing.Size(104, 24);
            this.simulateCheckBox.TabIndex = 4;
            this.simulateCheckBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chbx_KeyPress);
            this.simulateCheckBox.CheckedChanged += new System.EventHandler(this.simulateCheckBox_CheckedChanged);
            // 
            // fileNameComboBox
            // 
            this.fileNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fileNameComboBox.FormattingEnabled = true;
            this.fileNameComboBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fileNameComboBox.Location = new System.Drawing.Point(123, 27);
            this.fileNameComboBox.Name = "fileNameComboBox";
            this.fileNameComboBox.Size = new System.Drawing.Size(252, 20);
            this.fileNameComboBox.TabIndex = 6;
            this.fileNameComboBox.SelectedIndexChanged += new System.EventHandler(this.fileNameComboBox_SelectedIndexChanged);
            this.fileNameComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // baudRateComboBox
            // 
            this.baudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudRateComboBox.FormattingEnabled = true;
            this.baudRateComboBox.Location = new System.Drawing.Point(123, 60);
            this.baudRateComboBox.Name = "baudRateComboBox";
            this.baudRateComboBox.Size = new System.Drawing.Size(252, 20);
            this.baudRateComboBox.TabIndex = 8;
            this.baudRateComboBox.SelectedIndexChanged += new System.EventHandler(this.baudRateComboBox_SelectedIndexChanged);
            this.baudRateComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // parityCheckingCheckBox
            // 
            this.parityCheckingCheckBox.Location = new System.Drawing.Point(123, 155);
            this.parityCheckingCheckBox.Name = "parityCheckingCheckBox";
            this.parityCheckingCheckBox.Size = new System.Drawing.Size(252, 24);
            this.parityCheckingCheckBox.TabIndex = 12;
            this.parityCheckingCheckBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chbx_KeyPress);
            this.parityCheckingCheckBox.CheckedChanged += new System.EventHandler(this.parityCheckingCheckBox_CheckedChanged);
            // 
            // paritySchemeComboBox
            // 
            this.paritySchemeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.paritySchemeComboBox.FormattingEnabled = true;
            this.paritySchemeComboBox.Location = new System.Drawing.Point(123, 125);
            this.paritySchemeComboBox.Name = "paritySchemeComboBox";
            this.paritySchemeComboBox.Size = new System.Drawing.Size(252, 20);
            this.paritySchemeComboBox.TabIndex = 14;
            this.paritySchemeComboBox.SelectedIndexChanged += new System.EventHandler(this.paritySchemeComboBox_SelectedIndexChanged);
            this.paritySchemeComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // stopBitsComboBox
            // 
            this.stopBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stopBitsComboBox.FormattingEnabled = true;
            this.stopBitsComboBox.Location = new System.Drawing.Point(123, 93);
            this.stopBitsComboBox.Name = "stopBitsComboBox";
            this.stopBitsComboBox.Size = new System.Drawing.Size(252, 20);
            this.stopBitsComboBox.TabIndex = 18;
            this.stopBitsComboBox.SelectedIndexChanged += new System.EventHandler(this.stopBitsComboBox_SelectedIndexChanged);
            this.stopBitsComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 30);
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 20;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 20;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // settingGroupBox
            // 
            this.settingGroupBox.Controls.Add(this.stopBitsComboBox);
            this.settingGroupBox.Controls.Add(stopBitsLabel);
            this.settingGroupBox.Controls.Add(this.paritySchemeComboBox);
            this.settingGroupBox.Controls.Add(paritySchemeLabel);
            this.settingGroupBox.Controls.Add(this.parityCheckingCheckBox);
            this.settingGroupBox.Controls.Add(parityCheckingLabel);
            this.settingGroupBox.Controls.Add(this.baudRateComboBox);
            this.settingGroupBox.Controls.Add(baudRateLabel);
            this.settingGroupBox.Controls.Add(fileNameLabel);
            this.settingGroupBox.Controls.Add(this.fileNameComboBox);
            this.settingGroupBox.Location = new System.Drawing.Point(15, 90);
            this.settingGroupBox.Name = "settingGroupBox";
            this.settingGroupBox.Size = new System.Drawing.Size(395, 190);
            this.settingGroupBox.TabIndex = 21;
            this.settingGroupBox.TabStop = false;
            this.settingGroupBox.Text = "Setting";
            // 
            // gbxTransmissionMode
            // 
            this.gbxTransmissionMode.Controls.Add(this.rBtnRTU);
            this.gbxTransmissionMode.Controls.Add(this.rBtnASCII);
            this.gbxTransmissionMode.Location = new System.Drawing.Point(246, 46);
            this.gbxTransmissionMode.Name = "gbxTransmissionMode";
            this.gbxTransmissionMode.Size = new System.Drawing.Size(164, 44);
            this.gbxTransmissionMode.TabIndex = 19;
            this.gbxTransmissionMode.TabStop = false;
            this.gbxTransmissionMode.Text = "Transmission mode";
            this.gbxTransmissionMode.Visible = false;
            // 
            // rBtnASCII
            // 
            this.rBtnASCII.AutoSize = true;
            this.rBtnASCII.Location = new System.Drawing.Point(10, 17);
            this.rBtnASCII.Name = "rBtnASCII";
            this.rBtnASCII.Size = new System.Drawing.Size(53, 16);
            this.rBtnASCII.TabIndex = 0;
            this.rBtnASCII.TabStop = true;
            this.rBtnASCII.Text = "ASCII";
            this.rBtnASCII.UseVisualStyleBackColor = true;
            // 
            // rBtnRTU
            // 
            this.rBtnRTU.AutoSize = true;
            this.rBtnRTU.Checked = true;
            this.rBtnRTU.Location = new System.Drawing.Point(110, 17);
            this.rBtnRTU.Name = "rBtnRTU";
            this.rBtnRTU.Size = new System.Drawing.Size(46, 16);
            this.rBtnRTU.TabIndex = 0;
            this.rBtnRTU.TabStop = true;
            this.rBtnRTU.Text = "RTU";
            this.rBtnRTU.UseVisualStyleBackColor = true;
            this.rBtnRTU.CheckedChanged += new System.EventHandler(this.rBtnRTU_CheckedChanged);
            // 
            // FormPorts
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(576, 430);
            this.Controls.Add(this.gbxTransmissionMode);
            this.Controls.Add(this.settingGroupBox);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(nameLabel);
            this.Controls.Add(this.txtName);
            this.Controls.Add(simulateLabel);
            this.Controls.Add(this.simulateCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPorts";
            this.ShowIcon = false;
            this.Text = "FormPorts";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPorts_FormClosed);
            this.Load += new System.EventHandler(this.FormPorts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.settingGroupBox.ResumeLayout(false);
            this.settingGroupBox.PerformLayout();
            this.gbxTransmissionMode.ResumeLayout(false);
            this.gbxTransmissionMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private TextBox txtName;
        private CheckBox simulateCheckBox;
        private ComboBox fileNameComboBox;
        private ComboBox baudRateComboBox;
        private CheckBox parityCheckingCheckBox;
        private ComboBox paritySchemeComboBox;
        private ComboBox stopBitsComboBox;
        private PictureBox pictureBox1;
        private Button btnApply;
        private Button btnReset;
        private GroupBox settingGroupBox;
        private GroupBox gbxTransmissionMode;
        private RadioButton rBtnRTU;
        private RadioButton rBtnASCII;
    }
}
