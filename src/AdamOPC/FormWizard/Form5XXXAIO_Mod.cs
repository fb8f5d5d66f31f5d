/*
 * Shows and edits one slot's settings for an analog-input, analog-output or counter module: a slot
 * name, a starting 4X register address and a conversion choice per channel. The constructor stores
 * the WizardData and slot index and fills the conversion combo from the Conversions node of the
 * tree. Load and the public RefreshConfiguration(Int32) rebuild the channel list from the m_Slot_*
 * arrays at m_iIdx. The Apply buttons write changes back into those arrays. RefreshConfiguration
 * must run before btnAddr_Click, because it sets the channel totals that the address loop uses.
 */
using System;
using System.Windows.Forms;
using Advantech.Adam;

namespace AdamOPC.FormWizard
{
    public partial class Form5XXXAIO_Mod : Form
    {
        /// <summary>
        /// Wizard data whose per-slot arrays (m_Slot_Names, m_Slot_Addrs4X, m_Slot_IdxConv) are
        /// read and written at position m_iIdx.
        /// </summary>
        private WizardData m_WD;
        private Int32 m_iIdx;
        /// <summary>
        /// Channel counts per kind, set in RefreshConfiguration from the slot's module type;
        /// m_iChTotal is their sum and bounds the loop in btnAddr_Click.
        /// </summary>
        private Int32 m_iChTotal_AI;
        private Int32 m_iChTotal_AO;
        private Int32 m_iChTotal_CNT;
        private Int32 m_iChTotal;

        /// <summary>
        /// Slot tree; its selected node is the one renamed, and its siblings' Tag values hold slot
        /// indexes, cast to Int32 in btnConfName_Click.
        /// </summary>
        private TreeView treeView5kSlot;
        /// <summary>
        /// Tree whose Conversions node supplies the conversion names listed in the combo and in the
        /// Conversion column.
        /// </summary>
        private TreeView treeView;


        public Form5XXXAIO_Mod(ref WizardData i_WizardData, Int32 i_iIdx, ref TreeView i_treeView5kSlot, ref TreeView i_treeView)
        {
            InitializeComponent();

            m_WD = i_WizardData;
            m_iIdx = i_iIdx;

            treeView5kSlot = i_treeView5kSlot;
            treeView = i_treeView;

            InitialControl();
        }

        /// <summary>
        /// Item 0 is "&lt;Not Assigned&gt;", so conversion child k becomes combo item k+1; this
        /// lets a stored conversion index equal the combo's SelectedIndex.
        /// </summary>
        private void InitialControl()
        {
            cbxConv.Items.Add("<Not Assigned>");
            for (Int32 i = 0; i < treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes.Count; i++)
            {
                cbxConv.Items.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[i].Text);
            }
            cbxConv.SelectedIndex = 0;
        }

        private void Form5XXXAIO_Mod_Load(object sender, EventArgs e)
        {
            RefreshConfiguration();
        }

