/*
 * Shows the slots of one ADAM-5000 or APAX-5000 device as a tree and docks a matching settings
 * form into the right-hand panel for whichever node is selected. RefreshConfiguration reads the
 * device and module types from the shared WizardData. It rebuilds the tree with a root for the
 * device and one child per occupied slot, tagged with its slot index. It then writes slot names
 * and 0X/4X start addresses back into WizardData. treeView5kSlot_AfterSelect tells root from slot
 * nodes by image index and switches on the slot's module type to pick a digital, analog, counter
 * or empty-slot form. Each of these is created once, embedded by SetOnActiveArea and reused
 * through its RefreshConfiguration; all of them are closed when this form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Advantech.Adam;

namespace AdamOPC.FormWizard
{
    /// <summary>
    /// Borderless page meant to be hosted inside a wizard window; the left panel holds the slot
    /// tree and the right panel holds the embedded child forms stacked on top of each other.
    /// </summary>
    public class Form5kSlots : System.Windows.Forms.Form
    {
        /// <summary>
        /// Indexes into imageList2, which the tree uses for node icons; the same values are
        /// compared in treeView5kSlot_AfterSelect to tell a device root (0 or 2) from an ADAM slot
        /// (1) or an APAX slot (3).
        /// </summary>
        private enum enumImageIndex
        {
            AdamModuleImage = 0,
            AdamModuleSlotConfigImage = 1,
            AdamModule5000ModuleImage = 2,
            AdamModule5000SlotConfigImage = 3
        }

        /// <summary>
        /// Outer tree handed on unchanged to the analog and counter module forms.
        /// </summary>
        private TreeView treeView;  // Store the node which will create from this form
        /// <summary>
        /// Shared wizard state; the child forms receive this same object, so changes made in them
        /// are seen by RefreshConfiguration and UpdateParameters here.
        /// </summary>
        private WizardData m_WD;
        /// <summary>
        /// Number of slots scanned when building the tree: 4, 8 or 32, fixed by
        /// RefreshConfiguration from the device and module types.
        /// </summary>
        private int m_iSlotNum;
        UtInfo utInfo;

        /// <summary>
        /// Child pages, each null until its kind of node is first selected, then kept and reused;
        /// Form5kSlots_FormClosed closes them and sets them back to null.
        /// </summary>
        FormDeviceSetting formDeviceSetting;
        Form5XXXDIO_Mod form5XXXDIO_Mod;
        Form5XXXAIO_Mod form5XXXAIO_Mod;
        Form5XXXCNT_Mod form5XXXCNT_Mod;
        FormSlotNone formSlotNone;
        private SplitContainer split5kSlot;
        private TreeView treeView5kSlot;
        private GroupBox gbxTreeView;
        private ImageList imageList1;
        private ImageList imageList2;
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Constructor
        /// </summary>
        public Form5kSlots(ref WizardData i_WizardData, ref TreeView i_treeView)
        {
            // InitializeComponent must run first because it creates treeView5kSlot and
            // split5kSlot, which every other method uses.
            InitializeComponent();
            m_WD = i_WizardData;
            treeView = i_treeView;
            // Placeholder only; RefreshConfiguration overwrites it before the tree is built.
            m_iSlotNum = 4;
            utInfo = new UtInfo();
        }

        private void Form5kSlots_Load(object sender, EventArgs e)
        {
            // The tree is first built at load time, so WizardData must already hold the device and
            // module types when the form is shown.
            RefreshConfiguration();
        }


        /// <summary>
        /// The embedded forms are children of split5kSlot.Panel2, not owned top-level windows, so
        /// each is closed explicitly here.
        /// </summary>
        private void Form5kSlots_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (formDeviceSetting != null)
            {
                formDeviceSetting.Close();
                formDeviceSetting = null;
            }

            if (form5XXXDIO_Mod != null)
            {
                form5XXXDIO_Mod.Close();
                form5XXXDIO_Mod = null;
            }

            if (form5XXXAIO_Mod != null)
            {
                form5XXXAIO_Mod.Close();
                form5XXXAIO_Mod = null;
            }

            if (form5XXXCNT_Mod != null)
            {
                form5XXXCNT_Mod.Close();
                form5XXXCNT_Mod = null;
            }

            if (formSlotNone != null)
            {
                formSlotNone.Close();
                formSlotNone = null;
            }
        }

        #endregion Windows Form Designer generated code

        public void RefreshConfiguration()
        {
            TreeNode node;

            // APAX devices take 32 slots; otherwise the ADAM variant decides, with 4 slots for
            // Adam5000 and 8 for any other Adam5000Type.
            if (m_WD.AdamDeviceType == AdamType.Apax5000)
            {
                m_iSlotNum = 32;//5K module only can plug in 32 modules.
            }
            else if (m_WD.Adam5000ModuleType == Adam5000Type.Adam5000)
            {
                m_iSlotNum = 4;//Adam-5000
            }
            else
            {
                m_iSlotNum = 8;//Adam-5000E
            }

            // BeginUpdate/EndUpdate stop the tree from repainting for every node added between
            // them.
            treeView5kSlot.BeginUpdate();
            //Prepare the TreeView to be populated with new nodes.
            treeView5kSlot.Nodes.Clear();
            //Remove all nodes from the tree.
            if (m_WD.AdamDeviceType == AdamType.Apax5000)
            {
                //StartSet the ROOT Node for Apax-5K
                node = new TreeNode(m_WD.m_strDvzName, (int)enumImageIndex.AdamModule5000ModuleImage, (int)enumImageIndex.AdamModule5000ModuleImage);
            }
            else
            {
                //StartSet the ROOT Node for Adam-5000
                node = new TreeNode(m_WD.m_strDvzName, (int)enumImageIndex.AdamModuleImage, (int)enumImageIndex.AdamModuleImage);
            }
            //Add the root node to the tree.
            treeView5kSlot.Nodes.Add(node);
            //Start information for slot state
            //Judge Adam-5K or Adam-5000
            for (int i = 0; i < m_iSlotNum; i++)
            {
                // The device type is checked again on each slot because the ADAM and APAX module
                // lists are separate arrays with different enums.
                if (m_WD.AdamDeviceType == AdamType.Apax5000)
                {
                    // Empty (NA) slots get no node, so child positions in the tree can differ from
                    // slot numbers; Tag keeps the real index for AfterSelect.
                    if (m_WD.Apax5000ModuleTypes[i] != Apax5000Type.NA)
                    {
                        // Label is the slot number plus the enum name, e.g. slot 3 holding
                        // Apax5017 gives "S3_Apax5017".
                        node = new TreeNode("S" + i.ToString() + "_" + m_WD.Apax5000ModuleTypes[i].ToString(), (int)enumImageIndex.AdamModule5000SlotConfigImage, (int)enumImageIndex.AdamModule5000SlotConfigImage);
                        node.Tag = i;
                        treeView5kSlot.Nodes[0].Nodes.Add(node);//Add Slot Configuration
                    }
                }
                else
                {
                    if (m_WD.Adam5000ModuleTypes[i] != Adam5000Type.NA)
                    {
                        node = new TreeNode("S" + i.ToString() + "_" + m_WD.Adam5000ModuleTypes[i].ToString(), (int)enumImageIndex.AdamModuleSlotConfigImage, (int)enumImageIndex.AdamModuleSlotConfigImage);
                        node.Tag = i;
                        treeView5kSlot.Nodes[0].Nodes.Add(node);//Add Slot Configuration
                    }
                }
            }
            //Rest the TreeView to its new state.
            treeView5kSlot.EndUpdate();
            // Setting SelectedNode raises AfterSelect, so selecting the new root here opens or
            // refreshes the device settings form on every rebuild.
            treeView5kSlot.ExpandAll();
            treeView5kSlot.SelectedNode = treeView5kSlot.Nodes[0];

            // Unlike the tree, these loops cover every slot (32 for APAX, 8 for ADAM), including
            // NA slots and slots beyond the 4-slot limit.
            if (m_WD.AdamDeviceType == AdamType.Apax5000)
            {
                //Record the modules slot into m_WD
                for (int i = 0; i < 32; i++)
                {
                    m_WD.m_Slot_Names[i] = string.Concat("S", i.ToString(), "_", m_WD.Apax5000ModuleTypes[i].ToString());
                    // APAX slots are spaced 64 apart in 0X and 32 in 4X, e.g. slot 2 gets 1 + 2*64
                    // = 129 and 1 + 2*32 = 65.
                    m_WD.m_Slot_Addrs0X[i] = 1 + i * 64;
                    m_WD.m_Slot_Addrs4X[i] = 1 + i * 32;
                }
            }
            else
            {
                //Record the modules slot into m_WD
                for (int i = 0; i < 8; i++)
                {
                    m_WD.m_Slot_Names[i] = string.Concat("S", i.ToString(), "_", m_WD.Adam5000ModuleTypes[i].ToString());
                    // ADAM slots are spaced 16 apart in 0X and 8 in 4X, e.g. slot 2 gets 1 + 2*16
                    // = 33 and 1 + 2*8 = 17.
                    m_WD.m_Slot_Addrs0X[i] = 1 + i * 16;
                    m_WD.m_Slot_Addrs4X[i] = 1 + i * 8;
                }
            }

            // Keeps the device settings page on top of any module page left in the shared panel.
            if (formDeviceSetting != null)
            {
                formDeviceSetting.BringToFront();
            }
        }

        /// <summary>
        /// All child pages sit in the same panel, so BringToFront on the chosen page is what makes
        /// it visible; the others stay loaded underneath.
        /// </summary>
        private void treeView5kSlot_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Form frm;

            // Both root image indexes lead to the same device settings page, whether the device is
            // ADAM or APAX.
            if ((e.Node.ImageIndex == (int)enumImageIndex.AdamModuleImage) || (e.Node.ImageIndex == (int)enumImageIndex.AdamModule5000ModuleImage))
            {	//S.Show the IDevice Form

                // Created only once; later selections of the root just refresh its device name and
                // raise it.
                if (formDeviceSetting == null)
                {
                    formDeviceSetting = new FormDeviceSetting(ref m_WD);
                    frm = formDeviceSetting;
                    SetOnActiveArea(ref frm);
                }
                formDeviceSetting.SetupDevNameByChooseType();
                formDeviceSetting.BringToFront();
            }
            else if (e.Node.ImageIndex == (int)enumImageIndex.AdamModuleSlotConfigImage)//Adam-5000
            {
                // Tag was set to the slot index when the node was built, so it indexes the same
                // module array that produced the label.
                switch (m_WD.Adam5000ModuleTypes[(int)e.Node.Tag])
                {
                    case Adam5000Type.P_5050:
                    case Adam5000Type.P_5051:
                    case Adam5000Type.P_5052:
                    case Adam5000Type.P_5055:
                    case Adam5000Type.P_5056:
                    case Adam5000Type.P_5060:
                    case Adam5000Type.P_5068:
                    case Adam5000Type.P_5069:

                        // The first digital module selected creates the page for that slot; later
                        // ones reuse it and reload it with RefreshConfiguration for the new slot.
                        if (form5XXXDIO_Mod == null)
                        {
                            form5XXXDIO_Mod = new Form5XXXDIO_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot);
                            frm = form5XXXDIO_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                        {
                            form5XXXDIO_Mod.RefreshConfiguration((int)e.Node.Tag);
                        }

                        form5XXXDIO_Mod.BringToFront();
                        break;
                    case Adam5000Type.P_5013:
                    case Adam5000Type.P_5017:
                    case Adam5000Type.P_5017H:
                    case Adam5000Type.P_5017P:
                    case Adam5000Type.P_5017UH:
                    case Adam5000Type.P_5018:
                    case Adam5000Type.P_5018P:
                    case Adam5000Type.P_5024:
                        if (form5XXXAIO_Mod == null)
                        {
                            form5XXXAIO_Mod = new Form5XXXAIO_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot, ref treeView);
                            frm = form5XXXAIO_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                        {
                            form5XXXAIO_Mod.RefreshConfiguration((int)e.Node.Tag);
                        }

                        form5XXXAIO_Mod.BringToFront();

                        break;
                    case Adam5000Type.P_5080:
                    case Adam5000Type.P_5081:
                        if (form5XXXCNT_Mod == null)
                        {
                            form5XXXCNT_Mod = new Form5XXXCNT_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot, ref treeView);
                            frm = form5XXXCNT_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                        {
                            form5XXXCNT_Mod.RefreshConfiguration((int)e.Node.Tag);
                        }

                        form5XXXCNT_Mod.BringToFront();

                        break;
                    // Any module type not listed above, including those without a dedicated page,
                    // shows the empty-slot page.
                    default:
                        if (formSlotNone == null)
                        {
                            formSlotNone = new FormSlotNone();
                            frm = formSlotNone;
                            SetOnActiveArea(ref frm);
                        }

                        formSlotNone.BringToFront();
                        break;
                }
            }
            else//Apax-5K
            {
                // Any node that is neither a root nor an ADAM slot is taken as an APAX slot, so
                // its Tag indexes Apax5000ModuleTypes.
                switch (m_WD.Apax5000ModuleTypes[(int)e.Node.Tag])
                {
                    case Apax5000Type.Apax5040:
                    case Apax5000Type.Apax5045:
                    case Apax5000Type.Apax5046:
                    case Apax5000Type.Apax5060:

                        if (form5XXXDIO_Mod == null)
                        {
                            form5XXXDIO_Mod = new Form5XXXDIO_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot);
                            frm = form5XXXDIO_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                        {
                            form5XXXDIO_Mod.RefreshConfiguration((int)e.Node.Tag);
                        }

                        form5XXXDIO_Mod.BringToFront();
                        break;

                    case Apax5000Type.Apax5013:
                    case Apax5000Type.Apax5017:
                    case Apax5000Type.Apax5017H:
                    case Apax5000Type.Apax5018:
                    case Apax5000Type.Apax5028:
                        if (form5XXXAIO_Mod == null)
                        {
                            form5XXXAIO_Mod = new Form5XXXAIO_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot, ref treeView);
                            frm = form5XXXAIO_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                        {
                            form5XXXAIO_Mod.RefreshConfiguration((int)e.Node.Tag);
                        }

                        form5XXXAIO_Mod.BringToFront();

                        break;

                    case Apax5000Type.Apax5080:
                        if (form5XXXCNT_Mod == null)
                        {
                            form5XXXCNT_Mod = new Form5XXXCNT_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot, ref treeView);
                            frm = form5XXXCNT_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                        {
                            form5XXXCNT_Mod.RefreshConfiguration((int)e.Node.Tag);
                        }

                        form5XXXCNT_Mod.BringToFront();
                        break;
                    // Same fallback as the ADAM branch: unlisted APAX module types show the
                    // empty-slot page.
                    default:
                        if (formSlotNone == null)
                        {
                            formSlotNone = new FormSlotNone();
                            frm = formSlotNone;
                            SetOnActiveArea(ref frm);
                        }

                        formSlotNone.BringToFront();
                        break;
                }
            }
        }

        /// <summary>
        /// Turns a form into a child control filling the right-hand panel; TopLevel must be false
        /// before Parent is set, because WinForms refuses to put a top-level form inside a control.
        /// </summary>
        private void SetOnActiveArea(ref Form frm)
        {
            frm.TopLevel = false;
            frm.Parent = split5kSlot.Panel2;
            frm.Dock = DockStyle.Fill;
            frm.Show();
        }
        /// <summary>
        /// Check that all names are unique
        /// </summary>
        /// <returns>True - allunique, false - not allunique</returns>
        public bool UpdateParameters()
        {
            // Check that all name is all unique.
            if (!formDeviceSetting.UpdateParameters())
            {
                // Shows the device page so the user sees the problem that caused validation to
                // fail.
                formDeviceSetting.BringToFront();
                return false;
            }
            return true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the two image lists; the child forms are not in it and are closed
            // in Form5kSlots_FormClosed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Form5kSlots));
            this.split5kSlot = new System.Windows.Forms.SplitContainer();
            this.gbxTreeView = new System.Windows.Forms.GroupBox();
            this.treeView5kSlot = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.split5kSlot.Panel1.SuspendLayout();
            this.split5kSlot.SuspendLayout();
            this.gbxTreeView.SuspendLayout();
            this.SuspendLayout();
            // 
            // split5kSlot
            // 
            this.split5kSlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split5kSlot.IsSplitterFixed = true;
            this.split5kSlot.Location = new System.Drawing.Point(0, 0);
            this.split5kSlot.Name = "split5kSlot";
            // 
            // split5kSlot.Panel1
            // 
            this.split5kSlot.Panel1.Controls.Add(this.gbxTreeView);
            this.split5kSlot.Size = new System.Drawing.Size(660, 360);
            this.split5kSlot.SplitterDistance = 180;
            this.split5kSlot.TabIndex = 0;
            // 
            // gbxTreeView
            // 
            this.gbxTreeView.Controls.Add(this.treeView5kSlot);
            this.gbxTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxTreeView.Location = new System.Drawing.Point(0, 0);
            this.gbxTreeView.Name = "gbxTreeView";
            this.gbxTreeView.Size = new System.Drawing.Size(180, 360);
            this.gbxTreeView.TabIndex = 1;
            this.gbxTreeView.TabStop = false;
            this.gbxTreeView.Text = "Slot Configuration";
            // 
            // treeView5kSlot
            // 
            this.treeView5kSlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView5kSlot.HideSelection = false;
            this.treeView5kSlot.ImageIndex = 0;
            this.treeView5kSlot.ImageList = this.imageList2;
            this.treeView5kSlot.Location = new System.Drawing.Point(3, 18);
            this.treeView5kSlot.Name = "treeView5kSlot";
            this.treeView5kSlot.SelectedImageIndex = 0;
            this.treeView5kSlot.Size = new System.Drawing.Size(174, 339);
            this.treeView5kSlot.TabIndex = 0;
            this.treeView5kSlot.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView5kSlot_AfterSelect);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "2-0010-16.ico");
            this.imageList1.Images.SetKeyName(1, "2-0011-16.ico");
            // 
            // Form5kSlots
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 360);
            this.Controls.Add(this.split5kSlot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form5kSlots";
            this.ShowIcon = false;
            this.Text = "Form5kSlots";
            this.Load += new System.EventHandler(this.Form5kSlots_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form5kSlots_FormClosed);
            this.split5kSlot.Panel1.ResumeLayout(false);
            this.split5kSlot.ResumeLayout(false);
            this.gbxTreeView.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
