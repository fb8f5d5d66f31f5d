using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AdamOPC
{
    partial class FormMultiplyItems : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label labFirstNum;
        private Label labNumPlace;
        private Label labNumItems;
        private Label labBasicText;
        private Label labItemName;
        private GroupBox gbxSetting;
        private TextBox txtBasicText;
        private NumericUpDown numUD_NumItems;
        private NumericUpDown numUD_NumPlace;
        private NumericUpDown numUD_FirstNum;
        private Button btnOK;
        private Button btnCancel;
        private TextBox txtItemName;
        private NumericUpDown numUD_AddrIncrement;
        private NumericUpDown numUD_FirstAddr;
        private Label labAddrIncrement;
        private Label labFirstAddr;
        private CheckBox chbxSubtree;
        private Panel panelName;
        private Panel panelItemSetting;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            labFirstNum = new Label();
            labNumPlace = new Label();
            labNumItems = new Label();
            labBasicText = new Label();
            labItemName = new Label();
            gbxSetting = new GroupBox();
            panelName = new Panel();
            txtItemName = new TextBox();
            chbxSubtree = new CheckBox();
            btnCancel = new Button();
            btnOK = new Button();
            txtBasicText = new TextBox();
            numUD_NumItems = new NumericUpDown();
            numUD_NumPlace = new NumericUpDown();
            numUD_FirstNum = new NumericUpDown();
            panelItemSetting = new Panel();
            labFirstAddr = new Label();
            labAddrIncrement = new Label();
            numUD_FirstAddr = new NumericUpDown();
            numUD_AddrIncrement = new NumericUpDown();
            gbxSetting.SuspendLayout();
            panelName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUD_NumItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUD_NumPlace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUD_FirstNum)).BeginInit();
            panelItemSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUD_FirstAddr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUD_AddrIncrement)).BeginInit();
            SuspendLayout();
            // 
            // labFirstNum
            // 
            labFirstNum.AutoSize = true;
            labFirstNum.Location = new Point(6, 18);
            labFirstNum.Name = "labFirstNum";
            labFirstNum.Size = new Size(67, 12);
            labFirstNum.TabIndex = 0;
            labFirstNum.Text = "First number:";
            // 
            // labNumPlace
            // 
            labNumPlace.AutoSize = true;
            labNumPlace.Location = new Point(6, 54);
            labNumPlace.Name = "labNumPlace";
            labNumPlace.Size = new Size(79, 12);
            labNumPlace.TabIndex = 0;
            labNumPlace.Text = "Numeric places:";
            // 
            // labNumItems
            // 
            labNumItems.AutoSize = true;
            labNumItems.Location = new Point(6, 90);
            labNumItems.Name = "labNumItems";
            labNumItems.Size = new Size(86, 12);
            labNumItems.TabIndex = 0;
            labNumItems.Text = "Number of items:";
            // 
            // labBasicText
            // 
            labBasicText.AutoSize = true;
            labBasicText.Location = new Point(6, 126);
            labBasicText.Name = "labBasicText";
            labBasicText.Size = new Size(53, 12);
            labBasicText.TabIndex = 0;
            labBasicText.Text = "Basic text:";
            // 
            // labItemName
            // 
            labItemName.AutoSize = true;
            labItemName.Location = new Point(5, 12);
            labItemName.Name = "labItemName";
            labItemName.Size = new Size(57, 12);
            labItemName.TabIndex = 0;
            labItemName.Text = "Item name:";
            // 
            // gbxSetting
            // 
            gbxSetting.Controls.Add(panelName);
            gbxSetting.Controls.Add(chbxSubtree);
            gbxSetting.Controls.Add(btnCancel);
            gbxSetting.Controls.Add(btnOK);
            gbxSetting.Controls.Add(txtBasicText);
            gbxSetting.Controls.Add(numUD_NumItems);
            gbxSetting.Controls.Add(numUD_NumPlace);
            gbxSetting.Controls.Add(numUD_FirstNum);
            gbxSetting.Controls.Add(labFirstNum);
            gbxSetting.Controls.Add(labNumPlace);
            gbxSetting.Controls.Add(labBasicText);
            gbxSetting.Controls.Add(labNumItems);
            gbxSetting.Controls.Add(panelItemSetting);
            gbxSetting.Location = new Point(6, 6);
            gbxSetting.Name = "gbxSetting";
            gbxSetting.Size = new Size(417, 339);
            gbxSetting.TabIndex = 1;
            gbxSetting.TabStop = false;
            gbxSetting.Text = "Setting";
            // 
            // panelName
            // 
            panelName.Controls.Add(labItemName);
            panelName.Controls.Add(txtItemName);
            panelName.Location = new Point(1, 226);
            panelName.Name = "panelName";
            panelName.Size = new Size(406, 101);
            panelName.TabIndex = 4;
            // 
            // txtItemName
            // 
            txtItemName.Location = new Point(7, 27);
            txtItemName.Multiline = true;
            txtItemName.Name = "txtItemName";
            txtItemName.ReadOnly = true;
            txtItemName.Size = new Size(397, 70);
            txtItemName.TabIndex = 2;
            // 
            // chbxSubtree
            // 
            chbxSubtree.AutoSize = true;
            chbxSubtree.Checked = true;
            chbxSubtree.CheckState = CheckState.Checked;
            chbxSubtree.Location = new Point(306, 94);
            chbxSubtree.Name = "chbxSubtree";
            chbxSubtree.Size = new Size(95, 16);
            chbxSubtree.TabIndex = 3;
            chbxSubtree.Text = "Include subtree";
            chbxSubtree.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(306, 54);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(95, 29);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(306, 16);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(95, 29);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // txtBasicText
            // 
            txtBasicText.Location = new Point(106, 124);
            txtBasicText.Name = "txtBasicText";
            txtBasicText.Size = new Size(170, 22);
            txtBasicText.TabIndex = 2;
            txtBasicText.KeyPress += txt_KeyPress;
            // 
            // numUD_NumItems
            // 
            numUD_NumItems.Location = new Point(106, 88);
            numUD_NumItems.Maximum = new decimal(new int[] {100000,0,0,0});
            numUD_NumItems.Minimum = new decimal(new int[] {1,0,0,0});
            numUD_NumItems.Name = "numUD_NumItems";
            numUD_NumItems.Size = new Size(170, 22);
            numUD_NumItems.TabIndex = 1;
            numUD_NumItems.Value = new decimal(new int[] {2,0,0,0});
            numUD_NumItems.KeyPress += numUD_KeyPress;
            // 
            // numUD_NumPlace
            // 
            numUD_NumPlace.Location = new Point(106, 52);
            numUD_NumPlace.Maximum = new decimal(new int[] {40,0,0,0});
            numUD_NumPlace.Minimum = new decimal(new int[] {1,0,0,0});
            numUD_NumPlace.Name = "numUD_NumPlace";
            numUD_NumPlace.Size = new Size(170, 22);
            numUD_NumPlace.TabIndex = 1;
            numUD_NumPlace.Value = new decimal(new int[] {1,0,0,0});
            numUD_NumPlace.KeyPress += numUD_KeyPress;
            // 
            // numUD_FirstNum
            // 
            numUD_FirstNum.Location = new Point(106, 16);
            numUD_FirstNum.Maximum = new decimal(new int[] {2147483647,0,0,0});
            numUD_FirstNum.Name = "numUD_FirstNum";
            numUD_FirstNum.Size = new Size(170, 22);
            numUD_FirstNum.TabIndex = 1;
            numUD_FirstNum.KeyPress += numUD_KeyPress;
            // 
            // panelItemSetting
            // 
            panelItemSetting.Controls.Add(labFirstAddr);
            panelItemSetting.Controls.Add(labAddrIncrement);
            panelItemSetting.Controls.Add(numUD_FirstAddr);
            panelItemSetting.Controls.Add(numUD_AddrIncrement);
            panelItemSetting.Location = new Point(1, 152);
            panelItemSetting.Name = "panelItemSetting";
            panelItemSetting.Size = new Size(406, 73);
            panelItemSetting.TabIndex = 5;
            // 
            // labFirstAddr
            // 
            labFirstAddr.AutoSize = true;
            labFirstAddr.Location = new Point(5, 12);
            labFirstAddr.Name = "labFirstAddr";
            labFirstAddr.Size = new Size(65, 12);
            labFirstAddr.TabIndex = 0;
            labFirstAddr.Text = "First address:";
            // 
            // labAddrIncrement
            // 
            labAddrIncrement.AutoSize = true;
            labAddrIncrement.Location = new Point(5, 48);
            labAddrIncrement.Name = "labAddrIncrement";
            labAddrIncrement.Size = new Size(94, 12);
            labAddrIncrement.TabIndex = 0;
            labAddrIncrement.Text = "Address increment:";
            // 
            // numUD_FirstAddr
            // 
            numUD_FirstAddr.Location = new Point(105, 10);
            numUD_FirstAddr.Maximum = new decimal(new int[] {65536,0,0,0});
            numUD_FirstAddr.Minimum = new decimal(new int[] {1,0,0,0});
            numUD_FirstAddr.Name = "numUD_FirstAddr";
            numUD_FirstAddr.Size = new Size(170, 22);
            numUD_FirstAddr.TabIndex = 1;
            numUD_FirstAddr.Value = new decimal(new int[] {1,0,0,0});
            numUD_FirstAddr.KeyPress += numUD_KeyPress;
            // 
            // numUD_AddrIncrement
            // 
            numUD_AddrIncrement.Location = new Point(105, 46);
            numUD_AddrIncrement.Maximum = new decimal(new int[] {10000,0,0,0});
            numUD_AddrIncrement.Name = "numUD_AddrIncrement";
            numUD_AddrIncrement.Size = new Size(170, 22);
            numUD_AddrIncrement.TabIndex = 1;
            numUD_AddrIncrement.Value = new decimal(new int[] {1,0,0,0});
            numUD_AddrIncrement.KeyPress += numUD_KeyPress;
            // 
            // FormMultiplyItems
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(430, 349);
            Controls.Add(gbxSetting);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormMultiplyItems";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Multiply Items";
            Load += FormMultiplyItems_Load;
            gbxSetting.ResumeLayout(false);
            gbxSetting.PerformLayout();
            panelName.ResumeLayout(false);
            panelName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUD_NumItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUD_NumPlace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUD_FirstNum)).EndInit();
            panelItemSetting.ResumeLayout(false);
            panelItemSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUD_FirstAddr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUD_AddrIncrement)).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