        /// <summary>
        /// Chooses the channel counting helpers by device type, then lists only one channel kind,
        /// picked by module type. AI and AO channels take one register each; counters take two.
        /// With a start of 100, for example, rows read AI_0=100, AI_1=101, or Cnt_0=100, Cnt_1=102.
        /// </summary>
        private void RefreshConfiguration()
        {
            if (m_WD.AdamDeviceType == AdamType.Apax5000)
            {
                m_iChTotal_AI = WizardData.AnalogInput_GetChannelTotal(m_WD.Apax5000ModuleTypes[m_iIdx]);
                m_iChTotal_AO = WizardData.AnalogOutput_GetChannelTotal(m_WD.Apax5000ModuleTypes[m_iIdx]);
                m_iChTotal_CNT = WizardData.Counter_GetChannelTotal(m_WD.Apax5000ModuleTypes[m_iIdx]);
            }
            else
            {
                m_iChTotal_AI = AnalogInput.GetChannelTotal(m_WD.Adam5000ModuleTypes[m_iIdx]);
                m_iChTotal_AO = AnalogOutput.GetChannelTotal(m_WD.Adam5000ModuleTypes[m_iIdx]);
                m_iChTotal_CNT = Counter.GetChannelTotal(m_WD.Adam5000ModuleTypes[m_iIdx]);
            }
            m_iChTotal = m_iChTotal_AI + m_iChTotal_AO + m_iChTotal_CNT;

            // Rows are rebuilt from zero so that Items[j] in the loops below is the row just
            // added.
            listViewInfo.Items.Clear();
            if (m_WD.AdamDeviceType == AdamType.Apax5000)
            {
                // Apax5028 lists output channels, Apax5080 lists counters, and any other Apax
                // module lists input channels.
                if (m_WD.Apax5000ModuleTypes[m_iIdx] == Apax5000Type.Apax5028)
                {
                    for (Int32 j = 0; j < m_iChTotal_AO; j++)
                    {
                        // Consecutive UINT registers: channel j sits j words past the slot's
                        // start.
                        Int32 wAO_Addr4X = m_WD.m_Slot_Addrs4X[m_iIdx] + j;

                        listViewInfo.Items.Add("AO_" + j);
                        listViewInfo.Items[j].SubItems.Add("4X");
                        listViewInfo.Items[j].SubItems.Add("UINT");
                        listViewInfo.Items[j].SubItems.Add(wAO_Addr4X.ToString());

                        // A stored 0 means no conversion; any other value n names child n-1 of
                        // Conversions, so a stored 3 shows the third child's text.
                        if (m_WD.m_Slot_IdxConv[m_iIdx][j] == 0)
                            listViewInfo.Items[j].SubItems.Add("<Not Assigned>");
                        else
                            listViewInfo.Items[j].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][j] - 1].Text);
                    }
                }
                else if (m_WD.Apax5000ModuleTypes[m_iIdx] == Apax5000Type.Apax5080)
                {
                    for (Int32 j = 0; j < m_iChTotal_CNT; j++)
                    {
                        // Each UDINT counter spans two registers, so channel j starts 2*j words
                        // past the slot's start.
                        Int32 wCNT_Addr4X = m_WD.m_Slot_Addrs4X[m_iIdx] + j * 2;

                        listViewInfo.Items.Add("Cnt_" + j);
                        listViewInfo.Items[j].SubItems.Add("4X");
                        listViewInfo.Items[j].SubItems.Add("UDINT");
                        listViewInfo.Items[j].SubItems.Add(wCNT_Addr4X.ToString());

                        if (m_WD.m_Slot_IdxConv[m_iIdx][j] == 0)
                            listViewInfo.Items[j].SubItems.Add("<Not Assigned>");
                        else
                            listViewInfo.Items[j].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][j] - 1].Text);
                    }
                }
                else
                {
                    for (Int32 j = 0; j < m_iChTotal_AI; j++)
                    {
                        Int32 wAI_Addr4X = m_WD.m_Slot_Addrs4X[m_iIdx] + j;

                        listViewInfo.Items.Add("AI_" + j);
                        listViewInfo.Items[j].SubItems.Add("4X");
                        listViewInfo.Items[j].SubItems.Add("UINT");
                        listViewInfo.Items[j].SubItems.Add(wAI_Addr4X.ToString());

                        if (m_WD.m_Slot_IdxConv[m_iIdx][j] == 0)
                            listViewInfo.Items[j].SubItems.Add("<Not Assigned>");
                        else
                            listViewInfo.Items[j].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][j] - 1].Text);
                    }                   
                }
            }
            else
            {
                // Adam5024 lists output channels, Adam5080 and Adam5081 list counters, and any
                // other Adam module lists input channels.
                if (m_WD.Adam5000ModuleTypes[m_iIdx] == Adam5000Type.Adam5024)
                {
                    for (Int32 j = 0; j < m_iChTotal_AO; j++)
                    {
                        Int32 wAO_Addr4X = m_WD.m_Slot_Addrs4X[m_iIdx] + j;

                        listViewInfo.Items.Add("AO_" + j);
                        listViewInfo.Items[j].SubItems.Add("4X");
                        listViewInfo.Items[j].SubItems.Add("UINT");
                        listViewInfo.Items[j].SubItems.Add(wAO_Addr4X.ToString());

                        if (m_WD.m_Slot_IdxConv[m_iIdx][j] == 0)
                            listViewInfo.Items[j].SubItems.Add("<Not Assigned>");
                        else
                            listViewInfo.Items[j].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][j] - 1].Text);
                    }
                }
                else if ((m_WD.Adam5000ModuleTypes[m_iIdx] == Adam5000Type.Adam5080)
                    || (m_WD.Adam5000ModuleTypes[m_iIdx] == Adam5000Type.Adam5081))
                {
                    for (Int32 j = 0; j < m_iChTotal_CNT; j++)
                    {
                        Int32 wCNT_Addr4X = m_WD.m_Slot_Addrs4X[m_iIdx] + j * 2;

                        listViewInfo.Items.Add("Cnt_" + j);
                        listViewInfo.Items[j].SubItems.Add("4X");
                        listViewInfo.Items[j].SubItems.Add("UDINT");
                        listViewInfo.Items[j].SubItems.Add(wCNT_Addr4X.ToString());

                        if (m_WD.m_Slot_IdxConv[m_iIdx][j] == 0)
                            listViewInfo.Items[j].SubItems.Add("<Not Assigned>");
                        else
                            listViewInfo.Items[j].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][j] - 1].Text);
                    }
                }
                else
                {
                    for (Int32 j = 0; j < m_iChTotal_AI; j++)
                    {
                        Int32 wAI_Addr4X = m_WD.m_Slot_Addrs4X[m_iIdx] + j;

                        listViewInfo.Items.Add("AI_" + j);
                        listViewInfo.Items[j].SubItems.Add("4X");
                        listViewInfo.Items[j].SubItems.Add("UINT");
                        listViewInfo.Items[j].SubItems.Add(wAI_Addr4X.ToString());

                        if (m_WD.m_Slot_IdxConv[m_iIdx][j] == 0)
                            listViewInfo.Items[j].SubItems.Add("<Not Assigned>");
                        else
                            listViewInfo.Items[j].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][j] - 1].Text);
                    }
                }
            }

            // If Select all was on, clearing it raises CheckedChanged, which unchecks every row.
            chkBoxAll.Checked = false;
            cbxConv.SelectedIndex = 0;
            // The address control's range is 1 to 65535, so the stored start address must lie in
            // that range or the assignment throws.
            numUpDownAddr.Value = m_WD.m_Slot_Addrs4X[m_iIdx];
            txtName.Text = m_WD.m_Slot_Names[m_iIdx];
        }

        /// <summary>
        /// Switches the form to another slot index and redraws everything from that slot's stored
        /// data.
        /// </summary>
        public void RefreshConfiguration(Int32 i_iIdx)
        {
            m_iIdx = i_iIdx;
            RefreshConfiguration();
        }

        /// <summary>
        /// Rejects a name that matches, exactly and case-sensitively, the text of any sibling node
        /// whose Tag is a different slot. The selected node must be this slot's node and must have
        /// a parent.
        /// </summary>
        private void btnConfName_Click(object sender, EventArgs e)
        {
            for (Int32 i = 0; i < treeView5kSlot.SelectedNode.Parent.Nodes.Count; i++)
            {
                if ((Int32)treeView5kSlot.SelectedNode.Parent.Nodes[i].Tag != m_iIdx)
                {
                    if (txtName.Text == treeView5kSlot.SelectedNode.Parent.Nodes[i].Text)
                    {
                        String strMsg = "The name you specified already exists. Specify a different name.";
                        String strCaption = "Exception";
                        MessageBox.Show(strMsg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // Updates the tree label and the stored name together, only after the duplicate check
            // passes.
            treeView5kSlot.SelectedNode.Text = txtName.Text;
            m_WD.m_Slot_Names[m_iIdx] = txtName.Text;
        }

        /// <summary>
        /// Saves the new start address and rewrites the Address column without rebuilding the rows.
        /// The stride is 2 when the module has counter channels and 1 otherwise, so a start of 10
        /// with four input channels gives 10, 11, 12 and 13.
        /// </summary>
        private void btnAddr_Click(object sender, EventArgs e)
        {
            m_WD.m_Slot_Addrs4X[m_iIdx] = (Int32)numUpDownAddr.Value;

            for (Int32 i = 0; i < m_iChTotal; i++)
            {
                Int32 wAddr;
                if (m_iChTotal_CNT > 0)
                    wAddr = m_WD.m_Slot_Addrs4X[m_iIdx] + i * 2;
                else
                    wAddr = m_WD.m_Slot_Addrs4X[m_iIdx] + i;

                // SubItems[3] is the Address column; index 0 holds the channel text.
                listViewInfo.Items[i].SubItems[3].Text = wAddr.ToString();
            }
        }

        /// <summary>
        /// Copies the Select all state onto every row's checkbox.
        /// </summary>
        private void chkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            for (Int32 i = 0; i < listViewInfo.Items.Count; i++)
                listViewInfo.Items[i].Checked = chkBoxAll.Checked;
        }

        private void btnConfChecked_Click(object sender, EventArgs e)
        {
            // Continues when any row is highlighted or checked, or when Select all is on.
            if (listViewInfo.SelectedItems.Count == 0 && listViewInfo.CheckedItems.Count == 0 && chkBoxAll.Checked == false)
            {
                MessageBox.Show("Please select at least one channel below!","Information");
                return;
            }

            for (Int32 i = 0; i < listViewInfo.Items.Count; i++)
            {
                // Both checked rows and highlighted rows receive the chosen conversion.
                if (listViewInfo.Items[i].Checked == true || listViewInfo.Items[i].Selected == true)
                {
                    // Stores the combo position directly, so choosing "<Not Assigned>" stores 0
                    // and clears the assignment.
                    m_WD.m_Slot_IdxConv[m_iIdx][i] = cbxConv.SelectedIndex;
                    // SubItems[4] is the Conversion column; it shows the same text that
                    // RefreshConfiguration would derive from the stored index.
                    listViewInfo.Items[i].SubItems[4].Text = cbxConv.Text;
                }
            }
        }
    }
}
