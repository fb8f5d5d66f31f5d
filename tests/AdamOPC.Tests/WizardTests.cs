/*
 * Runs the device wizard from the main window's Device Wizard command with port COM1 selected.
 * Each page is scripted through a handler given to UI.OnDialog before the command, because the
 * timer finds the dialog by its type name only once it shows. Each handler clicks through pages,
 * may record what it saw in a captured flag, and then finishes or cancels. The test then reads the
 * file through a new CompMDB and walks the tree to check the device, its folders and its items, or
 * to show that nothing was written.
 */
using System.Linq;
using System.Windows.Forms;
using AdamOPC.FormWizard;
using Advantech.CompOPC;
using Xunit;

namespace AdamOPC.Tests
{
    // The device wizard, run from the main window's command on a selected port.
    public class WizardTests
    {
        // Name:ModbusType x StartingAddress of each item.
        static string Items(System.Collections.Generic.IEnumerable<System.Data.DataRow> items)
        {
            // Columns are read by name, so rows of both DataItemsRoot and DataItems fit. A row
            // named DI_0 with ModbusType 0 and StartingAddress 1 gives DI_0:0x1, where the x is
            // only a separator and 0x is not hex.
            return string.Join(" ", items.Select(i => i["Name"] + ":" + i["ModbusType"] + "x" + i["StartingAddress"]));
        }

        [Fact]
        public void AnAdam4050EndsAsADeviceWithItsDigitalItemsAtTheListedAddresses()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1");
                UI.OnDialog<FormDeviceWizard>(w =>
                {
                    UI.Find<ComboBox>(w, "cbxModule").SelectedItem = "Adam4050";
                    UI.Click(w, "btnNext");
                    // The second page takes the device address, and 7 is checked later as the
                    // device's Address.
                    UI.Set(w, "numUpDownAddress", "7");
                    UI.Click(w, "btnNext");
                    UI.Click(w, "btnFinish");
                });
                UI.Menu(main, "Device Wizard...");

