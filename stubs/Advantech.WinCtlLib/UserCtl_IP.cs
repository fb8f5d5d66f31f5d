// Stand-in for Advantech's WinCtlLib, which can't be had here: an IP address box.
using System;
using System.Windows.Forms;

namespace Advantech.WinCtlLib
{
    public class UserCtl_IP : UserControl
    {
        public delegate void IP_ChangedHandler();
        public delegate void IP_KeyPressHandler(KeyPressEventArgs e);

        public event IP_ChangedHandler IP_Changed;
        public event IP_KeyPressHandler IP_KeyPress;

        private TextBox txtIP = new TextBox();

        public UserCtl_IP()
        {
            txtIP.Dock = DockStyle.Fill;
            txtIP.TextChanged += delegate { if (IP_Changed != null) IP_Changed(); };
            txtIP.KeyPress += delegate(object sender, KeyPressEventArgs e) { if (IP_KeyPress != null) IP_KeyPress(e); };
            Controls.Add(txtIP);
        }

        public string IP
        {
            get { return txtIP.Text; }
            set { txtIP.Text = value; }
        }
    }
}
