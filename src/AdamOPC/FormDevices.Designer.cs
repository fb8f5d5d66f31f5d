namespace AdamOPC
{
    partial class FormDevices
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.Label labName;
            System.Windows.Forms.Label labSimulate;
            System.Windows.Forms.Label labRead;
            System.Windows.Forms.Label labWrite;
            System.Windows.Forms.Label labTimeoutToSuspend;
            System.Windows.Forms.Label labSuspendPeriod;
            System.Windows.Forms.Label labStartAddrBase;
            System.Windows.Forms.Label labelType;
            System.Windows.Forms.Label labelParameters;
            System.Windows.Forms.Label labelBits;
            System.Windows.Forms.Label labelWords;
            System.Windows.Forms.Label labIP;
            System.Windows.Forms.Label labPort;
            System.Windows.Forms.Label labDelay;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDevices));
            this.labAddress = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.chbxSimulate = new System.Windows.Forms.CheckBox();
            this.numUpDownAddress = new System.Windows.Forms.NumericUpDown();
            this.timeoutGroupBox = new System.Windows.Forms.GroupBox();
            this.txtSuspendPeriod = new System.Windows.Forms.TextBox();
            this.txtDelay = new System.Windows.Forms.TextBox();
            this.txtWrite = new System.Windows.Forms.TextBox();
            this.txtTimeoutToSuspend = new System.Windows.Forms.TextBox();
            this.txtRead = new System.Windows.Forms.TextBox();
            this.templateGroupBox = new System.Windows.Forms.GroupBox();
            this.txtStarAddrBase = new System.Windows.Forms.TextBox();
            this.cbxParameterized = new System.Windows.Forms.ComboBox();
            this.cbxSimple = new System.Windows.Forms.ComboBox();
            this.radioParameterized = new System.Windows.Forms.RadioButton();
            this.radioSimple = new System.Windows.Forms.RadioButton();
            this.chbxUseTemplate = new System.Windows.Forms.CheckBox();
            this.TypeGroupBox = new System.Windows.Forms.GroupBox();
            this.cbxParameters = new System.Windows.Forms.ComboBox();
            this.cbxType = new System.Windows.Forms.ComboBox();
            this.OptimizationGroupBox = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.txtWords = new System.Windows.Forms.TextBox();
            this.txtBits = new System.Windows.Forms.TextBox();
            this.gbxIP = new System.Windows.Forms.GroupBox();
            this.userCtl_IP = new Advantech.WinCtlLib.UserCtl_IP();
            this.numUD_Port = new System.Windows.Forms.NumericUpDown();
            this.chbxChecksum = new System.Windows.Forms.CheckBox();
            labName = new System.Windows.Forms.Label();
            labSimulate = new System.Windows.Forms.Label();
            labRead = new System.Windows.Forms.Label();
            labWrite = new System.Windows.Forms.Label();
            labTimeoutToSuspend = new System.Windows.Forms.Label();
            labSuspendPeriod = new System.Windows.Forms.Label();
            labStartAddrBase = new System.Windows.Forms.Label();
            labelType = new System.Windows.Forms.Label();
            labelParameters = new System.Windows.Forms.Label();
            labelBits = new System.Windows.Forms.Label();
            labelWords = new System.Windows.Forms.Label();
            labIP = new System.Windows.Forms.Label();
            labPort = new System.Windows.Forms.Label();
            labDelay = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAddress)).BeginInit();
            this.timeoutGroupBox.SuspendLayout();
            this.templateGroupBox.SuspendLayout();
            this.TypeGroupBox.SuspendLayout();
            this.OptimizationGroupBox.SuspendLayout();
            this.gbxIP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_Port)).BeginInit();
            this.SuspendLayout();
            // 
            // labName
            // 
            labName.AutoSize = true;
            labName.Location = new System.Drawing.Point(56, 21);
            labName.Name = "labName";
            labName.Size = new System.Drawing.Size(35, 12);
            labName.TabIndex = 21;
            labName.Text = "Name:";
            // 
            // labSimulate
            // 
            labSimulate.AutoSize = true;
            labSimulate.Location = new System.Drawing.Point(30, 60);
            labSimulate.Name = "labSimulate";
            labSimulate.Size = new System.Drawing.Size(48, 12);
            labSimulate.TabIndex = 23;
            labSimulate.Text = "Simulate:";
            // 
            // labRead
            // 
            labRead.AutoSize = true;
            labRead.Location = new System.Drawing.Point(14, 18);
            labRead.Name = "labRead";
            labRead.Size = new System.Drawing.Size(32, 12);
            labRead.TabIndex = 21;
            labRead.Text = "Read:";
            // 
            // labWrite
            // 
            labWrite.AutoSize = true;
            labWrite.Location = new System.Drawing.Point(14, 48);
            labWrite.Name = "labWrite";
            labWrite.Size = new System.Drawing.Size(34, 12);
            labWrite.TabIndex = 21;
            labWrite.Text = "Write:";
            // 
            // labTimeoutToSuspend
            // 
            labTimeoutToSuspend.AutoSize = true;
            labTimeoutToSuspend.Location = new System.Drawing.Point(183, 21);
            labTimeoutToSuspend.Name = "labTimeoutToSuspend";
            labTimeoutToSuspend.Size = new System.Drawing.Size(103, 12);
            labTimeoutToSuspend.TabIndex = 21;
            labTimeoutToSuspend.Text = "Timeouts to suspend:";
            // 
            // labSuspendPeriod
            // 
            labSuspendPeriod.AutoSize = true;
            labSuspendPeriod.Location = new System.Drawing.Point(183, 48);
            labSuspendPeriod.Name = "labSuspendPeriod";
            labSuspendPeriod.Size = new System.Drawing.Size(80, 12);
            labSuspendPeriod.TabIndex = 21;
            labSuspendPeriod.Text = "Suspend period:";
            // 
            // labStartAddrBase
            // 
            labStartAddrBase.AutoSize = true;
            labStartAddrBase.Location = new System.Drawing.Point(183, 74);
            labStartAddrBase.Name = "labStartAddrBase";
            labStartAddrBase.Size = new System.Drawing.Size(89, 12);
            labStartAddrBase.TabIndex = 21;
            labStartAddrBase.Text = "Start address base:";
            // 
            // labelType
            // 
            labelType.AutoSize = true;
            labelType.Location = new System.Drawing.Point(14, 24);
            labelType.Name = "labelType";
            labelType.Size = new System.Drawing.Size(32, 12);
            labelType.TabIndex = 21;
            labelType.Text = "Type:";
            // 
            // labelParameters
            // 
            labelParameters.AutoSize = true;
            labelParameters.Location = new System.Drawing.Point(183, 24);
            labelParameters.Name = "labelParameters";
            labelParameters.Size = new System.Drawing.Size(58, 12);
            labelParameters.TabIndex = 21;
            labelParameters.Text = "Paremeters:";
            // 
            // labelBits
            // 
            labelBits.AutoSize = true;
            labelBits.Location = new System.Drawing.Point(14, 18);
            labelBits.Name = "labelBits";
            labelBits.Size = new System.Drawing.Size(26, 12);
            labelBits.TabIndex = 21;
            labelBits.Text = "Bits:";
            // 
            // labelWords
            // 
            labelWords.AutoSize = true;
            labelWords.Location = new System.Drawing.Point(14, 44);
            labelWords.Name = "labelWords";
            labelWords.Size = new System.Drawing.Size(39, 12);
            labelWords.TabIndex = 21;
            labelWords.Text = "Words:";
            // 
            // labIP
            // 
            labIP.AutoSize = true;
            labIP.Location = new System.Drawing.Point(8, 30);
            labIP.Name = "labIP";
            labIP.Size = new System.Drawing.Size(18, 12);
            labIP.TabIndex = 21;
            labIP.Text = "IP:";
            // 
            // labPort
            // 
            labPort.AutoSize = true;
            labPort.Location = new System.Drawing.Point(214, 30);
            labPort.Name = "labPort";
            labPort.Size = new System.Drawing.Size(27, 12);
            labPort.TabIndex = 21;
            labPort.Text = "Port:";
            // 
            // labDelay
            // 
            labDelay.AutoSize = true;
            labDelay.Enabled = false;
            labDelay.Location = new System.Drawing.Point(401, 21);
            labDelay.Name = "labDelay";
            labDelay.Size = new System.Drawing.Size(35, 12);
            labDelay.TabIndex = 21;
            labDelay.Text = "Delay:";
            labDelay.Visible = false;
            // 
            // labAddress
            // 
            this.labAddress.AutoSize = true;
            this.labAddress.Location = new System.Drawing.Point(210, 61);
            this.labAddress.Name = "labAddress";
            this.labAddress.Size = new System.Drawing.Size(45, 12);
            this.labAddress.TabIndex = 21;
            this.labAddress.Text = "Address:";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 26;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 27;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 39);
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 22;
            this.txtName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // chbxSimulate
            // 
            this.chbxSimulate.Location = new System.Drawing.Point(84, 56);
            this.chbxSimulate.Name = "chbxSimulate";
            this.chbxSimulate.Size = new System.Drawing.Size(45, 24);
            this.chbxSimulate.TabIndex = 24;
            this.chbxSimulate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chbx_KeyPress);
            this.chbxSimulate.CheckedChanged += new System.EventHandler(this.chbxSimulate_CheckedChanged);
            // 
            // numUpDownAddress
            // 
            this.numUpDownAddress.Location = new System.Drawing.Point(263, 55);
            this.numUpDownAddress.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numUpDownAddress.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownAddress.Name = "numUpDownAddress";
            this.numUpDownAddress.Size = new System.Drawing.Size(64, 22);
            this.numUpDownAddress.TabIndex = 28;
            this.numUpDownAddress.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownAddress.ValueChanged += new System.EventHandler(this.numUpDownAddress_ValueChanged);
            this.numUpDownAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUpDownAddress_KeyPress);
            // 
            // timeoutGroupBox
            // 
            this.timeoutGroupBox.Controls.Add(this.txtSuspendPeriod);
            this.timeoutGroupBox.Controls.Add(this.txtDelay);
            this.timeoutGroupBox.Controls.Add(this.txtWrite);
            this.timeoutGroupBox.Controls.Add(this.txtTimeoutToSuspend);
            this.timeoutGroupBox.Controls.Add(labSuspendPeriod);
            this.timeoutGroupBox.Controls.Add(this.txtRead);
            this.timeoutGroupBox.Controls.Add(labDelay);
            this.timeoutGroupBox.Controls.Add(labTimeoutToSuspend);
            this.timeoutGroupBox.Controls.Add(labWrite);
            this.timeoutGroupBox.Controls.Add(labRead);
            this.timeoutGroupBox.Location = new System.Drawing.Point(16, 282);
            this.timeoutGroupBox.Name = "timeoutGroupBox";
            this.timeoutGroupBox.Size = new System.Drawing.Size(395, 78);
            this.timeoutGroupBox.TabIndex = 29;
            this.timeoutGroupBox.TabStop = false;
            this.timeoutGroupBox.Text = "Timeouts (ms)";
            // 
            // txtSuspendPeriod
            // 
            this.txtSuspendPeriod.Location = new System.Drawing.Point(292, 48);
            this.txtSuspendPeriod.MaxLength = 7;
            this.txtSuspendPeriod.Name = "txtSuspendPeriod";
            this.txtSuspendPeriod.Size = new System.Drawing.Size(95, 22);
            this.txtSuspendPeriod.TabIndex = 22;
            this.txtSuspendPeriod.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtSuspendPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTimeout_KeyPress);
            // 
            // txtDelay
            // 
            this.txtDelay.Enabled = false;
            this.txtDelay.Location = new System.Drawing.Point(439, 21);
            this.txtDelay.MaxLength = 5;
            this.txtDelay.Name = "txtDelay";
            this.txtDelay.Size = new System.Drawing.Size(87, 22);
            this.txtDelay.TabIndex = 22;
            this.txtDelay.Visible = false;
            this.txtDelay.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTimeout_KeyPress);
            // 
            // txtWrite
            // 
            this.txtWrite.Location = new System.Drawing.Point(52, 48);
            this.txtWrite.MaxLength = 5;
            this.txtWrite.Name = "txtWrite";
            this.txtWrite.Size = new System.Drawing.Size(87, 22);
            this.txtWrite.TabIndex = 22;
            this.txtWrite.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtWrite.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTimeout_KeyPress);
            // 
            // txtTimeoutToSuspend
            // 
            this.txtTimeoutToSuspend.Location = new System.Drawing.Point(292, 21);
            this.txtTimeoutToSuspend.MaxLength = 3;
            this.txtTimeoutToSuspend.Name = "txtTimeoutToSuspend";
            this.txtTimeoutToSuspend.Size = new System.Drawing.Size(95, 22);
            this.txtTimeoutToSuspend.TabIndex = 22;
            this.txtTimeoutToSuspend.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtTimeoutToSuspend.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTimeout_KeyPress);
            // 
            // txtRead
            // 
            this.txtRead.Location = new System.Drawing.Point(52, 18);
            this.txtRead.MaxLength = 5;
            this.txtRead.Name = "txtRead";
            this.txtRead.Size = new System.Drawing.Size(87, 22);
            this.txtRead.TabIndex = 22;
            this.txtRead.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtRead.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTimeout_KeyPress);
            // 
            // templateGroupBox
            // 
            this.templateGroupBox.Controls.Add(this.txtStarAddrBase);
            this.templateGroupBox.Controls.Add(this.cbxParameterized);
            this.templateGroupBox.Controls.Add(this.cbxSimple);
            this.templateGroupBox.Controls.Add(labStartAddrBase);
            this.templateGroupBox.Controls.Add(this.radioParameterized);
            this.templateGroupBox.Controls.Add(this.radioSimple);
            this.templateGroupBox.Location = new System.Drawing.Point(16, 366);
            this.templateGroupBox.Name = "templateGroupBox";
            this.templateGroupBox.Size = new System.Drawing.Size(394, 102);
            this.templateGroupBox.TabIndex = 30;
            this.templateGroupBox.TabStop = false;
            this.templateGroupBox.Text = "Templates";
            // 
            // txtStarAddrBase
            // 
            this.txtStarAddrBase.Location = new System.Drawing.Point(292, 71);
            this.txtStarAddrBase.MaxLength = 5;
            this.txtStarAddrBase.Name = "txtStarAddrBase";
            this.txtStarAddrBase.Size = new System.Drawing.Size(95, 22);
            this.txtStarAddrBase.TabIndex = 22;
            this.txtStarAddrBase.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtStarAddrBase.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // cbxParameterized
            // 
            this.cbxParameterized.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxParameterized.FormattingEnabled = true;
            this.cbxParameterized.Location = new System.Drawing.Point(185, 43);
            this.cbxParameterized.Name = "cbxParameterized";
            this.cbxParameterized.Size = new System.Drawing.Size(202, 20);
            this.cbxParameterized.TabIndex = 2;
            this.cbxParameterized.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            this.cbxParameterized.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // cbxSimple
            // 
            this.cbxSimple.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSimple.FormattingEnabled = true;
            this.cbxSimple.Location = new System.Drawing.Point(185, 21);
            this.cbxSimple.Name = "cbxSimple";
            this.cbxSimple.Size = new System.Drawing.Size(202, 20);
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
            // chbxUseTemplate
            // 
            this.chbxUseTemplate.AutoSize = true;
            this.chbxUseTemplate.Location = new System.Drawing.Point(16, 365);
            this.chbxUseTemplate.Name = "chbxUseTemplate";
            this.chbxUseTemplate.Size = new System.Drawing.Size(83, 16);
            this.chbxUseTemplate.TabIndex = 0;
            this.chbxUseTemplate.Text = "Use template";
            this.chbxUseTemplate.UseVisualStyleBackColor = true;
            this.chbxUseTemplate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chbx_KeyPress);
            this.chbxUseTemplate.CheckedChanged += new System.EventHandler(this.chbxUseTemplate_CheckedChanged);
            // 
            // TypeGroupBox
            // 
            this.TypeGroupBox.Controls.Add(this.cbxParameters);
            this.TypeGroupBox.Controls.Add(labelParameters);
            this.TypeGroupBox.Controls.Add(this.cbxType);
            this.TypeGroupBox.Controls.Add(labelType);
            this.TypeGroupBox.Location = new System.Drawing.Point(16, 145);
            this.TypeGroupBox.Name = "TypeGroupBox";
            this.TypeGroupBox.Size = new System.Drawing.Size(395, 55);
            this.TypeGroupBox.TabIndex = 31;
            this.TypeGroupBox.TabStop = false;
            this.TypeGroupBox.Text = "Device Type";
            // 
            // cbxParameters
            // 
            this.cbxParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxParameters.FormattingEnabled = true;
            this.cbxParameters.Location = new System.Drawing.Point(248, 21);
            this.cbxParameters.Name = "cbxParameters";
            this.cbxParameters.Size = new System.Drawing.Size(139, 20);
            this.cbxParameters.TabIndex = 0;
            this.cbxParameters.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            this.cbxParameters.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // cbxType
            // 
            this.cbxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxType.FormattingEnabled = true;
            this.cbxType.Location = new System.Drawing.Point(59, 21);
            this.cbxType.Name = "cbxType";
            this.cbxType.Size = new System.Drawing.Size(87, 20);
            this.cbxType.TabIndex = 0;
            this.cbxType.SelectedIndexChanged += new System.EventHandler(this.cbxType_SelectedIndexChanged);
            this.cbxType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // OptimizationGroupBox
            // 
            this.OptimizationGroupBox.Controls.Add(this.textBox1);
            this.OptimizationGroupBox.Controls.Add(labelWords);
            this.OptimizationGroupBox.Controls.Add(this.txtWords);
            this.OptimizationGroupBox.Controls.Add(this.txtBits);
            this.OptimizationGroupBox.Controls.Add(labelBits);
            this.OptimizationGroupBox.Location = new System.Drawing.Point(16, 206);
            this.OptimizationGroupBox.Name = "OptimizationGroupBox";
            this.OptimizationGroupBox.Size = new System.Drawing.Size(395, 70);
            this.OptimizationGroupBox.TabIndex = 32;
            this.OptimizationGroupBox.TabStop = false;
            this.OptimizationGroupBox.Text = "Optimizations";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(152, 15);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(235, 48);
            this.textBox1.TabIndex = 23;
            this.textBox1.Text = "The numbers indicate how much unused data can be transferred in one message to merge together address that are close but not adjacent.";
            // 
            // txtWords
            // 
            this.txtWords.Location = new System.Drawing.Point(59, 41);
            this.txtWords.MaxLength = 5;
            this.txtWords.Name = "txtWords";
            this.txtWords.Size = new System.Drawing.Size(87, 22);
            this.txtWords.TabIndex = 22;
            this.txtWords.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtWords.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // txtBits
            // 
            this.txtBits.Location = new System.Drawing.Point(59, 15);
            this.txtBits.MaxLength = 5;
            this.txtBits.Name = "txtBits";
            this.txtBits.Size = new System.Drawing.Size(87, 22);
            this.txtBits.TabIndex = 22;
            this.txtBits.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtBits.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // gbxIP
            // 
            this.gbxIP.Controls.Add(this.userCtl_IP);
            this.gbxIP.Controls.Add(labPort);
            this.gbxIP.Controls.Add(labIP);
            this.gbxIP.Controls.Add(this.numUD_Port);
            this.gbxIP.Location = new System.Drawing.Point(15, 80);
            this.gbxIP.Name = "gbxIP";
            this.gbxIP.Size = new System.Drawing.Size(396, 59);
            this.gbxIP.TabIndex = 33;
            this.gbxIP.TabStop = false;
            this.gbxIP.Text = "IP Setting";
            // 
            // userCtl_IP
            // 
            this.userCtl_IP.BackColor = System.Drawing.SystemColors.Control;
            this.userCtl_IP.IP = "255.255.255.255";
            this.userCtl_IP.Location = new System.Drawing.Point(45, 27);
            this.userCtl_IP.Name = "userCtl_IP";
            this.userCtl_IP.Size = new System.Drawing.Size(148, 18);
            this.userCtl_IP.TabIndex = 22;
            this.userCtl_IP.IP_KeyPress += new Advantech.WinCtlLib.UserCtl_IP.IP_KeyPressHandler(this.userCtl_IP_IP_KeyPress);
            this.userCtl_IP.IP_Changed += new Advantech.WinCtlLib.UserCtl_IP.IP_ChangedHandler(this.userCtl_IP_IP_Changed);
            // 
            // numUD_Port
            // 
            this.numUD_Port.Location = new System.Drawing.Point(249, 26);
            this.numUD_Port.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numUD_Port.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUD_Port.Name = "numUD_Port";
            this.numUD_Port.Size = new System.Drawing.Size(64, 22);
            this.numUD_Port.TabIndex = 28;
            this.numUD_Port.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUD_Port.ValueChanged += new System.EventHandler(this.numUpDownAddress_ValueChanged);
            this.numUD_Port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUpDownAddress_KeyPress);
            // 
            // chbxChecksum
            // 
            this.chbxChecksum.Location = new System.Drawing.Point(334, 58);
            this.chbxChecksum.Name = "chbxChecksum";
            this.chbxChecksum.Size = new System.Drawing.Size(88, 21);
            this.chbxChecksum.TabIndex = 34;
            this.chbxChecksum.Text = "Checksum";
            this.chbxChecksum.UseVisualStyleBackColor = true;
            this.chbxChecksum.Visible = false;
            this.chbxChecksum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chbx_KeyPress);
            this.chbxChecksum.CheckedChanged += new System.EventHandler(this.chbxChecksum_CheckedChanged);
            // 
            // FormDevices
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(576, 476);
            this.Controls.Add(this.chbxChecksum);
            this.Controls.Add(this.gbxIP);
            this.Controls.Add(this.chbxUseTemplate);
            this.Controls.Add(this.OptimizationGroupBox);
            this.Controls.Add(this.TypeGroupBox);
            this.Controls.Add(this.templateGroupBox);
            this.Controls.Add(this.timeoutGroupBox);
            this.Controls.Add(this.numUpDownAddress);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labAddress);
            this.Controls.Add(labName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(labSimulate);
            this.Controls.Add(this.chbxSimulate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormDevices";
            this.ShowIcon = false;
            this.Text = "FormDevices";
            this.Load += new System.EventHandler(this.FormDevices_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDevices_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAddress)).EndInit();
            this.timeoutGroupBox.ResumeLayout(false);
            this.timeoutGroupBox.PerformLayout();
            this.templateGroupBox.ResumeLayout(false);
            this.templateGroupBox.PerformLayout();
            this.TypeGroupBox.ResumeLayout(false);
            this.TypeGroupBox.PerformLayout();
            this.OptimizationGroupBox.ResumeLayout(false);
            this.OptimizationGroupBox.PerformLayout();
            this.gbxIP.ResumeLayout(false);
            this.gbxIP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_Port)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox chbxSimulate;
        private System.Windows.Forms.NumericUpDown numUpDownAddress;
        private System.Windows.Forms.GroupBox timeoutGroupBox;
        private System.Windows.Forms.TextBox txtSuspendPeriod;
        private System.Windows.Forms.TextBox txtWrite;
        private System.Windows.Forms.TextBox txtTimeoutToSuspend;
        private System.Windows.Forms.TextBox txtRead;
        private System.Windows.Forms.GroupBox templateGroupBox;
        private System.Windows.Forms.CheckBox chbxUseTemplate;
        private System.Windows.Forms.RadioButton radioParameterized;
        private System.Windows.Forms.RadioButton radioSimple;
        private System.Windows.Forms.TextBox txtStarAddrBase;
        private System.Windows.Forms.ComboBox cbxParameterized;
        private System.Windows.Forms.ComboBox cbxSimple;
        private System.Windows.Forms.GroupBox TypeGroupBox;
        private System.Windows.Forms.ComboBox cbxType;
        private System.Windows.Forms.ComboBox cbxParameters;
        private System.Windows.Forms.GroupBox OptimizationGroupBox;
        private System.Windows.Forms.TextBox txtWords;
        private System.Windows.Forms.TextBox txtBits;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox gbxIP;
        private Advantech.WinCtlLib.UserCtl_IP userCtl_IP;
        private System.Windows.Forms.Label labAddress;
        private System.Windows.Forms.NumericUpDown numUD_Port;
        private System.Windows.Forms.TextBox txtDelay;
        private System.Windows.Forms.CheckBox chbxChecksum;
    }
}