                DataSetOPC ds = new CompMDB(file).dataSet;
                DataSetOPC.DevicesRow device = ds.Devices.Cast<DataSetOPC.DevicesRow>().Single(d => d.Name == "ADAM_4050");
                // Checks the parent, the typed address, and two timing values the test never set,
                // so they come from the wizard's defaults.
                Assert.Equal(new[] { 1, 7, 1000, 60000 }, new[] { device.ParentID, device.Address, device.ReadTimeout, device.SuspendPeriod });
                // Expects seven DI items at 1 to 7 and eight DO items at 17 to 24, all ModbusType
                // 0. That makes fifteen, which matches the fifteen child nodes checked on the
                // tree.
                Assert.Equal("DI_0:0x1 DI_1:0x2 DI_2:0x3 DI_3:0x4 DI_4:0x5 DI_5:0x6 DI_6:0x7 DO_0:0x17 DO_1:0x18 DO_2:0x19 DO_3:0x20 DO_4:0x21 DO_5:0x22 DO_6:0x23 DO_7:0x24",
                    Items(ds.DataItemsRoot.Cast<DataSetOPC.DataItemsRootRow>().Where(i => i.ParentID == device.ID)));
                TreeNode node = UI.Select(main, "Address Space", "COM1", "ADAM_4050");
                Assert.Equal(15, node.Nodes.Count);
                Assert.Empty(UI.Messages);
            }
        }

        [Fact]
        public void AModuleChosenAfterBackingOutOfTheDigitalPageGetsOnlyItsOwnItems()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1");
                UI.OnDialog<FormDeviceWizard>(w =>
                {
                    UI.Find<ComboBox>(w, "cbxModule").SelectedItem = "Adam4050";
                    UI.Click(w, "btnNext");
                    UI.Click(w, "btnNext");
                    // Backing out past the digital page and picking another module must drop what
                    // the first module had set up.
                    UI.Click(w, "btnBack");
                    UI.Click(w, "btnBack");
                    UI.Find<ComboBox>(w, "cbxModule").SelectedItem = "Adam4017";
                    UI.Click(w, "btnNext");
                    UI.Click(w, "btnFinish");
                });
                UI.Menu(main, "Device Wizard...");

                DataSetOPC ds = new CompMDB(file).dataSet;
                DataSetOPC.DevicesRow device = ds.Devices.Cast<DataSetOPC.DevicesRow>().Single(d => d.Name == "ADAM_4017");
                // Range gives AI_0:4x1 through AI_7:4x8, so any digital item left from the
                // Adam4050 pass would break the match.
                Assert.Equal(string.Join(" ", Enumerable.Range(0, 8).Select(j => "AI_" + j + ":4x" + (1 + j))),
                    Items(ds.DataItemsRoot.Cast<DataSetOPC.DataItemsRootRow>().Where(i => i.ParentID == device.ID)));
                Assert.Empty(UI.Messages);
            }
        }

        [Fact]
        public void AnAdam5000EndsAsADeviceWithAFolderPerSlotHoldingItsItems()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1");
                // The flag is set inside the handler and asserted after the wizard is gone,
                // because the layout can only be measured while the page is open.
                bool bLaidOutWhole = false;
                UI.OnDialog<FormDeviceWizard>(w =>
                {
                    UI.Find<ComboBox>(w, "cbxDeviceType").SelectedItem = "ADAM-5000";
                    UI.Find<ComboBox>(w, "cbxSlot0").SelectedItem = "Adam5017";
                    UI.Find<ComboBox>(w, "cbxSlot1").SelectedItem = "Adam5051";
                    UI.Click(w, "btnNext");
                    TreeView slots = UI.Find<TreeView>(w, "treeView5kSlot");
                    // Selecting the first child of the first root node brings up the analog page
                    // found next, whose settings end up on the slot 0 module.
                    slots.SelectedNode = slots.Nodes[0].Nodes[0];
                    Application.DoEvents();
                    Form5XXXAIO_Mod page = UI.Child<Form5XXXAIO_Mod>(w);
                    // Holds true only when the confirm button lies wholly in the wizard's client
                    // area and the info group starts at or below the bottom of the conversion
                    // group, so neither overlaps.
                    bLaidOutWhole = UI.Shows(w, UI.Find<Button>(page, "btnConfChecked"))
                        && UI.Find<GroupBox>(page, "gbxInfo").Top >= UI.Find<GroupBox>(page, "gbxConv").Bottom;
                    UI.Set(page, "txtName", "AnalogIn");
                    // The typed name counts only after btnConfName, and AnalogIn is then asserted
                    // as the first folder's name.
                    UI.Click(page, "btnConfName");
                    UI.Find<NumericUpDown>(page, "numUpDownAddr").Value = 100;
                    // btnAddr applies the start address, so the eight AI items run from 100 to
                    // 107.
                    UI.Click(page, "btnAddr");
                    UI.Find<ListView>(page, "listViewInfo").Items[3].Checked = true;
                    UI.Find<ListView>(page, "listViewInfo").Items[5].Selected = true;
                    UI.Find<ComboBox>(page, "cbxConv").SelectedIndex = 1;
                    // Item 3 is checked and item 5 only selected, yet both end with conversion 1
                    // in the assertions, so the confirm covers checked and selected rows alike.
                    UI.Click(page, "btnConfChecked");
                    UI.Click(w, "btnFinish");
                });
                UI.Menu(main, "Device Wizard...");

                DataSetOPC ds = new CompMDB(file).dataSet;
                DataSetOPC.DevicesRow device = ds.Devices.Cast<DataSetOPC.DevicesRow>().Single(d => d.Name == "ADAM_5000");
                DataSetOPC.FoldersRow[] folders = ds.Folders.Cast<DataSetOPC.FoldersRow>().Where(f => f.ParentID == device.ID).ToArray();
                // The slot 1 folder keeps the name the wizard generated, while the slot 0 folder
                // carries the name typed on its page.
                Assert.Equal(new[] { "AnalogIn", "S1_P_5051" }, folders.Select(f => f.Name));
                DataSetOPC.DataItemsRow[] analog = ds.DataItems.Cast<DataSetOPC.DataItemsRow>().Where(i => i.ParentID == folders[0].ID).ToArray();
                Assert.Equal("AI_0:4x100 AI_1:4x101 AI_2:4x102 AI_3:4x103 AI_4:4x104 AI_5:4x105 AI_6:4x106 AI_7:4x107",
                    Items(analog));
                Assert.Equal(new[] { "AI_3:1", "AI_5:1" }, analog.Where(i => i.UseConversion).Select(i => i.Name + ":" + i.Conversion));
                DataSetOPC.DataItemsRow[] digital = ds.DataItems.Cast<DataSetOPC.DataItemsRow>().Where(i => i.ParentID == folders[1].ID).ToArray();
                // Range gives DI_0:0x17 through DI_15:0x32: sixteen digital items, all of type 0.
                Assert.Equal(string.Join(" ", Enumerable.Range(0, 16).Select(j => "DI_" + j + ":0x" + (17 + j))), Items(digital));
                // The tree is walked too, so the new folders and items must show under the device
                // and not only in the file.
                Assert.Equal(new[] { "AnalogIn", "S1_P_5051" }, UI.Select(main, "Address Space", "COM1", "ADAM_5000").Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(8, UI.Select(main, "Address Space", "COM1", "ADAM_5000", "AnalogIn").Nodes.Count);
                Assert.True(bLaidOutWhole);
            }
        }

        [Fact]
        public void AnEmptyDeviceNameIsRefused()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1");
                bool bStillOnTheSettings = false;
                UI.OnDialog<FormDeviceWizard>(w =>
                {
                    // No module is picked, and the name on the settings page is cleared before
                    // Next is pressed again.
                    UI.Click(w, "btnNext");
                    UI.Set(w, "txtName", "");
                    UI.Click(w, "btnNext");
                    // The settings page still showing means Next refused to move on after the
                    // message.
                    bStillOnTheSettings = UI.Child<FormDeviceSetting>(w).Visible;
                    UI.Click(w, "btnCancel");
                });
                UI.Menu(main, "Device Wizard...");

                Assert.True(bStillOnTheSettings);
                // This text carries no path, unlike the main window's refusal of an empty port
                // name.
                Assert.Equal(new[] { "Value in field 'Name' is require." }, UI.Messages);
                Assert.Equal(1, new CompMDB(file).dataSet.Devices.Count);
            }
        }

        [Fact]
        public void ADeviceNameThePortAlreadyHasIsRefused()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1");
                bool bStillOpen = false;
                UI.OnDialog<FormDeviceWizard>(w =>
                {
                    UI.Find<ComboBox>(w, "cbxModule").SelectedItem = "Adam4050";
                    UI.Click(w, "btnNext");
                    UI.Set(w, "txtName", "Dev1");
                    // Next accepts the duplicate name without a message, so the refusal comes only
                    // at Finish, which leaves the wizard open.
                    UI.Click(w, "btnNext");
                    UI.Click(w, "btnFinish");
                    bStillOpen = w.Visible;
                    UI.Click(w, "btnCancel");
                });
                UI.Menu(main, "Device Wizard...");

                Assert.True(bStillOpen);
                Assert.Equal(new[] { "Can't insert Device '\\\\Address Space\\COM1\\Dev1'. Device with the name you specified already exists. Specify a different Device name." }, UI.Messages);
                DataSetOPC ds = new CompMDB(file).dataSet;
                // Counts that stay at 1 and 1 mean neither the device nor any of its items reached
                // the file.
                Assert.Equal(new[] { 1, 1 }, new[] { ds.Devices.Count, ds.DataItemsRoot.Count });
            }
        }

        [Fact]
        public void CancelWritesNothing()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1");
                UI.OnDialog<FormDeviceWizard>(w =>
                {
                    UI.Find<ComboBox>(w, "cbxModule").SelectedItem = "Adam4050";
                    UI.Click(w, "btnNext");
                    UI.Click(w, "btnNext");
                    // Cancelling after both pages have been passed must still leave the file and
                    // the tree as they were.
                    UI.Click(w, "btnCancel");
                });
                UI.Menu(main, "Device Wizard...");

                DataSetOPC ds = new CompMDB(file).dataSet;
                Assert.Equal(new[] { 1, 1 }, new[] { ds.Devices.Count, ds.DataItemsRoot.Count });
                // The port's node must still list only Dev1, so the tree was not touched either.
                Assert.Equal(new[] { "Dev1" }, UI.Select(main, "Address Space", "COM1").Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }
    }
}
