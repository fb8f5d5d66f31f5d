/*
 * Lists the digital input and output channels of one ADAM-4000 or ADAM-6000 module described by
 * the shared WizardData, and shows a read-only text summary of that device's settings. The
 * constructor only keeps the WizardData reference. The Load event then calls RefreshConfiguration,
 * which reads the module type, counts the DI and DO channels, and fills the channel list and the
 * summary box.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace AdamOPC.FormWizard
{
	/// <summary>
	/// Summary description for Form4XXXDIO_Mod.
	/// </summary>
	public class Form4XXXDIO_Mod : System.Windows.Forms.Form
	{
		#region MyFields
		/// <summary>
		/// Shared with the caller by reference; this form only reads it.
		/// </summary>
		private WizardData m_WD;
		/// <summary>
		/// Channel counts for the current module, set by RefreshConfiguration; the DO rows are
		/// placed after this many DI rows.
		/// </summary>
		private int m_iChTotal_DI;
		private int m_iChTotal_DO;
		#endregion MyFields
		#region WindowsFormControls
		private System.Windows.Forms.GroupBox gbxInfo;
		private System.Windows.Forms.PictureBox pic4k;
		private System.Windows.Forms.ListView listViewInfo;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.GroupBox gbxDeviceSetting;
		private System.Windows.Forms.TextBox txtDvzInfo;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion WindowsFormControls
		/// <summary>
		/// Constructor
		/// </summary>
		public Form4XXXDIO_Mod(ref WizardData i_WizardData)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_WD = i_WizardData;
		}
		private void Form4XXXDIO_Mod_Load(object sender, System.EventArgs e)
		{
			// Filling happens on Load rather than in the constructor, so the controls exist and
			// m_WD is already assigned.
			RefreshConfiguration();
		}
		private void RefreshConfiguration()
		{			
			//Adam4000 DIO Configuration
			int i;	
			// Any device type other than Adam6000 is treated as an ADAM-4000 module.
			if(m_WD.AdamDeviceType == Advantech.Adam.AdamType.Adam6000)
			{
				m_iChTotal_DI = Advantech.Adam.DigitalInput.GetChannelTotal(m_WD.Adam6000ModuleType);
				m_iChTotal_DO = Advantech.Adam.DigitalOutput.GetChannelTotal(m_WD.Adam6000ModuleType);
				
			}
			else
			{
				m_iChTotal_DI = Advantech.Adam.DigitalInput.GetChannelTotal(m_WD.Adam4000ModuleType);
				m_iChTotal_DO = Advantech.Adam.DigitalOutput.GetChannelTotal(m_WD.Adam4000ModuleType);
			}

			//DI
			int iAddr;
			// DI rows get addresses counting up from 1; row i is Items[i] because the list starts
			// empty when the form loads.
			for(i = 0 ; i < m_iChTotal_DI ; i++)
			{
				iAddr = 1+i;
				this.listViewInfo.Items.Add("DI_" + i.ToString());
				this.listViewInfo.Items[i].SubItems.Add("0X");
				this.listViewInfo.Items[i].SubItems.Add("BOOL");
				this.listViewInfo.Items[i].SubItems.Add(iAddr.ToString());
			}
			// DO rows use a fixed base of 17 and are appended after the DI rows, so DO row i sits
			// at index m_iChTotal_DI+i; e.g. with 8 DI and 8 DO, DI_0..DI_7 get 1..8 and
			// DO_0..DO_7 get 17..24.
			for(i = 0 ; i < m_iChTotal_DO ; i++)
			{
				iAddr = 17+i;
				this.listViewInfo.Items.Add("DO_" + i.ToString());
				this.listViewInfo.Items[this.m_iChTotal_DI+i].SubItems.Add("0X");
				this.listViewInfo.Items[this.m_iChTotal_DI+i].SubItems.Add("BOOL");
				this.listViewInfo.Items[this.m_iChTotal_DI+i].SubItems.Add(iAddr.ToString());
			}
			
			ArrayList arrDIOInfo = new ArrayList();
			
			arrDIOInfo.Add("Device Type:");
			// The ADAM-6000 summary shows unit identifier, IP address and TCP port, while the
			// ADAM-4000 summary shows only the address; both list the same four timeout values.
			if(m_WD.AdamDeviceType == Advantech.Adam.AdamType.Adam6000)
			{
				arrDIOInfo.Add("   ADAM-6000");
				arrDIOInfo.Add("Module:");
				arrDIOInfo.Add("   " + m_WD.Adam6000ModuleType.ToString());
				arrDIOInfo.Add("Device setting:");
				arrDIOInfo.Add("   Name    -- " + m_WD.m_strDvzName);
				arrDIOInfo.Add("   Unit identifier -- " + m_WD.m_iAddr.ToString());
				arrDIOInfo.Add("   IP address -- " + m_WD.m_strIP.ToString());
				arrDIOInfo.Add("   TCP port -- " + m_WD.m_iTCPPort.ToString());
				arrDIOInfo.Add("Device timeout:");
				arrDIOInfo.Add("   Read :" + m_WD.m_iTimeout_Read.ToString());
				arrDIOInfo.Add("   Write :" + m_WD.m_iTimeout_Write.ToString());
				arrDIOInfo.Add("   Timeouts to Suspend :" + m_WD.m_iTimeout_Suspend.ToString());
				arrDIOInfo.Add("   Suspend period :" + m_WD.m_iTimeout_Period.ToString());
			}
			else
			{
				arrDIOInfo.Add("   ADAM-4000");			
				arrDIOInfo.Add("Module:");
				arrDIOInfo.Add("   " + m_WD.Adam4000ModuleType.ToString());
				arrDIOInfo.Add("Device setting:");
				arrDIOInfo.Add("   Name    -- " + m_WD.m_strDvzName);
				arrDIOInfo.Add("   Address -- " + m_WD.m_iAddr.ToString());
				arrDIOInfo.Add("Device timeout:");
				arrDIOInfo.Add("   Read :" + m_WD.m_iTimeout_Read.ToString());
				arrDIOInfo.Add("   Write :" + m_WD.m_iTimeout_Write.ToString());
				arrDIOInfo.Add("   Timeouts to Suspend :" + m_WD.m_iTimeout_Suspend.ToString());
				arrDIOInfo.Add("   Suspend period :" + m_WD.m_iTimeout_Period.ToString());
			}
			// TextBox.Lines takes a string array, so the ArrayList is copied into one sized to its
			// Count.
			string[] strDvzInfo = new string[arrDIOInfo.Count];
			arrDIOInfo.CopyTo(strDvzInfo);
			this.txtDvzInfo.Lines = strDvzInfo;
			UIclass.AdjustColumns(ref this.listViewInfo); // Rearrange the width of Columns.
		}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form4XXXDIO_Mod));
			this.gbxInfo = new System.Windows.Forms.GroupBox();
			this.listViewInfo = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.pic4k = new System.Windows.Forms.PictureBox();
			this.gbxDeviceSetting = new System.Windows.Forms.GroupBox();
			this.txtDvzInfo = new System.Windows.Forms.TextBox();
			this.gbxInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic4k)).BeginInit();
			this.gbxDeviceSetting.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbxInfo
			// 
			this.gbxInfo.Controls.Add(this.listViewInfo);
			this.gbxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbxInfo.Location = new System.Drawing.Point(180, 0);
			this.gbxInfo.Name = "gbxInfo";
			this.gbxInfo.Size = new System.Drawing.Size(480, 360);
			this.gbxInfo.TabIndex = 0;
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
			this.listViewInfo.Size = new System.Drawing.Size(474, 339);
			this.listViewInfo.TabIndex = 0;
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
			// pic4k
			// 
			this.pic4k.Dock = System.Windows.Forms.DockStyle.Top;
			this.pic4k.Image = ((System.Drawing.Image)(resources.GetObject("pic4k.Image")));
			this.pic4k.Location = new System.Drawing.Point(3, 18);
			this.pic4k.Name = "pic4k";
			this.pic4k.Size = new System.Drawing.Size(174, 40);
			this.pic4k.TabIndex = 3;
			this.pic4k.TabStop = false;
			// 
			// gbxDeviceSetting
			// 
			this.gbxDeviceSetting.Controls.Add(this.txtDvzInfo);
			this.gbxDeviceSetting.Controls.Add(this.pic4k);
			this.gbxDeviceSetting.Dock = System.Windows.Forms.DockStyle.Left;
			this.gbxDeviceSetting.Location = new System.Drawing.Point(0, 0);
			this.gbxDeviceSetting.Name = "gbxDeviceSetting";
			this.gbxDeviceSetting.Size = new System.Drawing.Size(180, 360);
			this.gbxDeviceSetting.TabIndex = 32;
			this.gbxDeviceSetting.TabStop = false;
			this.gbxDeviceSetting.Text = "Device Information";
			// 
			// txtDvzInfo
			// 
			this.txtDvzInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDvzInfo.Location = new System.Drawing.Point(3, 58);
			this.txtDvzInfo.Multiline = true;
			this.txtDvzInfo.Name = "txtDvzInfo";
			this.txtDvzInfo.ReadOnly = true;
			this.txtDvzInfo.Size = new System.Drawing.Size(174, 299);
			this.txtDvzInfo.TabIndex = 4;
			// 
			// Form4XXXDIO_Mod
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(660, 360);
			this.Controls.Add(this.gbxInfo);
			this.Controls.Add(this.gbxDeviceSetting);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form4XXXDIO_Mod";
			this.ShowIcon = false;
			this.Text = "Form4XXXDIO_Mod";
			this.Load += new System.EventHandler(this.Form4XXXDIO_Mod_Load);
			this.gbxInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pic4k)).EndInit();
			this.gbxDeviceSetting.ResumeLayout(false);
			this.gbxDeviceSetting.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion Initialization
	}
}
