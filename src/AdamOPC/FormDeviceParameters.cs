/*
 * Edits one device-parameters record in a shared typed DataSet and mirrors its name in a node of a
 * caller-supplied tree view. The record is either an existing row found by ID or a new row to be
 * inserted. Both constructors capture the tree's selected node, and the Load handler then fills
 * the controls from the row (RefreshConfiguration) or with defaults (InitialConfiguration). Every
 * control's change event goes through IsModifiedState, which enables Apply and Reset unless a
 * programmatic fill is in progress. The Apply button, Enter in a field, or Yes on the close prompt
 * calls ApplyDataSet for existing rows or NewOne for new ones; each checks the name, writes the
 * row and persists it through the MDB component.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Advantech.CompOPC;

namespace AdamOPC
{
    /// <summary>
    /// Error texts and the update path read treeView.SelectedNode and its Parent. While the form is
    /// open, the selection must therefore stay on the edited node, and that node must have a
    /// parent.
    /// </summary>
    public class FormDeviceParameters : System.Windows.Forms.Form
    {
        /// <summary>
        /// Compared as text against the ID column in the Select filters. It is -1 for a new item
        /// until NewOne stores the ID of the inserted row.
        /// </summary>
        private int                         m_ID;                   // 在dataset.Table的位置
        private System.Windows.Forms.TreeView     treeView;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabelInfo;

        private Advantech.CompOPC.CompMDB   m_compMDB;              // MDB物件

        /// <summary>
        /// True while code, not the user, is setting control values; IsModifiedState ignores change
        /// events while it is set.
        /// </summary>
        private bool                        m_bRefreshConfiguration;
        /// <summary>
        /// Makes every save path call NewOne instead of ApplyDataSet, and controls node cleanup on
        /// Reset and on close. It turns false only when NewOne succeeds.
        /// </summary>
        private bool                        m_IsNew;
        /// <summary>
        /// Node that was selected when the form was built. For an existing item it is that item's
        /// node. For a new item it is the node that NewOne renames and retypes on insert, and that
        /// Reset or close removes while the item is still unsaved.
        /// </summary>
        private System.Windows.Forms.TreeNode     m_inTreeNode;
        /// <summary>
        /// Set to true by any user edit and cleared only by RefreshConfiguration or
        /// InitialConfiguration; ConfirmApply prompts only when it is set.
        /// </summary>
        private bool                        m_bIsModified;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label labelNode1;
        private System.Windows.Forms.Label labelNode2;
        private System.Windows.Forms.GroupBox gbxRead;
        private System.Windows.Forms.GroupBox gbxWrite;
        private System.Windows.Forms.CheckBox chbxWordSwap;
        private System.Windows.Forms.CheckBox chbxSwapBits;
        private System.Windows.Forms.Label labReadCoil;
        private System.Windows.Forms.NumericUpDown numUD_ReadCoil;
        private System.Windows.Forms.Label labReadInputRegisters;
        private System.Windows.Forms.NumericUpDown numUD_ReadInputRegisters;
        private System.Windows.Forms.Label labReadHoldingRegisters;
        private System.Windows.Forms.NumericUpDown numUD_ReadHoldingRegisters;
        private System.Windows.Forms.Label labReadInput;
        private System.Windows.Forms.NumericUpDown numUD_ReadInput;
        private System.Windows.Forms.NumericUpDown numUD_WriteHoldingRegisters;
        private System.Windows.Forms.NumericUpDown numUD_WriteCoil;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        private System.ComponentModel.IContainer components = null;

        // 修改舊有的Item
        public FormDeviceParameters(ref Advantech.CompOPC.CompMDB i_compMDB,
                         ref System.Windows.Forms.TreeView i_treeView,
                         ref System.Windows.Forms.ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            //
            // Windows Form 設計工具的必要項
            //
            InitializeComponent();

            m_compMDB           = i_compMDB;
            
            treeView            = i_treeView;
            StatusLabelInfo     = i_StatusLabelInfo;

            m_ID                = i_ID;

            // The node selected at this moment is treated as this item's node, so the caller must
            // select it before constructing the form.
            m_inTreeNode        = treeView.SelectedNode;
            m_IsNew             = false;
            m_bIsModified       = false;
        }
        
        // 新增一個新的Item
        public FormDeviceParameters(ref Advantech.CompOPC.CompMDB i_compMDB,
            ref System.Windows.Forms.TreeView i_treeView,
            ref System.Windows.Forms.ToolStripStatusLabel i_StatusLabelInfo)
        {
            //
            // Windows Form 設計工具的必要項
            //
            InitializeComponent();

            m_compMDB           = i_compMDB;
            
            treeView            = i_treeView;
            StatusLabelInfo     = i_StatusLabelInfo;

            // -1 means there is no database row yet; Load takes the InitialConfiguration path
            // through m_IsNew and never looks this value up.
            m_ID                = -1;

            m_inTreeNode        = treeView.SelectedNode;
            m_IsNew             = true;
            m_bIsModified       = false;
        }

        /// <summary>
        /// Any exception while filling the controls is shown in a message box instead of ending the
        /// load. One example is a stored count outside a NumericUpDown's Minimum..Maximum, which
        /// makes the Value setter throw.
        /// </summary>
        private void FormDeviceParameters_Load(object sender, System.EventArgs e)
        {
            try
            {
                if(m_IsNew)
                    InitialConfiguration();
                else RefreshConfiguration();
            }
            catch(Exception ex)
            {
                string  errMessage  = ex.Message;
                string  errCaption  = "Exception";

                MessageBox.Show(errMessage, errCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }            
        }

        // 更新元件狀態
        private void RefreshConfiguration()
        {
            // The modified flag is cleared first, and m_bRefreshConfiguration is raised, so the
            // control assignments below cannot re-enable Apply and Reset through the change
            // handlers.
            m_bIsModified           = false;
            m_bRefreshConfiguration = true;
            
            // The filter compares the ID column with the quoted text of m_ID; for example, m_ID 7
            // gives "ID = '7'". Exactly one match is required. Zero or several matches leave the
            // controls as they were and put a failure text in the status label.
            DataRow[] rows          = m_compMDB.dataSet.DeviceParameters.Select("ID = '" + m_ID.ToString() + "'");
            if(rows.Length == 1)
            {
                DataSetOPC.DeviceParametersRow subRow = (DataSetOPC.DeviceParametersRow)rows[0];
                txtName.Text                    = subRow.Name;

                // The designer caps coil and input counts at 2040 and register counts at 127, with
                // a minimum of 0, so a stored value outside that range throws from the Value
                // setter.
                numUD_ReadCoil.Value            = subRow.ReadCoilStatus_MaxCoils;
                numUD_ReadInput.Value           = subRow.ReadInputStatus_MaxInputs;
                numUD_ReadHoldingRegisters.Value= subRow.ReadHoldingRegisters_MaxRegisters;
                numUD_ReadInputRegisters.Value  = subRow.ReadInputRegisters_MaxRegisters;
                numUD_WriteCoil.Value           = subRow.ForceMultipleCoils_MaxCoils;
                numUD_WriteHoldingRegisters.Value=subRow.LoadMultipleRegisters_MaxRegisters;                

                chbxWordSwap.Checked = subRow.WordSwap;
                chbxSwapBits.Checked = subRow.SwapBits;
            }
            else
                StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";

            // The flag is dropped before IsModifiedState(false) so that the call really disables
            // Apply and Reset; with the flag still set, the call would do nothing.
            m_bRefreshConfiguration = false;
            IsModifiedState(false);
        }

        //設定清單中的資料
        public void SetCurrencyManagerPos(int i_ID)
        {
            // Points an already open form at another row by ID and reloads the controls. It leaves
            // m_IsNew and m_inTreeNode unchanged.
            m_ID = i_ID;
            // 更新元件狀態
            RefreshConfiguration();
        }

        /// <summary>
        /// Enables or disables Apply and Reset together. Passing true also sets m_bIsModified, but
        /// passing false never clears it; only the two configuration methods do that.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            //如果不是在更新設定值時
            if(!m_bRefreshConfiguration)
            {                
                btnApply.Enabled    = i_bModified;
                btnReset.Enabled    = i_bModified;
                if(i_bModified) m_bIsModified = true;
            }
        }

        private bool ApplyDataSet()
        {
            try
            {
                // The name must be non-empty before any lookup; CheckInputName shows its own
                // message and this method just returns false.
                if(!CheckInputName())
                    return false;

                DataRow[] rows = m_compMDB.dataSet.DeviceParameters.Select("ID = '" + m_ID.ToString() + "'");
                if(rows.Length == 1)
                {
                    DataSetOPC.DeviceParametersRow deviceParametersRow = (DataSetOPC.DeviceParametersRow)rows[0];

                    // The duplicate check covers only siblings, meaning rows with the same
                    // ParentID as the edited row, and skips the row itself. The same name may
                    // therefore exist under another parent. The comparison is exact and
                    // case-sensitive.
                    for(int i = 0; i < m_compMDB.dataSet.DeviceParameters.Rows.Count; i++)
                    {
                        if(m_compMDB.dataSet.DeviceParameters[i].ID == m_ID)
                            continue;
                        else if(m_compMDB.dataSet.DeviceParameters[i].ParentID !=
                            deviceParametersRow.ParentID)
                            continue;
                        else
                        {							
                            if(txtName.Text == m_compMDB.dataSet.DeviceParameters[i].Name)
                            {
                                string errMessage   = "Can't update DeviceParameters '\\\\" +
                                    treeView.SelectedNode.Parent.FullPath + "\\" + 
                                    txtName.Text +
                                    "'. DeviceParameters "+
                                    "with the name you specified already exists. "+
                                    "Specify a different DeviceParameters name.";
                                string errCaption   = "Error";

                                MessageBox.Show(errMessage, errCaption, 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Error); 
								
                                return false;
                            }
                        }
                    }

                    // BeginEdit suspends the row's change events until EndEdit, so all fields
                    // below are committed to the row as one edit.
                    deviceParametersRow.BeginEdit();

                    deviceParametersRow.Name                            = txtName.Text;
                    deviceParametersRow.ReadCoilStatus_MaxCoils         = (int)numUD_ReadCoil.Value;
                    deviceParametersRow.ReadInputStatus_MaxInputs       = (int)numUD_ReadInput.Value;
                    deviceParametersRow.ReadHoldingRegisters_MaxRegisters=(int)numUD_ReadHoldingRegisters.Value;
                    deviceParametersRow.ReadInputRegisters_MaxRegisters =(int)numUD_ReadInputRegisters.Value;
                    deviceParametersRow.ForceMultipleCoils_MaxCoils     = (int)numUD_WriteCoil.Value;
                    deviceParametersRow.LoadMultipleRegisters_MaxRegisters=(int)numUD_WriteHoldingRegisters.Value;

                    deviceParametersRow.WordSwap    = chbxWordSwap.Checked;
                    deviceParametersRow.SwapBits    = chbxSwapBits.Checked;

                    deviceParametersRow.EndEdit();
                    
                    // Only after the table change is persisted does the code advance and save the
                    // "$DeviceParameters" sequence, rename the tree node and reload the controls
                    // from the row. If persisting fails, the in-memory row keeps the values just
                    // written.
                    if(m_compMDB.UpdateData_DeviceParameters())
                    {
                        m_compMDB.AddSequenceNum("$DeviceParameters");
                        m_compMDB.UpdateData_IDSequences();

                        IsModifiedState(false);
                        // The node is renamed through treeView.SelectedNode, not m_inTreeNode, so
                        // this step needs the selection to still be on the edited node.
                        treeView.SelectedNode.Text = txtName.Text;

                        // 更新元件狀態
                        RefreshConfiguration();
                    }
                    else
                    {
                        string errMessage = "Failed to apply setting.";
                        string errCaption   = "Error";

                        MessageBox.Show(errMessage, errCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
                        return false;
                    }
                   
                }
                else
                {
                    // Zero or several rows matched m_ID, so nothing is written.
                    string errMessage = "Failed to apply setting. " + 
                        "Can not get the information of database!";
                    string errCaption   = "Error";

                    MessageBox.Show(errMessage, errCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
                    return false;
                    
                }
                // True is returned only after a persisted update; every failure path shows a
                // message and returns false. None of the callers in this form use the result.
                return true;
            }
            catch(Exception ex)
            {
                string errMessage   = ex.Message;
                string errCaption   = "Error";

                MessageBox.Show(errMessage, errCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
                return false;
            }
        }

        /// <summary>
        /// Only the empty string is rejected; a name made only of spaces passes. The designer sets
        /// txtName.MaxLength to 50, which bounds the length of names typed into the field.
        /// </summary>
        private bool CheckInputName()
        {
            if(txtName.Text.Length == 0)
            {
                string errMessage = "Can't update DeviceParameters '\\\\" + 
                        treeView.SelectedNode.Parent.FullPath + "\\<empty>'."+
                        " Value in field 'Name' is require.";
                string errCaption   = "Error";

                MessageBox.Show(errMessage, errCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); 

                return false;
            }
            else
                return true;

        }

        /// <summary>
        /// All three change handlers mark the form as modified; during programmatic fills,
        /// IsModifiedState ignores them.
        /// </summary>
        private void txt_TextChanged(object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }
        private void numUD_ValueChanged(object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }
        
        private void chbx_CheckStateChanged(object sender, System.EventArgs e)
        {
            IsModifiedState(true);
        }
        
        /// <summary>
        /// Enter in any field does what the Apply button does, but only while Apply is enabled,
        /// that is, after an edit or for a new item. The key is not marked handled, and all other
        /// keys are ignored here.
        /// </summary>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            if(e.KeyChar == (char)Keys.Enter)
            {
                if(btnApply.Enabled)
                {
                    if(m_IsNew)
                        NewOne();
                    else
                        ApplyDataSet();
                }
            }
        }
        private void txt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }
        private void numUD_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }
        private void chbx_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }
        
        /// <summary>
        /// For a new item, Reset discards the placeholder: the selection first moves to the node's
        /// parent, then the node is removed if it has a parent, and the fields are not touched. For
        /// an existing item, Reset reloads the stored values into the controls.
        /// </summary>
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            if(m_IsNew)
            {
                treeView.SelectedNode = m_inTreeNode.Parent;
                if(m_inTreeNode.Parent != null)
                    m_inTreeNode.Remove();
            }
            else
                RefreshConfiguration();
        }
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            if(m_IsNew)
                NewOne();
            else
                ApplyDataSet();
        }
        

        /// <summary>
        /// Fills in defaults for a new item. Unlike RefreshConfiguration, it leaves Apply and Reset
        /// enabled, so the unchanged defaults can still be inserted, while m_bIsModified stays
        /// false.
        /// </summary>
        private void InitialConfiguration()
        {
            m_bRefreshConfiguration = true;

            // NewOne requires this default name to be unique across the whole table, so a second
            // unsaved default is rejected until it is renamed.
            txtName.Text                = "NewDeviceParameters";

            numUD_ReadCoil.Value                = 0;
            numUD_ReadInput.Value               = 0;
            numUD_ReadHoldingRegisters.Value    = 0;
            numUD_ReadInputRegisters.Value      = 0;
            numUD_WriteCoil.Value               = 0;
            numUD_WriteHoldingRegisters.Value   = 0;

            chbxWordSwap.Checked        = false;
            chbxSwapBits.Checked        = false;

            m_bRefreshConfiguration     = false;

            btnApply.Enabled            = true;
            btnReset.Enabled            = true;
            m_bIsModified               = false;
        }

        /// <summary>
        /// Lets the host place keyboard focus in the name field.
        /// </summary>
        public void Focus_txtName()
        {
            txtName.Focus();
        }

        /// <summary>
        /// An existing item gets a save prompt if it was edited. A new item that is still unsaved
        /// at close has its placeholder node removed between BeginUpdate and EndUpdate, so the tree
        /// does not repaint in the middle of the change. After a successful NewOne, m_IsNew is
        /// false and the node stays.
        /// </summary>
        private void FormDeviceParameters_FormClosed(object sender, FormClosedEventArgs e)
        {            
            if(!m_IsNew)
                ConfirmApply();

            if(m_IsNew)
            {
                treeView.BeginUpdate();
                if(m_inTreeNode.Parent != null)
                    m_inTreeNode.Remove();
                treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Asks Yes or No only when the user changed something. Answering No drops the edits held
        /// in the controls and leaves the row unchanged.
        /// </summary>
        private void ConfirmApply()           
        {
            //要不要先詢問是否要先把修改的值先作確認
            if(m_bIsModified)
            {
                string message = "The data has been changed.\nDo you want to save the changes?";
                string informationText = "Confirm";

                if(MessageBox.Show(message, 
                    informationText, 
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if(m_IsNew)
                        NewOne();
                    else
                        ApplyDataSet();
                }
            }
        }

        /// <summary>
        /// Inserts a row built from the controls. Unlike ApplyDataSet, the duplicate check covers
        /// every row in the table regardless of ParentID, and the new row always gets ParentID 1.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if(!CheckInputName())
                    return false;

                for(int i = 0; i < m_compMDB.dataSet.DeviceParameters.Rows.Count; i++)
                {
                    if(txtName.Text == m_compMDB.dataSet.DeviceParameters[i].Name)
                    {
                        string errMessage   = "Can't insert DeviceParameters '\\\\" + 
                            treeView.SelectedNode.Parent.FullPath + "\\" + 
                            txtName.Text +
                            "'. DeviceParameters "+
                            "with the name you specified already exists. "+
                            "Specify a different DeviceParameters name.";
                        string errCaption   = "Error";

                        MessageBox.Show(errMessage, errCaption, 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error); 
								
                        return false;
                    }
                }

                DataSetOPC.IDSequencesDataTable     idSequencesDataTable    = m_compMDB.dataSet.IDSequences;

                DataSetOPC.DeviceParametersDataTable deviceParametersDataTable     = m_compMDB.dataSet.DeviceParameters;
                DataSetOPC.DeviceParametersRow     newDeviceParametersRow          = deviceParametersDataTable.NewDeviceParametersRow();
                                
                newDeviceParametersRow.BeginEdit();

                newDeviceParametersRow.Name                            = txtName.Text;
                newDeviceParametersRow.ReadCoilStatus_MaxCoils         = (int)numUD_ReadCoil.Value;
                newDeviceParametersRow.ReadInputStatus_MaxInputs       = (int)numUD_ReadInput.Value;
                newDeviceParametersRow.ReadHoldingRegisters_MaxRegisters=(int)numUD_ReadHoldingRegisters.Value;
                newDeviceParametersRow.ReadInputRegisters_MaxRegisters =(int)numUD_ReadInputRegisters.Value;
                newDeviceParametersRow.ForceMultipleCoils_MaxCoils     = (int)numUD_WriteCoil.Value;
                newDeviceParametersRow.LoadMultipleRegisters_MaxRegisters=(int)numUD_WriteHoldingRegisters.Value;

                newDeviceParametersRow.WordSwap    = chbxWordSwap.Checked;
                newDeviceParametersRow.SwapBits    = chbxSwapBits.Checked;

                // Columns with no control on this form get fixed defaults: sizes of zero and all
                // support and diagnostic flags set to off.
                newDeviceParametersRow.Program_BufferSize  = 0;
                newDeviceParametersRow.ExtendedMemorySize  = 0;
                newDeviceParametersRow.Program484_Supported = false;
                newDeviceParametersRow.Poll484_Supported    = false;
                newDeviceParametersRow.ProgramGeneral_Supported = false;
                newDeviceParametersRow.PollGeneral_Supported    = false;

                newDeviceParametersRow.DiagnosticCode00 = false;
                newDeviceParametersRow.DiagnosticCode01 = false;
                newDeviceParametersRow.DiagnosticCode02 = false;
                newDeviceParametersRow.DiagnosticCode03 = false;
                newDeviceParametersRow.DiagnosticCode04 = false;
                newDeviceParametersRow.DiagnosticCode05 = false;
                newDeviceParametersRow.DiagnosticCode06 = false;
                newDeviceParametersRow.DiagnosticCode07 = false;
                newDeviceParametersRow.DiagnosticCode08 = false;
                newDeviceParametersRow.DiagnosticCode09 = false;
                newDeviceParametersRow.DiagnosticCode10 = false;
                newDeviceParametersRow.DiagnosticCode11 = false;
                newDeviceParametersRow.DiagnosticCode12 = false;
                newDeviceParametersRow.DiagnosticCode13 = false;
                newDeviceParametersRow.DiagnosticCode14 = false;
                newDeviceParametersRow.DiagnosticCode15 = false;
                newDeviceParametersRow.DiagnosticCode16 = false;
                newDeviceParametersRow.DiagnosticCode17 = false;
                newDeviceParametersRow.DiagnosticCode18 = false;
                newDeviceParametersRow.DiagnosticCode19 = false;
                newDeviceParametersRow.DiagnosticCode20 = false;

                // Both numbers come from counter rows in IDSequences: "DeviceParameters" supplies
                // the ID and "$DeviceParameters" supplies the Sequence, and each is read and then
                // incremented. For example, counters at 12 and 40 give ID 12 and Sequence 40,
                // leaving the counters at 13 and 41. A missing counter row returns null, and the
                // resulting exception is caught below.
                DataSetOPC.IDSequencesRow idSequencesRow = 
                    idSequencesDataTable.FindBySeqName("DeviceParameters");

                newDeviceParametersRow.ID       = idSequencesRow.ID;

                idSequencesRow.ID += 1;
                newDeviceParametersRow.ParentID = 1;

                DataSetOPC.IDSequencesRow idSequencesRow2 = 
                    idSequencesDataTable.FindBySeqName("$DeviceParameters");

                newDeviceParametersRow.Sequence = idSequencesRow2.ID;
                idSequencesRow2.ID += 1;
                // The incremented counters are written to the database before the new row is added
                // to the table and saved.
                m_compMDB.UpdateData_IDSequences();
                                
                newDeviceParametersRow.EndEdit();
                
                deviceParametersDataTable.AddDeviceParametersRow(newDeviceParametersRow);                
                
                // On success, the form switches to edit mode for the new row. The placeholder node
                // takes the name, a regular font, the device-parameters image and the new ID as
                // its Tag. Setting m_IsNew to false keeps FormClosed from removing the node.
                if(m_compMDB.UpdateData_DeviceParameters())
                {
                    IsModifiedState(false);
                    m_ID = newDeviceParametersRow.ID;
                    m_inTreeNode.Text = txtName.Text;
                    m_inTreeNode.NodeFont = new Font(treeView.Font, FontStyle.Regular);
                    m_inTreeNode.ImageIndex = (int)ImgList_TreeView.DeviceParameters;
                    m_inTreeNode.SelectedImageIndex = (int)ImgList_TreeView.DeviceParameters;
                    m_inTreeNode.Tag = m_ID;
                    m_IsNew         = false;
                    // 更新元件狀態
                    RefreshConfiguration();
                }
                else
                {
                    // The unsaved row is taken back out of the DataTable, so the in-memory table
                    // does not keep a row that was never written.
                    deviceParametersDataTable.RemoveDeviceParametersRow(newDeviceParametersRow);
                    string errMessage = "Failed to add new device parameter.";
                    string errCaption   = "Error";

                    MessageBox.Show(errMessage, errCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
                    return false;
                }
                return true;
            }
            catch(Exception ex)
            {
                string  errMessage  = ex.Message;
                string  errCaption  = "Exception";

                MessageBox.Show(errMessage, errCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
                return false;
            }            
        }
        
        /// <summary>
        /// Disposes the designer component container on an explicit Dispose; base.Dispose then
        /// releases the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. It sets the upper limits of 2040 for the coil and input counts and
        /// 127 for the register counts, and limits the name to 50 characters. It wires every
        /// field's change and KeyPress events to the shared handlers, and hooks Load and FormClosed
        /// to this form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label labName;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeviceParameters));
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.labelNode1 = new System.Windows.Forms.Label();
            this.labelNode2 = new System.Windows.Forms.Label();
            this.gbxRead = new System.Windows.Forms.GroupBox();
            this.labReadInputRegisters = new System.Windows.Forms.Label();
            this.numUD_ReadInputRegisters = new System.Windows.Forms.NumericUpDown();
            this.labReadHoldingRegisters = new System.Windows.Forms.Label();
            this.numUD_ReadHoldingRegisters = new System.Windows.Forms.NumericUpDown();
            this.labReadInput = new System.Windows.Forms.Label();
            this.numUD_ReadInput = new System.Windows.Forms.NumericUpDown();
            this.labReadCoil = new System.Windows.Forms.Label();
            this.numUD_ReadCoil = new System.Windows.Forms.NumericUpDown();
            this.gbxWrite = new System.Windows.Forms.GroupBox();
            this.numUD_WriteHoldingRegisters = new System.Windows.Forms.NumericUpDown();
            this.numUD_WriteCoil = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chbxWordSwap = new System.Windows.Forms.CheckBox();
            this.chbxSwapBits = new System.Windows.Forms.CheckBox();
            labName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbxRead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_ReadInputRegisters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_ReadHoldingRegisters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_ReadInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_ReadCoil)).BeginInit();
            this.gbxWrite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_WriteHoldingRegisters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_WriteCoil)).BeginInit();
            this.SuspendLayout();
            // 
            // labName
            // 
            labName.AutoSize = true;
            labName.Location = new System.Drawing.Point(56, 21);
            labName.Name = "labName";
            labName.Size = new System.Drawing.Size(35, 12);
            labName.TabIndex = 51;
            labName.Text = "Name:";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 54;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 55;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 42);
            this.pictureBox1.TabIndex = 53;
            this.pictureBox1.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 52;
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labelNode1
            // 
            this.labelNode1.AutoSize = true;
            this.labelNode1.Location = new System.Drawing.Point(13, 69);
            this.labelNode1.Name = "labelNode1";
            this.labelNode1.Size = new System.Drawing.Size(423, 12);
            this.labelNode1.TabIndex = 56;
            this.labelNode1.Text = "The numbers below are maximum amounts of data that can be transferred in one mess" +
    "age.";
            // 
            // labelNode2
            // 
            this.labelNode2.AutoSize = true;
            this.labelNode2.Location = new System.Drawing.Point(14, 87);
            this.labelNode2.Name = "labelNode2";
            this.labelNode2.Size = new System.Drawing.Size(320, 12);
            this.labelNode2.TabIndex = 56;
            this.labelNode2.Text = "Specifying 0 (zero) instructs the server to use single read/write only.";
            // 
            // gbxRead
            // 
            this.gbxRead.Controls.Add(this.labReadInputRegisters);
            this.gbxRead.Controls.Add(this.numUD_ReadInputRegisters);
            this.gbxRead.Controls.Add(this.labReadHoldingRegisters);
            this.gbxRead.Controls.Add(this.numUD_ReadHoldingRegisters);
            this.gbxRead.Controls.Add(this.labReadInput);
            this.gbxRead.Controls.Add(this.numUD_ReadInput);
            this.gbxRead.Controls.Add(this.labReadCoil);
            this.gbxRead.Controls.Add(this.numUD_ReadCoil);
            this.gbxRead.Location = new System.Drawing.Point(15, 118);
            this.gbxRead.Name = "gbxRead";
            this.gbxRead.Size = new System.Drawing.Size(202, 167);
            this.gbxRead.TabIndex = 57;
            this.gbxRead.TabStop = false;
            this.gbxRead.Text = "Read";
            // 
            // labReadInputRegisters
            // 
            this.labReadInputRegisters.AutoSize = true;
            this.labReadInputRegisters.Location = new System.Drawing.Point(6, 131);
            this.labReadInputRegisters.Name = "labReadInputRegisters";
            this.labReadInputRegisters.Size = new System.Drawing.Size(97, 12);
            this.labReadInputRegisters.TabIndex = 49;
            this.labReadInputRegisters.Text = "(3x) Input registers:";
            // 
            // numUD_ReadInputRegisters
            // 
            this.numUD_ReadInputRegisters.Location = new System.Drawing.Point(124, 129);
            this.numUD_ReadInputRegisters.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numUD_ReadInputRegisters.Name = "numUD_ReadInputRegisters";
            this.numUD_ReadInputRegisters.Size = new System.Drawing.Size(72, 22);
            this.numUD_ReadInputRegisters.TabIndex = 50;
            this.numUD_ReadInputRegisters.ValueChanged += new System.EventHandler(this.numUD_ValueChanged);
            this.numUD_ReadInputRegisters.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUD_KeyPress);
            // 
            // labReadHoldingRegisters
            // 
            this.labReadHoldingRegisters.AutoSize = true;
            this.labReadHoldingRegisters.Location = new System.Drawing.Point(6, 96);
            this.labReadHoldingRegisters.Name = "labReadHoldingRegisters";
            this.labReadHoldingRegisters.Size = new System.Drawing.Size(110, 12);
            this.labReadHoldingRegisters.TabIndex = 49;
            this.labReadHoldingRegisters.Text = "(4x) Holding registers:";
            // 
            // numUD_ReadHoldingRegisters
            // 
            this.numUD_ReadHoldingRegisters.Location = new System.Drawing.Point(124, 94);
            this.numUD_ReadHoldingRegisters.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numUD_ReadHoldingRegisters.Name = "numUD_ReadHoldingRegisters";
            this.numUD_ReadHoldingRegisters.Size = new System.Drawing.Size(72, 22);
            this.numUD_ReadHoldingRegisters.TabIndex = 50;
            this.numUD_ReadHoldingRegisters.ValueChanged += new System.EventHandler(this.numUD_ValueChanged);
            this.numUD_ReadHoldingRegisters.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUD_KeyPress);
            // 
            // labReadInput
            // 
            this.labReadInput.AutoSize = true;
            this.labReadInput.Location = new System.Drawing.Point(6, 63);
            this.labReadInput.Name = "labReadInput";
            this.labReadInput.Size = new System.Drawing.Size(60, 12);
            this.labReadInput.TabIndex = 49;
            this.labReadInput.Text = "(1x) Inputs:";
            // 
            // numUD_ReadInput
            // 
            this.numUD_ReadInput.Location = new System.Drawing.Point(124, 61);
            this.numUD_ReadInput.Maximum = new decimal(new int[] {
            2040,
            0,
            0,
            0});
            this.numUD_ReadInput.Name = "numUD_ReadInput";
            this.numUD_ReadInput.Size = new System.Drawing.Size(72, 22);
            this.numUD_ReadInput.TabIndex = 50;
            this.numUD_ReadInput.ValueChanged += new System.EventHandler(this.numUD_ValueChanged);
            this.numUD_ReadInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUD_KeyPress);
            // 
            // labReadCoil
            // 
            this.labReadCoil.AutoSize = true;
            this.labReadCoil.Location = new System.Drawing.Point(6, 29);
            this.labReadCoil.Name = "labReadCoil";
            this.labReadCoil.Size = new System.Drawing.Size(55, 12);
            this.labReadCoil.TabIndex = 49;
            this.labReadCoil.Text = "(0x) Coils:";
            // 
            // numUD_ReadCoil
            // 
            this.numUD_ReadCoil.Location = new System.Drawing.Point(124, 27);
            this.numUD_ReadCoil.Maximum = new decimal(new int[] {
            2040,
            0,
            0,
            0});
            this.numUD_ReadCoil.Name = "numUD_ReadCoil";
            this.numUD_ReadCoil.Size = new System.Drawing.Size(72, 22);
            this.numUD_ReadCoil.TabIndex = 50;
            this.numUD_ReadCoil.ValueChanged += new System.EventHandler(this.numUD_ValueChanged);
            this.numUD_ReadCoil.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUD_KeyPress);
            // 
            // gbxWrite
            // 
            this.gbxWrite.Controls.Add(this.numUD_WriteHoldingRegisters);
            this.gbxWrite.Controls.Add(this.numUD_WriteCoil);
            this.gbxWrite.Controls.Add(this.label2);
            this.gbxWrite.Controls.Add(this.label1);
            this.gbxWrite.Location = new System.Drawing.Point(234, 118);
            this.gbxWrite.Name = "gbxWrite";
            this.gbxWrite.Size = new System.Drawing.Size(202, 167);
            this.gbxWrite.TabIndex = 57;
            this.gbxWrite.TabStop = false;
            this.gbxWrite.Text = "Write";
            // 
            // numUD_WriteHoldingRegisters
            // 
            this.numUD_WriteHoldingRegisters.Location = new System.Drawing.Point(124, 94);
            this.numUD_WriteHoldingRegisters.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numUD_WriteHoldingRegisters.Name = "numUD_WriteHoldingRegisters";
            this.numUD_WriteHoldingRegisters.Size = new System.Drawing.Size(72, 22);
            this.numUD_WriteHoldingRegisters.TabIndex = 50;
            this.numUD_WriteHoldingRegisters.ValueChanged += new System.EventHandler(this.numUD_ValueChanged);
            this.numUD_WriteHoldingRegisters.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUD_KeyPress);
            // 
            // numUD_WriteCoil
            // 
            this.numUD_WriteCoil.Location = new System.Drawing.Point(124, 27);
            this.numUD_WriteCoil.Maximum = new decimal(new int[] {
            2040,
            0,
            0,
            0});
            this.numUD_WriteCoil.Name = "numUD_WriteCoil";
            this.numUD_WriteCoil.Size = new System.Drawing.Size(72, 22);
            this.numUD_WriteCoil.TabIndex = 50;
            this.numUD_WriteCoil.ValueChanged += new System.EventHandler(this.numUD_ValueChanged);
            this.numUD_WriteCoil.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUD_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 12);
            this.label2.TabIndex = 49;
            this.label2.Text = "(4x) Holding registers:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 12);
            this.label1.TabIndex = 49;
            this.label1.Text = "(0x) Coils:";
            // 
            // chbxWordSwap
            // 
            this.chbxWordSwap.AutoSize = true;
            this.chbxWordSwap.Location = new System.Drawing.Point(15, 291);
            this.chbxWordSwap.Name = "chbxWordSwap";
            this.chbxWordSwap.Size = new System.Drawing.Size(502, 16);
            this.chbxWordSwap.TabIndex = 58;
            this.chbxWordSwap.Text = "Word swap (Swaps the first word with the second when reading/writing DINT, UDINT" +
    " or float values.)";
            this.chbxWordSwap.UseVisualStyleBackColor = true;
            this.chbxWordSwap.CheckStateChanged += new System.EventHandler(this.chbx_CheckStateChanged);
            // 
            // chbxSwapBits
            // 
            this.chbxSwapBits.AutoSize = true;
            this.chbxSwapBits.Location = new System.Drawing.Point(15, 313);
            this.chbxSwapBits.Name = "chbxSwapBits";
            this.chbxSwapBits.Size = new System.Drawing.Size(298, 16);
            this.chbxSwapBits.TabIndex = 58;
            this.chbxSwapBits.Text = "Swap bits (Reverses the order of bits in word-sized values.)";
            this.chbxSwapBits.UseVisualStyleBackColor = true;
            this.chbxSwapBits.CheckStateChanged += new System.EventHandler(this.chbx_CheckStateChanged);
            // 
            // FormDeviceParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(568, 396);
            this.Controls.Add(this.chbxSwapBits);
            this.Controls.Add(this.chbxWordSwap);
            this.Controls.Add(this.gbxWrite);
            this.Controls.Add(this.gbxRead);
            this.Controls.Add(this.labelNode2);
            this.Controls.Add(this.labelNode1);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(labName);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormDeviceParameters";
            this.Text = "FormDeviceParameters";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDeviceParameters_FormClosed);
            this.Load += new System.EventHandler(this.FormDeviceParameters_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbxRead.ResumeLayout(false);
            this.gbxRead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_ReadInputRegisters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_ReadHoldingRegisters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_ReadInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_ReadCoil)).EndInit();
            this.gbxWrite.ResumeLayout(false);
            this.gbxWrite.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_WriteHoldingRegisters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_WriteCoil)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
