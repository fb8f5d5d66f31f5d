/*
 * Builds the wizard's first page and turns its choices into WizardData settings. Picking a device
 * type refills the page: a single module combo for types without slots, or one combo per slot,
 * with entries taken from the names of that type's cbxIdx_* enum. UpdateParameters, called by the
 * wizard on Next, parses the chosen names into the library's module type enums. IsChassis tells
 * the wizard which page comes next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Advantech.Adam;

namespace AdamOPC.FormWizard
{
    // The wizard's first page: the device type, then its module, or a module per slot of a chassis.
    // The combo boxes' indexes are the cbxIdx_* values.
    public class FormChooseType : Form
    {
        /// <summary>
        /// Shared with the wizard and its other pages; UpdateParameters writes into it.
        /// </summary>
        private WizardData m_WD;
        private ComboBox cbxDeviceType = new ComboBox();
        private ComboBox cbxModule = new ComboBox();
        /// <summary>
        /// Holds the generated slot combos at the same place as cbxModule, which is hidden whenever
        /// slots are shown.
        /// </summary>
        private Panel panelSlots = new Panel();

        public FormChooseType(ref WizardData i_WizardData)
        {
            m_WD = i_WizardData;
            FormBorderStyle = FormBorderStyle.None;

            Label labDeviceType = new Label();
            labDeviceType.Text = "Device type:";
            labDeviceType.Location = new Point(12, 18);
            cbxDeviceType.Name = "cbxDeviceType";
            cbxDeviceType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxDeviceType.Location = new Point(120, 15);
            cbxDeviceType.Items.AddRange(new string[] { "ADAM-4000", "ADAM-5000", "ADAM-5000E", "ADAM-6000", "APAX-5000" });
            cbxDeviceType.SelectedIndexChanged += new EventHandler(cbxDeviceType_SelectedIndexChanged);
            cbxModule.Name = "cbxModule";
            cbxModule.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxModule.Location = new Point(120, 50);
            panelSlots.Location = new Point(12, 50);
            panelSlots.Size = new Size(400, 300);
            panelSlots.AutoScroll = true;
            Controls.AddRange(new Control[] { labDeviceType, cbxDeviceType, cbxModule, panelSlots });
            // Set last, after the handler is attached and the controls are added, so the change
            // handler fills the page for ADAM-4000.
            cbxDeviceType.SelectedIndex = 0;
        }

        private int SlotCount()
        {
            // Slots per device type by combo index: ADAM-5000 has 4, ADAM-5000E 8 and APAX-5000
            // 32. ADAM-4000 and ADAM-6000 have none, which means a single module.
            return new int[] { 0, 4, 8, 0, 32 }[cbxDeviceType.SelectedIndex];
        }

        private Type ModuleIndex()
        {
            // ADAM-5000 and ADAM-5000E share one module enum.
            return new Type[] { typeof(cbxIdx_4000_ADAMOPC), typeof(cbxIdx_5000), typeof(cbxIdx_5000), typeof(cbxIdx_6000), typeof(cbxIdx_ApaxAll) }[cbxDeviceType.SelectedIndex];
        }

        private void cbxDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] modules = Enum.GetNames(ModuleIndex());
            cbxModule.Visible = SlotCount() == 0;
            cbxModule.Items.Clear();
            panelSlots.Controls.Clear();
            if (SlotCount() == 0)
            {
                // Starts at 1, so the enum's first name is left out of the single-module list.
                for (int i = 1; i < modules.Length; i++)
                    cbxModule.Items.Add(modules[i]);
                cbxModule.SelectedIndex = 0;
            }
            // For slots, the first name becomes '<Not Assigned>', so slot index 0 means an empty
            // slot. cbxModule was filled before this step, so it keeps the original names.
            modules[0] = "<Not Assigned>";
            for (int i = 0; i < SlotCount(); i++)
            {
                Label labSlot = new Label();
                labSlot.Text = "Slot " + i + ":";
                labSlot.Location = new Point(0, 3 + i * 28);
                ComboBox cbxSlot = new ComboBox();
                // The name lets SlotIndex find this combo again.
                cbxSlot.Name = "cbxSlot" + i;
                cbxSlot.DropDownStyle = ComboBoxStyle.DropDownList;
                cbxSlot.Location = new Point(108, i * 28);
                cbxSlot.Items.AddRange(modules);
                cbxSlot.SelectedIndex = 0;
                panelSlots.Controls.Add(labSlot);
                panelSlots.Controls.Add(cbxSlot);
            }
        }

        public bool IsChassis()
        {
            return SlotCount() > 0;
        }

        // Sets WizardData's device type and module type(s) from the page.
        public void UpdateParameters()
        {
            switch (cbxDeviceType.SelectedIndex)
            {
                case 0:
                    m_WD.AdamDeviceType = AdamType.Adam4000;
                    // The combo text's first four characters are replaced by 'ADAM' to form the
                    // Adam4000Type member name.
                    m_WD.Adam4000ModuleType = (Adam4000Type)Enum.Parse(typeof(Adam4000Type), "ADAM" + cbxModule.Text.Substring(4));
                    break;
                case 3:
                    m_WD.AdamDeviceType = AdamType.Adam6000;
                    m_WD.Adam6000ModuleType = (Adam6000Type)Enum.Parse(typeof(Adam6000Type), "ADAM" + cbxModule.Text.Substring(4));
                    break;
                case 4:
                    m_WD.AdamDeviceType = AdamType.Apax5000;
                    // Index 0 ('<Not Assigned>') stores NA. Any other index is cast back to
                    // cbxIdx_ApaxAll and parsed by its name.
                    for (int i = 0; i < SlotCount(); i++)
                        m_WD.Apax5000ModuleTypes[i] = SlotIndex(i) > 0
                            ? (Apax5000Type)Enum.Parse(typeof(Apax5000Type), ((cbxIdx_ApaxAll)SlotIndex(i)).ToString())
                            : Apax5000Type.NA;
                    break;
                default:
                    m_WD.AdamDeviceType = AdamType.Adam5000;
                    // ADAM-5000 and ADAM-5000E are told apart by their slot count (4 or 8).
                    m_WD.Adam5000ModuleType = SlotCount() == 4 ? Adam5000Type.Adam5000 : Adam5000Type.Adam5000E;
                    // Every entry is set, so slots beyond the chassis's count become NA. A chosen
                    // module is parsed as 'P_' followed by its cbxIdx_5000 name after the first
                    // four characters.
                    for (int i = 0; i < m_WD.Adam5000ModuleTypes.Length; i++)
                        m_WD.Adam5000ModuleTypes[i] = i < SlotCount() && SlotIndex(i) > 0
                            ? (Adam5000Type)Enum.Parse(typeof(Adam5000Type), "P_" + ((cbxIdx_5000)SlotIndex(i)).ToString().Substring(4))
                            : Adam5000Type.NA;
                    break;
            }
        }

        private int SlotIndex(int i)
        {
            // Slot i must be below SlotCount(), since only those slots have a combo to find.
            return ((ComboBox)panelSlots.Controls["cbxSlot" + i]).SelectedIndex;
        }
    }
}
