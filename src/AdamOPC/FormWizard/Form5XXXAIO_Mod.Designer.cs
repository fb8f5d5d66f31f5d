namespace AdamOPC.FormWizard
{
    partial class Form5XXXAIO_Mod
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
            this.gbxInfo = new System.Windows.Forms.GroupBox();
            this.listViewInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.gbxConv = new System.Windows.Forms.GroupBox();
            this.btnConfChecked = new System.Windows.Forms.Button();
            this.chkBoxAll = new System.Windows.Forms.CheckBox();
            this.cbxConv = new System.Windows.Forms.ComboBox();
            this.gbxAddr = new System.Windows.Forms.GroupBox();
            this.numUpDownAddr = new System.Windows.Forms.NumericUpDown();
            this.btnAddr = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnConfName = new System.Windows.Forms.Button();
            this.gbxInfo.SuspendLayout();
            this.gbxConv.SuspendLayout();
            this.gbxAddr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAddr)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxInfo
            // 
            this.gbxInfo.Controls.Add(this.listViewInfo);
            this.gbxInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbxInfo.Location = new System.Drawing.Point(0, 106);
            this.gbxInfo.Name = "gbxInfo";
            this.gbxInfo.Size = new System.Drawing.Size(480, 254);
            this.gbxInfo.TabIndex = 34;
            this.gbxInfo.TabStop = false;
            this.gbxInfo.Text = "DataItems Configuration";
            // 
            // listViewInfo
            // 
            this.listViewInfo.CheckBoxes = true;
            this.listViewInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listViewInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewInfo.FullRowSelect = true;
            this.listViewInfo.Location = new System.Drawing.Point(3, 18);
            this.listViewInfo.Name = "listViewInfo";
            this.listViewInfo.Size = new System.Drawing.Size(474, 233);
            this.listViewInfo.TabIndex = 57;
            this.listViewInfo.UseCompatibleStateImageBehavior = false;
            this.listViewInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Channel";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Location";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Type";
            this.columnHeader3.Width = 56;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Address";
            this.columnHeader4.Width = 72;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Conversion";
            this.columnHeader5.Width = 200;
            // 
            // gbxConv
            // 
            this.gbxConv.Controls.Add(this.btnConfChecked);
            this.gbxConv.Controls.Add(this.chkBoxAll);
            this.gbxConv.Controls.Add(this.cbxConv);
            this.gbxConv.Location = new System.Drawing.Point(150, 42);
            this.gbxConv.Name = "gbxConv";
            this.gbxConv.Size = new System.Drawing.Size(327, 58);
            this.gbxConv.TabIndex = 35;
            this.gbxConv.TabStop = false;
            this.gbxConv.Text = "Channel Conversions";
            // 
            // btnConfChecked
            // 
            this.btnConfChecked.Location = new System.Drawing.Point(257, 21);
            this.btnConfChecked.Name = "btnConfChecked";
            this.btnConfChecked.Size = new System.Drawing.Size(64, 24);
            this.btnConfChecked.TabIndex = 58;
            this.btnConfChecked.Text = "Apply";
            this.btnConfChecked.UseVisualStyleBackColor = true;
            this.btnConfChecked.Click += new System.EventHandler(this.btnConfChecked_Click);
            // 
            // chkBoxAll
            // 
            this.chkBoxAll.AutoSize = true;
            this.chkBoxAll.Location = new System.Drawing.Point(6, 26);
            this.chkBoxAll.Name = "chkBoxAll";
            this.chkBoxAll.Size = new System.Drawing.Size(65, 16);
            this.chkBoxAll.TabIndex = 55;
            this.chkBoxAll.Text = "Select all";
            this.chkBoxAll.UseVisualStyleBackColor = true;
            this.chkBoxAll.CheckedChanged += new System.EventHandler(this.chkBoxAll_CheckedChanged);
            // 
            // cbxConv
            // 
            this.cbxConv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxConv.FormattingEnabled = true;
            this.cbxConv.Location = new System.Drawing.Point(77, 21);
            this.cbxConv.Name = "cbxConv";
            this.cbxConv.Size = new System.Drawing.Size(174, 20);
            this.cbxConv.TabIndex = 56;
            // 
            // gbxAddr
            // 
            this.gbxAddr.Controls.Add(this.numUpDownAddr);
            this.gbxAddr.Controls.Add(this.btnAddr);
            this.gbxAddr.Location = new System.Drawing.Point(0, 42);
            this.gbxAddr.Name = "gbxAddr";
            this.gbxAddr.Size = new System.Drawing.Size(144, 58);
            this.gbxAddr.TabIndex = 36;
            this.gbxAddr.TabStop = false;
            this.gbxAddr.Text = "Starting Address";
            // 
            // numUpDownAddr
            // 
            this.numUpDownAddr.Location = new System.Drawing.Point(6, 21);
            this.numUpDownAddr.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUpDownAddr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownAddr.Name = "numUpDownAddr";
            this.numUpDownAddr.Size = new System.Drawing.Size(61, 22);
            this.numUpDownAddr.TabIndex = 53;
            this.numUpDownAddr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnAddr
            // 
            this.btnAddr.Location = new System.Drawing.Point(73, 21);
            this.btnAddr.Name = "btnAddr";
            this.btnAddr.Size = new System.Drawing.Size(64, 24);
            this.btnAddr.TabIndex = 54;
            this.btnAddr.Text = "Apply";
            this.btnAddr.UseVisualStyleBackColor = true;
            this.btnAddr.Click += new System.EventHandler(this.btnAddr_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(53, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(137, 22);
            this.txtName.TabIndex = 51;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 40;
            this.label3.Text = "Name:";
            // 
            // btnConfName
            // 
            this.btnConfName.Location = new System.Drawing.Point(196, 12);
            this.btnConfName.Name = "btnConfName";
            this.btnConfName.Size = new System.Drawing.Size(64, 24);
            this.btnConfName.TabIndex = 52;
            this.btnConfName.Text = "Apply";
            this.btnConfName.UseVisualStyleBackColor = true;
            this.btnConfName.Click += new System.EventHandler(this.btnConfName_Click);
            // 
            // Form5XXXAIO_Mod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 360);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnConfName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.gbxAddr);
            this.Controls.Add(this.gbxConv);
            this.Controls.Add(this.gbxInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form5XXXAIO_Mod";
            this.Text = "Form5XXXAIO_Mod";
            this.Load += new System.EventHandler(this.Form5XXXAIO_Mod_Load);
            this.gbxInfo.ResumeLayout(false);
            this.gbxConv.ResumeLayout(false);
            this.gbxConv.PerformLayout();
            this.gbxAddr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAddr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbxInfo;
        private System.Windows.Forms.ListView listViewInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.GroupBox gbxConv;
        private System.Windows.Forms.Button btnConfChecked;
        private System.Windows.Forms.CheckBox chkBoxAll;
        private System.Windows.Forms.ComboBox cbxConv;
        private System.Windows.Forms.GroupBox gbxAddr;
        private System.Windows.Forms.NumericUpDown numUpDownAddr;
        private System.Windows.Forms.Button btnAddr;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnConfName;
    }
}
