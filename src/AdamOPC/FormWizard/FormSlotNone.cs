using System.Windows.Forms;

namespace AdamOPC.FormWizard
{
    // The page Form5kSlots shows for a slot it has no page for.
    public class FormSlotNone : Form
    {
        /// <summary>
        /// Borderless like FormDeviceSetting, so it shows no frame when hosted inside another form.
        /// </summary>
        public FormSlotNone()
        {
            Label labNone = new Label();
            labNone.Text = "There is nothing to configure for the module in this slot.";
            labNone.Dock = DockStyle.Fill;
            Controls.Add(labNone);
            FormBorderStyle = FormBorderStyle.None;
        }
    }
}
