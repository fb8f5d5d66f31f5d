/*
 * Shows the channel list of one slot in an ADAM-5000 or APAX-5000 rack and lets the user rename
 * that slot and change its starting address. The slot is picked by m_iIdx, an index into
 * WizardData's per-slot arrays of module types, starting addresses and names. The host can reuse
 * one form for another slot by calling RefreshConfiguration(int), which rebuilds the list from
 * scratch. Name changes are written to both m_WD and the selected node of the caller's tree view.
 * Address changes are written to m_WD and the rows are renumbered in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Advantech.Adam;

namespace AdamOPC.FormWizard
{
	/// <summary>
	/// Dialog to provide the IO configuration of 5000 module
	/// </summary>
	public class Form5XXXDIO_Mod : System.Windows.Forms.Form
	{
		#region MyFields
		private WizardData m_WD;
		/// <summary>
		/// Slot index used for every per-slot array in m_WD; it must be a valid index into them.
		/// </summary>
		private int m_iIdx;
		private int m_iChTotal_DI;
		private int m_iChTotal_DO;
		/// <summary>
		/// DI plus DO count; bounds the 5050 renaming and the renumbering in btnAddr_Click.
		/// </summary>
		private int m_iChTotal;
		#endregion

		#region WindowsFormControls	
		private System.Windows.Forms.TreeView treeView5kSlot;
		private System.Windows.Forms.GroupBox gbxInfo;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView listViewInfo;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.GroupBox gbxAddr;
		private System.Windows.Forms.NumericUpDown numUpDownAddr;
		private System.Windows.Forms.Button btnAddr;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnConfName;
		#endregion WindowsFormControls
		#region MyMethods
		/// <summary>
		/// Constructor
		/// </summary>
		public Form5XXXDIO_Mod(ref WizardData i_WizardData, int i_iIdx, ref TreeView i_treeView5kSlot)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_WD = i_WizardData;
			m_iIdx = i_iIdx;
			// Replaces the designer field with the caller's tree; it is not added to this form's
			// Controls, and name edits act on its selected node.
			treeView5kSlot = i_treeView5kSlot;
		}

		private void Form5XXXDIO_Mod_Load(object sender, System.EventArgs e)
		{
			RefreshConfiguration();
		}
		private void RefreshConfiguration()
		{			
			//Adam5000 DIO Configuration
			int i;
			if(m_WD.AdamDeviceType == Advantech.Adam.AdamType.Apax5000)
			{
				m_iChTotal_DI = WizardData.DigitalInput_GetChannelTotal(m_WD.Apax5000ModuleTypes[m_iIdx]);
				m_iChTotal_DO = WizardData.DigitalOutput_GetChannelTotal(m_WD.Apax5000ModuleTypes[m_iIdx]);
			}
			else
			{
				m_iChTotal_DI = Advantech.Adam.DigitalInput.GetChannelTotal(m_WD.Adam5000ModuleTypes[m_iIdx]);
				m_iChTotal_DO = Advantech.Adam.DigitalOutput.GetChannelTotal(m_WD.Adam5000ModuleTypes[m_iIdx]);
			}
			m_iChTotal = m_iChTotal_DI + m_iChTotal_DO;
			// Clearing first lets row indices equal positions and lets RefreshConfiguration(int)
			// switch slots without leftover rows.
			listViewInfo.Items.Clear();
			int iAddr;
			// APAX lists DI before DO and ADAM-5000 lists DO before DI; either way, addresses run
			// consecutively from the slot's starting address. For example, at start 53 with 4 DI
			// and 4 DO on APAX, DI get 53..56 and DO get 57..60.
			if(m_WD.AdamDeviceType == Advantech.Adam.AdamType.Apax5000)
			{
				for(i = 0 ; i < m_iChTotal_DI ; i++)
				{
					iAddr = m_WD.m_Slot_Addrs0X[m_iIdx]+i;
					this.listViewInfo.Items.Add("DI_" + i.ToString());
					this.listViewInfo.Items[i].SubItems.Add("0X");
					this.listViewInfo.Items[i].SubItems.Add("BOOL");
					this.listViewInfo.Items[i].SubItems.Add(iAddr.ToString());
				}
				for(i = 0 ; i < m_iChTotal_DO ; i++)
				{
					iAddr = m_WD.m_Slot_Addrs0X[m_iIdx]+this.m_iChTotal_DI+i;
					this.listViewInfo.Items.Add("DO_" + i.ToString());
					this.listViewInfo.Items[this.m_iChTotal_DI+i].SubItems.Add("0X");
					this.listViewInfo.Items[this.m_iChTotal_DI+i].SubItems.Add("BOOL");
					this.listViewInfo.Items[this.m_iChTotal_DI+i].SubItems.Add(iAddr.ToString());
				}
			}
			else
			{
				for(i = 0 ; i <  m_iChTotal_DO ; i++)
				{
					iAddr = m_WD.m_Slot_Addrs0X[m_iIdx]+i;
					this.listViewInfo.Items.Add("DO_" + i.ToString());
					this.listViewInfo.Items[i].SubItems.Add("0X");
					this.listViewInfo.Items[i].SubItems.Add("BOOL");
					this.listViewInfo.Items[i].SubItems.Add(iAddr.ToString());
				}
				for(i = 0 ; i < m_iChTotal_DI ; i++)
				{
					iAddr = m_WD.m_Slot_Addrs0X[m_iIdx] + this.m_iChTotal_DO + i;
					this.listViewInfo.Items.Add("DI_" + i.ToString());
					this.listViewInfo.Items[this.m_iChTotal_DO+i].SubItems.Add("0X");
					this.listViewInfo.Items[this.m_iChTotal_DO+i].SubItems.Add("BOOL");
					this.listViewInfo.Items[this.m_iChTotal_DO+i].SubItems.Add(iAddr.ToString());
				}
			}			

			// On an Adam5050, every row in the first column is relabelled "Ch n" across the whole
			// count, replacing the DI_/DO_ names.
			if(m_WD.AdamDeviceType != Advantech.Adam.AdamType.Apax5000 && m_WD.Adam5000ModuleTypes[m_iIdx] == Advantech.Adam.Adam5000Type.Adam5050 )
			{
				//Name Object
				for(i = 0 ; i < m_iChTotal  ; i++)
				{					
					this.listViewInfo.Items[i].SubItems[0].Text = "Ch " + i.ToString();
				}				
			}
			
			// NumericUpDown throws ArgumentOutOfRangeException if the stored address is outside
			// 1..65535.
			numUpDownAddr.Value = m_WD.m_Slot_Addrs0X[m_iIdx];
			txtName.Text = m_WD.m_Slot_Names[m_iIdx];
		}
		public void RefreshConfiguration(int i_iIdx)
		{
			m_iIdx = i_iIdx;
			RefreshConfiguration();
		}
		#endregion MyMethods
		#region Events
		/// <summary>
		/// Checks the new name against every sibling node under the selected node's parent and
		/// applies it only if none match; comparison is exact and case-sensitive.
		/// </summary>
		private void btnConfName_Click(object sender, System.EventArgs e)
		{
			//check to see if the name already exists
			for ( int i = 0 ; i < treeView5kSlot.SelectedNode.Parent.Nodes.Count; i ++ )
			{   
				// Skips the node for this slot itself; each sibling's Tag must hold a boxed int or
				// the cast throws.
				if((int)treeView5kSlot.SelectedNode.Parent.Nodes[i].Tag == m_iIdx) continue;

				if(txtName.Text == treeView5kSlot.SelectedNode.Parent.Nodes[i].Text)
				{
					// The name already exists
					// Display the error message.
					string message = "The name you specified already exists. Specify a different name.";
					string caption = "Exception";

					MessageBox.Show(message, caption,MessageBoxButtons.OK,MessageBoxIcon.Error);
					// On a duplicate, neither the tree node nor m_WD is changed.
					return;
				}
			}
			treeView5kSlot.SelectedNode.Text = txtName.Text;
			m_WD.m_Slot_Names[m_iIdx] = txtName.Text;
		}

		/// <summary>
		/// Renumbers every row as start+i, which fits both row orders because both are consecutive;
		/// e.g. applying 100 to 8 rows gives 100..107.
		/// </summary>
		private void btnAddr_Click(object sender, System.EventArgs e)
		{
			m_WD.m_Slot_Addrs0X[m_iIdx] = (int)numUpDownAddr.Value;			
			int iAddr;
			for(int i = 0 ; i < m_iChTotal ; i++)
			{
				iAddr = m_WD.m_Slot_Addrs0X[m_iIdx]+i;
				this.listViewInfo.Items[i].SubItems[3].Text = iAddr.ToString();				
			}
		}
		#endregion Events

		#region Initialization
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
			this.gbxInfo = new System.Windows.Forms.GroupBox();
			this.listViewInfo = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.gbxAddr = new System.Windows.Forms.GroupBox();
			this.numUpDownAddr = new System.Windows.Forms.NumericUpDown();
			this.btnAddr = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnConfName = new System.Windows.Forms.Button();
			this.gbxInfo.SuspendLayout();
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
			this.gbxInfo.TabIndex = 1;
			this.gbxInfo.TabStop = false;
			this.gbxInfo.Text = "DataItems Configuration";
			// 
			// listViewInfo
			// 
			this.listViewInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader1,
																							this.columnHeader2,
																							this.columnHeader3,
																							this.columnHeader4});
			this.listViewInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewInfo.FullRowSelect = true;
			this.listViewInfo.Location = new System.Drawing.Point(3, 18);
			this.listViewInfo.Name = "listViewInfo";
			this.listViewInfo.Size = new System.Drawing.Size(474, 233);
			this.listViewInfo.TabIndex = 55;
			this.listViewInfo.UseCompatibleStateImageBehavior = false;
			this.listViewInfo.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Channel";
			this.columnHeader1.Width = 56;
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
			// gbxAddr
			// 
			this.gbxAddr.Controls.Add(this.numUpDownAddr);
			this.gbxAddr.Controls.Add(this.btnAddr);
			this.gbxAddr.Location = new System.Drawing.Point(0, 42);
			this.gbxAddr.Name = "gbxAddr";
			this.gbxAddr.Size = new System.Drawing.Size(144, 58);
			this.gbxAddr.TabIndex = 37;
			this.gbxAddr.TabStop = false;
			this.gbxAddr.Text = "Starting Address";
			// 
			// numUpDownAddr
			// 
			this.numUpDownAddr.Location = new System.Drawing.Point(6, 21);
			this.numUpDownAddr.Maximum = new System.Decimal(new int[] {
																		  65535,
																		  0,
																		  0,
																		  0});
			this.numUpDownAddr.Minimum = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			this.numUpDownAddr.Name = "numUpDownAddr";
			this.numUpDownAddr.Size = new System.Drawing.Size(61, 22);
			this.numUpDownAddr.TabIndex = 0;
			this.numUpDownAddr.Value = new System.Decimal(new int[] {
																		53,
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
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 12);
			this.label1.TabIndex = 38;
			this.label1.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(53, 12);
			this.txtName.MaxLength = 50;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(137, 22);
			this.txtName.TabIndex = 51;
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
			// Form5XXXDIO_Mod
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(480, 360);
			this.Controls.Add(this.btnConfName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.gbxAddr);
			this.Controls.Add(this.gbxInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form5XXXDIO_Mod";
			this.ShowIcon = false;
			this.Text = "Form5XXXDIO_Mod";
			this.Load += new System.EventHandler(this.Form5XXXDIO_Mod_Load);
			this.gbxInfo.ResumeLayout(false);
			this.gbxAddr.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numUpDownAddr)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion Initialization	
	}
}
