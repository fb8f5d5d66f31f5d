using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC.Tests
{
    // Drives the program's windows as a user does: finds controls by name, clicks, and answers the
    // message boxes (keeping their texts) and the dialogs a test is waiting for.
    static class UI
    {
        public static List<string> Messages = new List<string>();
        /// <summary>
        /// The reply given to Yes/No message boxes; every other box gets OK. Each Open resets it to
        /// No.
        /// </summary>
        public static DialogResult Answer = DialogResult.No;
        static Dictionary<string, Action<Form>> s_Dialogs = new Dictionary<string, Action<Form>>();
        /// <summary>
        /// Forms already answered, so a box still closing is not read or answered twice.
        /// </summary>
        static HashSet<Form> s_Handled = new HashSet<Form>();
        static Dictionary<Form, DateTime> s_Shown = new Dictionary<Form, DateTime>();
        static Timer s_Timer;

        public static FormMain Open(string file)
        {
            Messages.Clear();
            s_Dialogs.Clear();
            Answer = DialogResult.No;
            // One timer serves every test and is never stopped. A Windows Forms timer ticks only
            // while a message loop runs, including the loop of a modal dialog or message box,
            // which is how those get answered.
            if (s_Timer == null)
            {
                s_Timer = new Timer();
                s_Timer.Interval = 20;
                s_Timer.Tick += Tick;
                s_Timer.Start();
            }
            FormMain main = new FormMain(new CompMDB(file));
            main.Show();
            // Lets the window load before the test works with it.
            Application.DoEvents();
            return main;
        }

        // Runs the action on the dialog of this type when it shows.
        public static void OnDialog<T>(Action<T> action) where T : Form
        {
            // Keyed by type name, so a second handler for the same type replaces the first; each
            // Open clears them all.
            s_Dialogs[typeof(T).Name] = f => action((T)f);
        }

        static void Tick(object sender, EventArgs e)
        {
            // A copy, because answering or closing forms changes OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || s_Handled.Contains(f))
                    continue;
                // Message boxes are known by their form's type name, and their text and buttons
                // are read from non-public fields.
                if (f.GetType().Name == "MessageBoxForm")
                {
                    if (!s_Shown.ContainsKey(f))
                        s_Shown[f] = DateTime.Now;
                    if (DateTime.Now - s_Shown[f] < TimeSpan.FromMilliseconds(100))   // a user reads it a while, the program going on behind it
                        continue;
                    s_Handled.Add(f);
                    Messages.Add((string)Field(f, "msgbox_text"));
                    f.DialogResult = (MessageBoxButtons)Field(f, "msgbox_buttons") == MessageBoxButtons.YesNo ? Answer : DialogResult.OK;
                }
                else if (s_Dialogs.ContainsKey(f.GetType().Name))
                {
                    s_Handled.Add(f);
                    Action<Form> action = s_Dialogs[f.GetType().Name];
                    f.BeginInvoke(new Action(() => { try { action(f); } finally { if (f.Visible) f.Close(); } }));   // out of the tick, so the timer answers its message boxes; a dialog left open by a fault closes
                }
            }
        }

        static object Field(object o, string name)
        {
            // An absent field gives null here, and GetValue then throws.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            // The name must match exactly one control that is not disposed, at any depth; none or
            // several throw.
            return (T)root.Controls.Find(name, true).Single(c => !c.IsDisposed);
        }

        // The first control of this type below the root: a page of a wizard.
        public static T Child<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                // Depth first, in Controls order; null when no control of the type exists.
                T found = c is T && !c.IsDisposed ? (T)c : Child<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        // Whether the control lies whole inside the window's client area, where the user can reach it.
        public static bool Shows(Form window, Control c)
        {
            // The control's client rectangle goes to screen coordinates, then into the window's; a
            // control clipped at all gives false.
            return window.ClientRectangle.Contains(window.RectangleToClient(c.RectangleToScreen(c.ClientRectangle)));
        }

        public static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
            Application.DoEvents();
        }

        public static void Set(Control root, string name, string text)
        {
            // Only the text changes; nothing is applied until a button is clicked.
            Find<Control>(root, name).Text = text;
        }

        public static void Menu(Form main, string text)
        {
            // Every item with this text in any top menu is clicked; no match does nothing.
            foreach (ToolStripMenuItem menu in main.MainMenuStrip.Items)
                foreach (ToolStripItem item in menu.DropDownItems)
                    if (item.Text == text)
                        item.PerformClick();
            Application.DoEvents();
        }

        public static TreeView Tree(Form main)
        {
            return Find<TreeView>(main, "treeView");
        }

        public static TreeNode Select(Form main, params string[] path)
        {
            TreeNodeCollection nodes = Tree(main).Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                // At each level exactly one child must carry the text, or this throws.
                node = nodes.Cast<TreeNode>().Single(n => n.Text == text);
                nodes = node.Nodes;
            }
            Tree(main).SelectedNode = node;
            // Lets whatever the selection set in motion finish before the caller goes on.
            Application.DoEvents();
            return node;
        }
    }
}
