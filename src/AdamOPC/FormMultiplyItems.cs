/*
 * Edits a DataMultiply settings object passed in by the caller. The constructor adapts the layout
 * to the tree's selected node, Load copies the stored settings into the controls, and OK, or Enter
 * in any numeric box or the basic-text box, copies them back and closes with DialogResult.OK.
 * Cancel closes without writing anything back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    public partial class FormMultiplyItems : Form
    {
        #region Members

        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        private CompMDB m_compMDB;
        private DataMultiply m_DataMultiply;
        private bool m_bWithKey;

        #endregion

        #region Methods：FormMultiplyItems(private ~)

        /// <summary>
        /// Requires treeView.SelectedNode to be non-null. When that node shows the AIOChOff image,
        /// its Parent is also read, so it must have one.
        /// </summary>
        public FormMultiplyItems(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, ref DataMultiply i_DataMultiply, bool i_bWithKey )
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_DataMultiply = i_DataMultiply;
            m_bWithKey = i_bWithKey;

            // Without a key, the item count is set to 1 and the box is disabled so it cannot be
            // changed.
            if (!m_bWithKey)
            {
                numUD_NumItems.Value = 1;
                numUD_NumItems.Enabled = false;
            }

            panelItemSetting.Visible = true;

            //item image
            if (treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.AIOChOff)
            {
                chbxSubtree.Visible = false;

                // The first-address range depends on the parent folder's image: 0–65530 under
                // template-2 folders, and 1–65536 otherwise.
                if (treeView.SelectedNode.Parent.ImageIndex == (int)ImgList_TreeView.Template2FoldersRoot ||
                    treeView.SelectedNode.Parent.ImageIndex == (int)ImgList_TreeView.Template2FolderClose)
                {
                    numUD_FirstAddr.Maximum = 65530;
                    numUD_FirstAddr.Minimum = 0;
                }
                else
                {
                    numUD_FirstAddr.Maximum = 65536;
                    numUD_FirstAddr.Minimum = 1;
                }
            }
            //system image
            else
            {
                chbxSubtree.Visible = true;

                // For any other node, the address panel is hidden and the name panel moves up into
                // its place. The group box and form then shrink by the panel height, for example
                // 339 − 73 = 266 for the group box.
                panelItemSetting.Visible = false;
                panelName.Location = panelItemSetting.Location;
                gbxSetting.Height -= panelItemSetting.Size.Height;
                Height -= panelItemSetting.Size.Height;
            }
        }

        #endregion

        #region Methods: RefreshConfiguration, Data Manipulate

        private void FormMultiplyItems_Load(object sender, EventArgs e)
        {
            RefreshConfiguration();
        }

        /// <summary>
        /// Assigning a NumericUpDown Value outside that control's Minimum–Maximum range throws, so
        /// the stored settings must fit the ranges set above. The item name is the node's FullPath
        /// with two leading backslashes, so A\B becomes \\A\B.
        /// </summary>
        private void RefreshConfiguration()
        {
            numUD_FirstNum.Value = m_DataMultiply.FirstNum;
            numUD_NumItems.Value = m_DataMultiply.NumItems;
            numUD_NumPlace.Value = m_DataMultiply.NumPlace;
            numUD_FirstAddr.Value = m_DataMultiply.FirstAddr;
            numUD_AddrIncrement.Value = m_DataMultiply.AddrIncrement;
            chbxSubtree.Checked = m_DataMultiply.bSubTree;
            txtBasicText.Text = treeView.SelectedNode.Text;
            txtItemName.Text = @"\\" + treeView.SelectedNode.FullPath;
        }

        #endregion

        #region Events: Apply, KeyPressEvent

        private void btnOK_Click(object sender, EventArgs e)
        {
           Apply();
        }

        /// <summary>
        /// The decimal values are cast to int. Every control maximum, up to 2147483647, fits in an
        /// int. DialogResult is set before Close so the caller sees OK.
        /// </summary>
        private void Apply()
        {
             m_DataMultiply.FirstNum = (int)numUD_FirstNum.Value;
             m_DataMultiply.NumItems = (int)numUD_NumItems.Value;
             m_DataMultiply.NumPlace = (int)numUD_NumPlace.Value;
             m_DataMultiply.FirstAddr = (int)numUD_FirstAddr.Value;
             m_DataMultiply.AddrIncrement = (int)numUD_AddrIncrement.Value;
             m_DataMultiply.bSubTree = chbxSubtree.Checked;
             m_DataMultiply.strBasicText = txtBasicText.Text;
             DialogResult = DialogResult.OK;
             this.Close();
        }

        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            // '\r' is the character that Enter produces, so pressing Enter acts like OK.
            if (e.KeyChar == '\r')
            {
               Apply();
            }
        }

        private void numUD_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e); 
        }

        #endregion
    }
}
