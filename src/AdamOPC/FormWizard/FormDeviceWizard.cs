/*
 * Runs the device wizard as a modal dialog over the selected port. Its pages, shown one at a time
 * in panelPage, share one WizardData. Non-chassis types go from the type page to device settings
 * and, when the module has digital channels, on to a digital channel page; chassis types go from
 * the type page to a slot page. Finish adds a device row, then either one folder per assigned slot
 * holding that slot's channels, or the device's channels at its root. Every ID and Sequence comes
 * from CompMDB's named counters, and each table touched is saved.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Advantech.Adam;
using Advantech.CompOPC;

namespace AdamOPC.FormWizard
{
    // The device wizard: chooses an ADAM/APAX device and its module(s), sets the device, and on Finish adds
    // the device with its items under the selected port.
    public class FormDeviceWizard : Form
    {
        private CompMDB m_compMDB;
        private TreeView treeView;
        /// <summary>
        /// The port the device goes under, taken from the selection when the wizard opens; its Tag
        /// is the port's row ID.
        /// </summary>
        private TreeNode m_PortNode;
        /// <summary>
        /// The single WizardData that every page receives by ref.
        /// </summary>
        private WizardData m_WD = new WizardData();
        /// <summary>
        /// The page now shown; Next, Back, Finish and Finish's item step all branch on it.
        /// </summary>
        private Step_ActiveForm m_Step;
        private Form m_ActiveForm;

        /// <summary>
        /// Created once and only hidden between steps, so their entries survive going Back. The
        /// digital channel and slot pages are created anew each time they are shown.
        /// </summary>
        private FormChooseType formChooseType;
        private FormDeviceSetting formDeviceSetting;
        private Form4XXXDIO_Mod form4XXXDIO_Mod;
        private Form5kSlots form5kSlots;
        private Panel panelPage = new Panel();
        private Button btnBack = new Button();
        private Button btnNext = new Button();
        private Button btnFinish = new Button();
        private Button btnCancel = new Button();

        public FormDeviceWizard(ref CompMDB i_compMDB, ref TreeView i_treeView)
        {
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            m_PortNode = treeView.SelectedNode;

            SuspendLayout();
            Text = "Device Wizard";
            ClientSize = new Size(660, 405);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            panelPage.Size = new Size(660, 360);
            Controls.Add(panelPage);
            AddButton(btnBack, "btnBack", "< Back", 300, new EventHandler(btnBack_Click));
            AddButton(btnNext, "btnNext", "Next >", 390, new EventHandler(btnNext_Click));
            AddButton(btnFinish, "btnFinish", "Finish", 480, new EventHandler(btnFinish_Click));
            AddButton(btnCancel, "btnCancel", "Cancel", 570, null);
            // Cancel closes the modal dialog through its DialogResult, with no handler.
            btnCancel.DialogResult = DialogResult.Cancel;
            AutoScaleDimensions = new SizeF(6F, 12F);   // as the pages, so it grows with them at a larger font
            AutoScaleMode = AutoScaleMode.Font;
            ResumeLayout(false);

            formChooseType = new FormChooseType(ref m_WD);
            formDeviceSetting = new FormDeviceSetting(ref m_WD);
            // The first page is shown on Load, once the dialog exists.
            Load += delegate { ShowStep(Step_ActiveForm.fChooseType); };
        }

        private void AddButton(Button btn, string name, string text, int x, EventHandler click)
        {
            btn.Name = name;
            btn.Text = text;
            btn.SetBounds(x, 370, 80, 26);
            if (click != null)
                btn.Click += click;
            Controls.Add(btn);
        }

        private void ShowStep(Step_ActiveForm step)
        {
            // The two reused pages are hidden. A recreated page is closed, since ShowStep builds a
            // new one whenever that step comes back.
            if (m_ActiveForm == formChooseType || m_ActiveForm == formDeviceSetting)
                m_ActiveForm.Hide();
            else if (m_ActiveForm != null)
                m_ActiveForm.Close();

            if (step == Step_ActiveForm.fChooseType)
                m_ActiveForm = formChooseType;
            else if (step == Step_ActiveForm.fDeviceSetting)
            {
                // Reloads the name from WizardData every time this page is shown, including when
                // returning by Back.
                formDeviceSetting.SetupDevNameByChooseType();
                m_ActiveForm = formDeviceSetting;
            }
            else if (step == Step_ActiveForm.f4XXXDIO_Mod)
                m_ActiveForm = form4XXXDIO_Mod = new Form4XXXDIO_Mod(ref m_WD);
            else
                m_ActiveForm = form5kSlots = new Form5kSlots(ref m_WD, ref treeView);

            m_ActiveForm.TopLevel = false;
            m_ActiveForm.Parent = panelPage;
            m_ActiveForm.Dock = DockStyle.Fill;
            m_ActiveForm.Show();
            m_Step = step;

            // Finish is enabled exactly when Next is not: on device settings for a module without
            // digital channels, and on the digital channel and slot pages.
            btnBack.Enabled = step != Step_ActiveForm.fChooseType;
            btnNext.Enabled = step == Step_ActiveForm.fChooseType || (step == Step_ActiveForm.fDeviceSetting && HasDigitalChannels());
            btnFinish.Enabled = !btnNext.Enabled;
        }

        private bool HasDigitalChannels()
        {
            // Only the device settings page calls this, and only non-chassis types show that page,
            // so the type here is ADAM-6000 or else ADAM-4000.
            if (m_WD.AdamDeviceType == AdamType.Adam6000)
                return DigitalInput.GetChannelTotal(m_WD.Adam6000ModuleType) + DigitalOutput.GetChannelTotal(m_WD.Adam6000ModuleType) > 0;
            return DigitalInput.GetChannelTotal(m_WD.Adam4000ModuleType) + DigitalOutput.GetChannelTotal(m_WD.Adam4000ModuleType) > 0;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Next is enabled only on the first two pages, so the else branch handles device
            // settings; an invalid entry keeps the user on that page.
            if (m_Step == Step_ActiveForm.fChooseType)
            {
                formChooseType.UpdateParameters();
                ShowStep(formChooseType.IsChassis() ? Step_ActiveForm.f5kSlots : Step_ActiveForm.fDeviceSetting);
            }
            else if (formDeviceSetting.UpdateParameters())
                ShowStep(Step_ActiveForm.f4XXXDIO_Mod);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // From the digital channel page, Back returns to device settings; from settings or the
            // slot page, it returns to the first page.
            ShowStep(m_Step == Step_ActiveForm.f4XXXDIO_Mod ? Step_ActiveForm.fDeviceSetting : Step_ActiveForm.fChooseType);
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Validates the page being finished; if it fails, the wizard stays open.
            if (m_Step == Step_ActiveForm.fDeviceSetting && !formDeviceSetting.UpdateParameters())
                return;
            if (m_Step == Step_ActiveForm.f5kSlots && !form5kSlots.UpdateParameters())
                return;
            // Device names must be unique under this port, compared case-sensitively with ==.
            foreach (DataSetOPC.DevicesRow row in m_compMDB.dataSet.Devices)
                if (row.ParentID == (int)m_PortNode.Tag && row.Name == m_WD.m_strDvzName)
                {
                    MessageBox.Show("Can't insert Device '\\\\" + m_PortNode.FullPath + "\\" + m_WD.m_strDvzName +
                        "'. Device with the name you specified already exists. Specify a different Device name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            Finish();
            // Setting DialogResult closes the modal wizard.
            DialogResult = DialogResult.OK;
        }

        private int NextNum(string seqName)
        {
            // Returns the counter's value as read, and only then advances it with AddSequenceNum.
            int num = m_compMDB.GetSequenceNum(seqName);
            m_compMDB.AddSequenceNum(seqName);
            return num;
        }

        private TreeNode AddNode(TreeNode parent, string text, int id, ImgList_TreeView img, ImgList_TreeView selectedImg)
        {
            TreeNode node = new TreeNode(text, (int)img, (int)selectedImg);
            node.Tag = id;
            parent.Nodes.Add(node);
            return node;
        }

        // Writes the device, as FormDevices.NewOne does with its defaults, and its folders and items.
        private void Finish()
        {
            DataSetOPC ds = m_compMDB.dataSet;
            DataSetOPC.DevicesRow device = ds.Devices.NewDevicesRow();
            // ID and Sequence use separate counters: the table name for the ID, and '$' plus the
            // table name for Sequence.
            device.ID = NextNum("Devices");
            device.ParentID = (int)m_PortNode.Tag;
            device.Sequence = NextNum("$Devices");
            device.Name = m_WD.m_strDvzName;
            device.Address = m_WD.m_iAddr;
            device.ReadTimeout = m_WD.m_iTimeout_Read;
            device.WriteTimeout = m_WD.m_iTimeout_Write;
            device.TimeoutsToSuspend = m_WD.m_iTimeout_Suspend;
            device.SuspendPeriod = m_WD.m_iTimeout_Period;
            device.Simulate = false;
            device.Type = 8;
            device.SetParametersNull();
            device.MaxMergeBits = 160;
            device.MaxMergeWords = 5;
            device.UseTemplateSimple = false;
            device.SetTemplateIDSimpleNull();
            device.UseTemplateParam = false;
            device.SetTemplateIDParamNull();
            device.StartingAddressBase = 0;
            ds.Devices.AddDevicesRow(device);
            // The device is saved before its folders and items, whose ParentID is its ID.
            m_compMDB.UpdateData_Devices();
            TreeNode deviceNode = AddNode(m_PortNode, device.Name, device.ID, ImgList_TreeView.Devices, ImgList_TreeView.Devices);

            if (m_WD.AdamDeviceType == AdamType.Adam5000 || m_WD.AdamDeviceType == AdamType.Apax5000)
            {
                // All 32 entries are checked. For ADAM-5000, an index past the end of
                // Adam5000ModuleTypes counts as an empty slot, like NA.
                for (int i = 0; i < 32; i++)
                {
                    if (m_WD.AdamDeviceType == AdamType.Apax5000 ? m_WD.Apax5000ModuleTypes[i] == Apax5000Type.NA
                        : i >= m_WD.Adam5000ModuleTypes.Length || m_WD.Adam5000ModuleTypes[i] == Adam5000Type.NA)
                        continue;
                    DataSetOPC.FoldersRow folder = ds.Folders.NewFoldersRow();
                    folder.ID = NextNum("Folders");
                    folder.ParentID = device.ID;
                    folder.SetRecursiveParentIDNull();
                    folder.Sequence = NextNum("$Folders");
                    folder.Name = m_WD.m_Slot_Names[i];
                    folder.Simulate = false;
                    folder.UseTemplateSimple = false;
                    folder.SetTemplateIDSimpleNull();
                    folder.UseTemplateParam = false;
                    folder.SetTemplateIDParamNull();
                    folder.StartingAddressBase = 0;
                    ds.Folders.AddFoldersRow(folder);
                    TreeNode folderNode = AddNode(deviceNode, folder.Name, folder.ID, ImgList_TreeView.FolderClose, ImgList_TreeView.FolderOpen);

                    // Analog and counter slots take their channels from the analog page, with a
                    // conversion from m_Slot_IdxConv[i][j]. Digital slots get no conversion (0).
                    bool bAnalog = IsAnalogOrCounter(i);
                    ListView slotChannels = SlotChannels(i, bAnalog);
                    for (int j = 0; j < slotChannels.Items.Count; j++)
                        AddItem(ds.DataItems, folderNode, slotChannels.Items[j], bAnalog ? m_WD.m_Slot_IdxConv[i][j] : 0);
                }
                // Folders and items are saved once, after all slots are done.
                m_compMDB.UpdateData_Folders();
                m_compMDB.UpdateData_DataItems();
            }
            else
            {
                // Digital channels are added only when the wizard was finished on the digital
                // channel page; finishing from device settings adds none.
                if (m_Step == Step_ActiveForm.f4XXXDIO_Mod)
                    foreach (ListViewItem channel in ((ListView)form4XXXDIO_Mod.Controls.Find("listViewInfo", true)[0]).Items)
                        AddItem(ds.DataItemsRoot, deviceNode, channel, 0);

                // The analog and counter channels, which no page lists, at 4X addresses from 1.
                int[] counts = m_WD.AdamDeviceType == AdamType.Adam6000
                    ? new int[] { AnalogInput.GetChannelTotal(m_WD.Adam6000ModuleType), AnalogOutput.GetChannelTotal(m_WD.Adam6000ModuleType), Counter.GetChannelTotal(m_WD.Adam6000ModuleType) }
                    : new int[] { AnalogInput.GetChannelTotal(m_WD.Adam4000ModuleType), AnalogOutput.GetChannelTotal(m_WD.Adam4000ModuleType), Counter.GetChannelTotal(m_WD.Adam4000ModuleType) };
                string[] names = { "AI_", "AO_", "Cnt_" };
                // Addresses run on across the three kinds, and each counter takes two registers as
                // UDINT. For example, 2 AI, 1 AO and 1 counter give AI_0 at 1, AI_1 at 2, AO_0 at
                // 3 and Cnt_0 at 4. iConv indexes m_IdxConv4k in the same order.
                int iAddr = 1, iConv = 0;
                for (int k = 0; k < 3; k++)
                    for (int j = 0; j < counts[k]; j++)
                    {
                        ListViewItem channel = new ListViewItem(new string[] { names[k] + j, "4X", k == 2 ? "UDINT" : "UINT", iAddr.ToString() });
                        AddItem(ds.DataItemsRoot, deviceNode, channel, m_WD.m_IdxConv4k[iConv++]);
                        iAddr += k == 2 ? 2 : 1;
                    }
                m_compMDB.UpdateData_DataItemsRoot();
            }
            // Saves the counters that NextNum advanced for every row above.
            m_compMDB.UpdateData_IDSequences();
        }

        private bool IsAnalogOrCounter(int i)
        {
            // APAX module types are counted with WizardData's helpers, and ADAM-5000 ones with the
            // library's GetChannelTotal.
            if (m_WD.AdamDeviceType == AdamType.Apax5000)
                return WizardData.AnalogInput_GetChannelTotal(m_WD.Apax5000ModuleTypes[i]) + WizardData.AnalogOutput_GetChannelTotal(m_WD.Apax5000ModuleTypes[i])
                    + WizardData.Counter_GetChannelTotal(m_WD.Apax5000ModuleTypes[i]) > 0;
            return AnalogInput.GetChannelTotal(m_WD.Adam5000ModuleTypes[i]) + AnalogOutput.GetChannelTotal(m_WD.Adam5000ModuleTypes[i])
                + Counter.GetChannelTotal(m_WD.Adam5000ModuleTypes[i]) > 0;
        }

        // The channels the slot's page lists: name, location (0X/4X), type, address.
        private ListView SlotChannels(int i, bool bAnalog)
        {
            // A fresh TreeView and page are built only so RefreshConfiguration(i) fills
            // listViewInfo; the page is never shown.
            TreeView treeView5kSlot = new TreeView();
            Form page;
            if (bAnalog)
            {
                Form5XXXAIO_Mod form5XXXAIO_Mod = new Form5XXXAIO_Mod(ref m_WD, i, ref treeView5kSlot, ref treeView);
                form5XXXAIO_Mod.RefreshConfiguration(i);
                page = form5XXXAIO_Mod;
            }
            else
            {
                Form5XXXDIO_Mod form5XXXDIO_Mod = new Form5XXXDIO_Mod(ref m_WD, i, ref treeView5kSlot);
                form5XXXDIO_Mod.RefreshConfiguration(i);
                page = form5XXXDIO_Mod;
            }
            return (ListView)page.Controls.Find("listViewInfo", true)[0];
        }

        private void AddItem(DataTable table, TreeNode parent, ListViewItem channel, int idxConv)
        {
            // Works for both DataItems and DataItemsRoot through column names; the table's name
            // picks its ID and Sequence counters.
            DataRow row = table.NewRow();
            row["ID"] = NextNum(table.TableName);
            row["ParentID"] = parent.Tag;
            row["Sequence"] = NextNum("$" + table.TableName);
            row["Name"] = channel.Text;
            // idxConv is a 1-based index into the Conversions root's children, with 0 meaning no
            // conversion. For example, 2 stores the second conversion node's Tag, which is its row
            // ID.
            row["UseConversion"] = idxConv > 0;
            if (idxConv > 0)
                row["Conversion"] = treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[idxConv - 1].Tag;
            // '0X' gives ModbusType 0 and any other location 4. 'UDINT' gives a data length of 2
            // and any other type 1. The address is parsed from the fourth column.
            row["ModbusType"] = channel.SubItems[1].Text == "0X" ? 0 : 4;
            row["DataLength"] = channel.SubItems[2].Text == "UDINT" ? 2 : 1;
            row["StartingAddress"] = Convert.ToInt32(channel.SubItems[3].Text);
            table.Rows.Add(row);
            // The tree node is added here as well, since the main window does not rebuild its tree
            // after the wizard closes.
            AddNode(parent, channel.Text, (int)row["ID"], ImgList_TreeView.AIOChOff, ImgList_TreeView.AIOChOn);
        }
    }
}
