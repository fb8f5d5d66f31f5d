/*
 * Edits the new device's name, Modbus address and timeout settings. It loads them from the shared
 * WizardData and writes them back only after they pass validation. The wizard calls
 * SetupDevNameByChooseType when it shows the page, and UpdateParameters on Next or Finish. A name
 * typed by the user sets m_bIsModifiedDvzName; names the code fills in do not.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdamOPC.FormWizard
{
    // The wizard's page for the device's name, address and timeouts held in WizardData.
    public class FormDeviceSetting : Form
    {
        /// <summary>
        /// Shared with the wizard; read in the constructor and written by UpdateParameters.
        /// </summary>
        private WizardData m_WD;
        /// <summary>
        /// True while the code itself sets the name, so txtName_TextChanged does not count that as
        /// a user edit.
        /// </summary>
        private bool m_bRefreshConfiguration;

        private TextBox txtName = new TextBox();
        private NumericUpDown numUpDownAddress = new NumericUpDown();
        private TextBox txtRead = new TextBox();
        private TextBox txtWrite = new TextBox();
        private TextBox txtTimeoutToSuspend = new TextBox();
        private TextBox txtSuspendPeriod = new TextBox();

        public FormDeviceSetting(ref WizardData i_WizardData)
        {
            m_WD = i_WizardData;
            FormBorderStyle = FormBorderStyle.None;
            AddField("Name:", txtName, "txtName", 0);
            AddField("Address:", numUpDownAddress, "numUpDownAddress", 1);
            AddField("Read timeout (ms):", txtRead, "txtRead", 2);
            AddField("Write timeout (ms):", txtWrite, "txtWrite", 3);
            AddField("Timeouts to suspend:", txtTimeoutToSuspend, "txtTimeoutToSuspend", 4);
            AddField("Suspend period (ms):", txtSuspendPeriod, "txtSuspendPeriod", 5);
            // The control enforces the 1 to 255 address range, so UpdateParameters does not check
            // it. m_WD.m_iAddr must already be in this range when it is loaded below, or the
            // control throws.
            numUpDownAddress.Minimum = 1;
            numUpDownAddress.Maximum = 255;

            m_bRefreshConfiguration = true;
            txtName.Text = m_WD.m_strDvzName;
            numUpDownAddress.Value = m_WD.m_iAddr;
            txtRead.Text = m_WD.m_iTimeout_Read.ToString();
            txtWrite.Text = m_WD.m_iTimeout_Write.ToString();
            txtTimeoutToSuspend.Text = m_WD.m_iTimeout_Suspend.ToString();
            txtSuspendPeriod.Text = m_WD.m_iTimeout_Period.ToString();
            m_bRefreshConfiguration = false;
            // Attached after the fields are filled, so loading does not mark the name as modified.
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
        }

        /// <summary>
        /// Lays out a label and its control on the given row, 32 pixels per row.
        /// </summary>
        private void AddField(string label, Control control, string name, int row)
        {
            Label lab = new Label();
            lab.Text = label;
            lab.Location = new Point(12, 18 + row * 32);
            lab.AutoSize = true;
            control.Name = name;
            control.Location = new Point(140, 15 + row * 32);
            control.Width = 160;
            Controls.Add(lab);
            Controls.Add(control);
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (!m_bRefreshConfiguration)
                m_WD.m_bIsModifiedDvzName = true;
        }

        // Shows the name WizardData derived from the chosen type.
        public void SetupDevNameByChooseType()
        {
            m_bRefreshConfiguration = true;
            txtName.Text = m_WD.m_strDvzName;
            m_bRefreshConfiguration = false;
        }

        // Stores the page into WizardData; false, with a message, for an invalid entry.
        public bool UpdateParameters()
        {
            // Checks run in order and only the first failure is shown. WizardData changes only
            // when every check passes.
            string message = null;
            int read, write, suspend, period;
            // The ranges are: read and write timeouts 1 to 60000, suspend period 0 to 3600000, and
            // timeouts to suspend 0 to 100. For example, a read timeout of 0 passes parsing but
            // fails the first range check.
            if (txtName.Text.Length == 0)
                message = "Value in field 'Name' is require.";
            else if (!IsValidName(txtName.Text))
                message = "Device name contain invalid character(s).";
            else if (!int.TryParse(txtRead.Text, out read) || !int.TryParse(txtWrite.Text, out write)
                || !int.TryParse(txtTimeoutToSuspend.Text, out suspend) || !int.TryParse(txtSuspendPeriod.Text, out period))
                message = "Please enter an integer.";
            else if (read < 1 || read > 60000 || write < 1 || write > 60000)
                message = "Please enter an integer between 1 and 60000.";
            else if (period < 0 || period > 3600000)
                message = "Please enter an integer between 0 and 3600000.";
            else if (suspend < 0 || suspend > 100)
                message = "Please enter an integer between 0 and 100.";
            else
            {
                m_WD.m_strDvzName = txtName.Text;
                m_WD.m_iAddr = (int)numUpDownAddress.Value;
                m_WD.m_iTimeout_Read = read;
                m_WD.m_iTimeout_Write = write;
                m_WD.m_iTimeout_Suspend = suspend;
                m_WD.m_iTimeout_Period = period;
                return true;
            }
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return false;
        }

        // A letter first, then letters, digits and underscores, as FormDevices requires.
        private static bool IsValidName(string name)
        {
            // An empty string passes this loop; UpdateParameters rejects it earlier. For example,
            // 'AI_1' passes, '1AI' and '_x' fail at their first character, and 'a-b' fails at the
            // '-'.
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                bool letter = (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
                if (!letter && (i == 0 || !((c >= '0' && c <= '9') || c == '_')))
                    return false;
            }
            return true;
        }
    }
}
