/*
 * Drives FormMain against temporary copies of the seed or sample configuration and checks each job
 * three ways. It rereads the file through a new CompMDB, walks the tree's nodes, and checks what
 * UI.Messages holds at the end, usually expected to be empty. Children turns a node's direct
 * children into an array, so their texts, tags and image indexes can be compared as sequences.
 */
using System.Linq;
using System.Windows.Forms;
using Advantech.CompOPC;
using Xunit;

namespace AdamOPC.Tests
{
    // Each job run through the main window as a user runs it, checked in the file and in the tree.
    public class MainWindowTests
    {
        /// <summary>
        /// A new CompMDB on the same path, so only what was written is seen and nothing the open
        /// window holds in memory.
        /// </summary>
        static DataSetOPC Reread(string file)
        {
            return new CompMDB(file).dataSet;
        }

        static TreeNode[] Children(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().ToArray();
        }

        [Fact]
        public void AddAPortAndEditIt()
        {
            string file = Config.Copy();
            using (FormMain main = UI.Open(file))
            {
                // The first Apply is expected to add a port named COM_A. The second Apply, after
                // the name, baud rate and mode are changed, must update that same row, because
                // Single allows only one port in the file and one node in the tree.
                UI.Menu(main, "New Port");
                UI.Set(main, "txtName", "COM_A");
                UI.Click(main, "btnApply");
                UI.Set(main, "txtName", "COM_B");
                UI.Find<ComboBox>(main, "baudRateComboBox").SelectedItem = "19200";
                UI.Find<RadioButton>(main, "rBtnRTU").Checked = true;
                UI.Click(main, "btnApply");

                DataSetOPC.PortsRow port = Reread(file).Ports.Cast<DataSetOPC.PortsRow>().Single();
                // The radio button for RTU is expected to be stored as TransmissionMode 1.
                Assert.Equal(new object[] { "COM_B", 19200, 1 }, new object[] { port.Name, port.BaudRate, port.TransmissionMode });
                TreeNode node = Children(UI.Tree(main).Nodes[0]).Single();
                // The node follows the rename, holds the row's ID in Tag and uses image index 1.
                Assert.Equal(new object[] { "COM_B", port.ID, 1 }, new object[] { node.Text, node.Tag, node.ImageIndex });
                Assert.Empty(UI.Messages);
            }
        }

        [Fact]
        public void AddADeviceOnAPortAndEditIt()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                // The device is made under COM1, so its ParentID is expected to be 1.
                UI.Select(main, "Address Space", "COM1");
                UI.Menu(main, "New Device");
                UI.Set(main, "txtName", "Dev2");
                UI.Click(main, "btnApply");
                UI.Set(main, "txtRead", "2500");
                UI.Click(main, "btnApply");

                DataSetOPC.DevicesRow device = Reread(file).Devices.Cast<DataSetOPC.DevicesRow>().Single(d => d.Name == "Dev2");
                // Only the read timeout was edited to 2500; the write timeout is expected to keep
                // 1000.
                Assert.Equal(new object[] { 1, 2500, 1000 }, new object[] { device.ParentID, device.ReadTimeout, device.WriteTimeout });
                Assert.Equal(device.ID, Children(UI.Select(main, "Address Space", "COM1")).Single(n => n.Text == "Dev2").Tag);
                Assert.Empty(UI.Messages);
            }
        }

        [Fact]
        public void AddAFolderInADeviceAndOneInsideThatFolder()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1", "Dev1");
                UI.Menu(main, "New Folder");
                UI.Set(main, "txtName", "Outer");
                UI.Click(main, "btnApply");
                // The second folder is expected inside Outer, which shows that Outer stays
                // selected after its first Apply.
                UI.Menu(main, "New Folder");
                UI.Set(main, "txtName", "Inner");
                UI.Click(main, "btnApply");

                DataSetOPC ds = Reread(file);
                DataSetOPC.FoldersRow outer = ds.Folders.Cast<DataSetOPC.FoldersRow>().Single(f => f.Name == "Outer");
                DataSetOPC.FoldersRow inner = ds.Folders.Cast<DataSetOPC.FoldersRow>().Single(f => f.Name == "Inner");
                Assert.True(outer.IsRecursiveParentIDNull());
                // Outer gets the device as ParentID and no RecursiveParentID. Inner also gets the
                // device's ID 1 as ParentID and Outer's ID as RecursiveParentID, so a nested
                // folder still points at its device.
                Assert.Equal(new[] { 1, 1, outer.ID }, new[] { outer.ParentID, inner.ParentID, inner.RecursiveParentID });
                // Under the device, folders come before root items and new folders follow existing
                // ones: F1, Outer, RootItem.
                Assert.Equal(new[] { "F1", "Outer", "RootItem" }, Children(UI.Select(main, "Address Space", "COM1", "Dev1")).Select(n => n.Text));
                Assert.Equal(inner.ID, Children(UI.Select(main, "Address Space", "COM1", "Dev1", "Outer")).Single().Tag);
                Assert.Empty(UI.Messages);
            }
        }

        [Fact]
        public void AddAConversionAndEditIt()
        {
            string file = Config.Copy();
            using (FormMain main = UI.Open(file))
            {
                UI.Menu(main, "New Conversion");
                UI.Click(main, "btnApply");
                UI.Set(main, "txtHighEU", "250");
                UI.Click(main, "btnApply");

                DataSetOPC.ConversionsRow row = Reread(file).Conversions.Cast<DataSetOPC.ConversionsRow>().Single();
                // The default name is NewConversion and the type is 1. The text 250 is expected to
                // be stored as the double 250.0.
                Assert.Equal(new object[] { "NewConversion", 250.0, 1 }, new object[] { row.Name, row.HighEU, row.Type });
                // The conversions root is expected as the second top node of the tree.
                Assert.Equal(row.ID, Children(UI.Tree(main).Nodes[1]).Single().Tag);
                Assert.Empty(UI.Messages);
            }
        }

        [Fact]
        public void AddASimulationSignalAndEditIt()
        {
            string file = Config.Copy();
            using (FormMain main = UI.Open(file))
            {
                UI.Menu(main, "New Simulation Signal");
                UI.Click(main, "btnApply");
                // Ramp is expected to be stored as type 3, with a period of 500.0.
                UI.Find<RadioButton>(main, "radioRamp").Checked = true;
                UI.Set(main, "txtPeriod", "500");
                UI.Click(main, "btnApply");

                DataSetOPC ds = Reread(file);
                DataSetOPC.SimulationSignalsRow row = ds.SimulationSignals.Cast<DataSetOPC.SimulationSignalsRow>().Single();
                Assert.Equal(new object[] { "NewSignal", 3, 500.0 }, new object[] { row.Name, row.Type, row.Period });
                // After one new signal the $SimulationSignals sequence is expected at 3.
                Assert.Equal(3, ds.IDSequences.FindBySeqName("$SimulationSignals").ID);
                Assert.Equal(row.ID, Children(UI.Tree(main).Nodes[3]).Single().Tag);
                Assert.Empty(UI.Messages);
            }
        }

        [Fact]
        public void AddDeviceParametersAndEditThem()
        {
            string file = Config.Copy();
            using (FormMain main = UI.Open(file))
            {
                UI.Menu(main, "New Device Parameters");
                UI.Click(main, "btnApply");
                // The Apply button stays shown after the first Apply, so the second Apply edits
                // the record just added.
                Assert.True(UI.Shows(main, UI.Find<Button>(main, "btnApply")));
                // This numeric box is expected to land in ReadCoilStatus_MaxCoils and the check
                // box in WordSwap.
                UI.Find<NumericUpDown>(main, "numUD_ReadCoil").Value = 64;
                UI.Find<CheckBox>(main, "chbxWordSwap").Checked = true;
                UI.Click(main, "btnApply");

                DataSetOPC.DeviceParametersRow row = Reread(file).DeviceParameters.Cast<DataSetOPC.DeviceParametersRow>().Single();
                Assert.Equal(new object[] { "NewDeviceParameters", 64, true }, new object[] { row.Name, row.ReadCoilStatus_MaxCoils, row.WordSwap });
                Assert.Equal(row.ID, Children(UI.Tree(main).Nodes[2]).Single().Tag);
                Assert.Empty(UI.Messages);
            }
        }

        [Fact]
        public void AddADigitalAlarmAndEditIt()
        {
            string file = Config.Copy();
            using (FormMain main = UI.Open(file))
            {
                UI.Menu(main, "New Digital Alarm");
                UI.Click(main, "btnApply");
                UI.Set(main, "txtMessageBody", "Door open");
                UI.Click(main, "btnApply");

                DataSetOPC ds = Reread(file);
                DataSetOPC.DigitalAlarmDefinitionsRow row = ds.DigitalAlarmDefinitions.Cast<DataSetOPC.DigitalAlarmDefinitionsRow>().Single();
                // The update rate is not edited, so its default 5.0 is expected.
                Assert.Equal(new object[] { "NewDigitalAlarmDefinition", "Door open", 5.0 }, new object[] { row.Name, row.MessageBody, row.UpdateRate });
                // $DigitalAlarmDefinitions reaches 3 while $Conversions stays 1, so a digital
                // alarm draws its ID from its own sequence.
                Assert.Equal(new[] { 3, 1 }, new[] { ds.IDSequences.FindBySeqName("$DigitalAlarmDefinitions").ID, ds.IDSequences.FindBySeqName("$Conversions").ID });
                TreeNode node = Children(UI.Tree(main).Nodes[4]).Single();
                // The node for the alarm under the fifth top node is expected to use image index
                // 36.
                Assert.Equal(new object[] { row.ID, 36 }, new object[] { node.Tag, node.ImageIndex });
                Assert.Empty(UI.Messages);
            }
        }

        [Fact]
        public void AddASimpleAndAParameterizedTemplateAndEditThem()
        {
            string file = Config.Copy();
            using (FormMain main = UI.Open(file))
            {
                UI.Menu(main, "New Simple Template");
                UI.Click(main, "btnApply");
                UI.Set(main, "txtDescription", "simple one");
                UI.Click(main, "btnApply");
                UI.Menu(main, "New Parameterized Template");
                UI.Click(main, "btnApply");
                UI.Set(main, "txtDescription", "parameterized one");
                UI.Click(main, "btnApply");
                UI.Select(main, "Address Space");

                DataSetOPC ds = Reread(file);
                Assert.Equal("NewSimpleTemplate simple one", ds.Template1FoldersRoot.Cast<DataSetOPC.Template1FoldersRootRow>().Single().Name + " " + ds.Template1FoldersRoot.Cast<DataSetOPC.Template1FoldersRootRow>().Single().Description);
                Assert.Equal("NewParameterizedTemplate parameterized one", ds.Template2FoldersRoot.Cast<DataSetOPC.Template2FoldersRootRow>().Single().Name + " " + ds.Template2FoldersRoot.Cast<DataSetOPC.Template2FoldersRootRow>().Single().Description);
                // Both templates are expected under the sixth top node, the simple one first with
                // image 15 and the parameterized one with 16.
                Assert.Equal(new[] { 15, 16 }, Children(UI.Tree(main).Nodes[5]).Select(n => n.ImageIndex));
                Assert.Empty(UI.Messages);
            }
        }

        // A new record whose write fails is taken back, so the next Apply adds it once.
        [Theory]
        [InlineData("New Port", "Failed to add new port.", "")]
        [InlineData("New Device", "Failed to add new device.", "Address Space/COM1")]
        [InlineData("New Folder", "Failed to add new folder.", "Address Space/COM1/Dev1")]
        [InlineData("New Conversion", "Failed to add new conversion.", "")]
        [InlineData("New Simulation Signal", "Failed to add new simulation signal.", "")]
        [InlineData("New Device Parameters", "Failed to add new device parameter.", "")]
        [InlineData("New Digital Alarm", "Failed to add new digitalAlarmDefinitions.", "")]
        [InlineData("New Simple Template", "Failed to add new simple template root folder.", "")]
        public void ANewRecordWhoseWriteFailedIsAddedOnTheNextApply(string menu, string message, string path)
        {
            string file = Config.Sample();
            // The row count of every table in the sample is taken before the test, to show later
            // that exactly one row was added.
            int rows = Reread(file).Tables.Cast<System.Data.DataTable>().Sum(t => t.Rows.Count);
            using (FormMain main = UI.Open(file))
            {
                // Devices and folders need a parent selected first, which is given as a
                // slash-separated path of node texts.
                if (path.Length > 0)
                    UI.Select(main, path.Split('/'));
                UI.Menu(main, menu);
                // Putting a directory where the file was makes WriteXml fail, so the first Apply
                // is expected to show the failure message.
                System.IO.File.Delete(file);
                System.IO.Directory.CreateDirectory(file);
                UI.Click(main, "btnApply");
                // With the directory gone, the second Apply can write. The file must then hold
                // exactly one row more than before, not two, so the failed add must leave nothing
                // behind to add again.
                System.IO.Directory.Delete(file);
                UI.Click(main, "btnApply");

                // Exactly one message, the failure text given for that menu, is expected; the
                // successful write shows nothing.
                Assert.Equal(new[] { message }, UI.Messages);
                Assert.Equal(rows + 1, Reread(file).Tables.Cast<System.Data.DataTable>().Sum(t => t.Rows.Count));
            }
        }

        [Fact]
        public void DeleteAPortWithItsSubtree()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space");
                // With Address Space selected, the list holds the ports; COM1 is the only one.
                UI.Find<ListView>(main, "listView").Items[0].Selected = true;
                UI.Menu(main, "Delete");

                DataSetOPC ds = Reread(file);
                Assert.Equal(0, ds.Ports.Count + ds.Devices.Count + ds.Folders.Count + ds.DataItems.Count + ds.DataItemsRoot.Count);
                Assert.Empty(UI.Tree(main).Nodes[0].Nodes);
                Assert.Empty(UI.Find<ListView>(main, "listView").Items);
                // The success message is expected word for word, count included.
                Assert.Equal(new[] { "1 items have successfully deleted!" }, UI.Messages);
            }
        }

        [Fact]
        public void CancelMidwayTakesFromTheTreeOnlyThePortsDeleted()
        {
            string file = Config.Sample();
            CompMDB mdb = new CompMDB(file);
            // COM2 to COM30 are added and written before the window opens, so 30 ports are listed
            // and Cancel has time to land while ports remain.
            for (int i = 2; i <= 30; i++)
                mdb.dataSet.Ports.Rows.Add(i, i, "COM" + i, 1, false, 1, @"\\.\COM" + i, 9600, 8, false, false, 0, 0, 0);
            mdb.UpdateData_Ports();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space");
                foreach (ListViewItem item in UI.Find<ListView>(main, "listView").Items)
                    item.Selected = true;
                // The callback for FormDeleting clicks its Cancel button.
                UI.OnDialog<FormDeleting>(f => UI.Click(f, "btnCancel"));
                UI.Menu(main, "Delete");

                string[] left = Reread(file).Ports.Cast<DataSetOPC.PortsRow>().Select(p => p.Name).ToArray();
                // At least one port must survive, and the tree must list exactly the ports the
                // file still holds, in file order.
                Assert.NotEmpty(left);
                Assert.Equal(left, Children(UI.Tree(main).Nodes[0]).Select(n => n.Text));
            }
        }

        [Fact]
        public void CancelMidwayOnARefusedDeleteDeletesNoMore()
        {
            string file = Config.Sample();
            CompMDB mdb = new CompMDB(file);
            // Conv2 to Conv5 are unused, while Conv1 is still used by Item1, so deleting all five
            // runs into a refusal.
            for (int i = 2; i <= 5; i++)
                mdb.dataSet.Conversions.Rows.Add(i, i, "Conv" + i, 1, 1, 1, 100, 0, 10000, 0, 100, 0);
            mdb.UpdateData_Conversions();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Conversions");
                foreach (ListViewItem item in UI.Find<ListView>(main, "listView").Items)
                    item.Selected = true;
                UI.OnDialog<FormDeleting>(f =>
                {
                    // The callback waits until the progress bar shows one step done before it
                    // cancels.
                    while (UI.Find<ProgressBar>(f, "pgBar").Value < 1)
                        Application.DoEvents();
                    UI.Click(f, "btnCancel");
                });
                UI.Menu(main, "Delete");

                // All five conversions are expected to remain in the file and the tree, with one
                // refusal message: the refusal rejects the data set's pending changes, and Cancel
                // stops any further deletes.
                Assert.Equal(5, Reread(file).Conversions.Count);
                Assert.Equal(5, UI.Select(main, "Conversions").Nodes.Count);
                Assert.Equal(new[] { "Failed to delete. Can not set the configuration of database!\n Please check if any devices, folders, or dataitems use the selected items." }, UI.Messages);
            }
        }

        [Fact]
        public void DeletingAConversionThatADataItemUsesIsRefused()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                // Conv1 is the only conversion in the sample, and Item1 uses it.
                UI.Select(main, "Conversions");
                UI.Find<ListView>(main, "listView").Items[0].Selected = true;
                UI.Menu(main, "Delete");

                DataSetOPC ds = Reread(file);
                Assert.Equal("Conv1", ds.Conversions.FindByID(1).Name);
                // Item1 must keep Conversion 1, so the refused delete changed neither side of the
                // reference.
                Assert.Equal(1, ds.DataItems.FindByID(1).Conversion);
                Assert.Equal(new[] { "Conv1" }, Children(UI.Select(main, "Conversions")).Select(n => n.Text));
                Assert.Equal(new[] { "Failed to delete. Can not set the configuration of database!\n Please check if any devices, folders, or dataitems use the selected items." }, UI.Messages);
            }
        }

        [Fact]
        public void MultiplyADeviceThreeTimesWithItsSubtree()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1", "Dev1");
                UI.OnDialog<FormMultiplyItems>(f =>
                {
                    // Three copies with their subtrees, named from the base text Copy.
                    UI.Find<NumericUpDown>(f, "numUD_NumItems").Value = 3;
                    UI.Find<CheckBox>(f, "chbxSubtree").Checked = true;
                    UI.Set(f, "txtBasicText", "Copy");
                    UI.Click(f, "btnOK");
                });
                UI.Menu(main, "Multiply...");

                DataSetOPC ds = Reread(file);
                // Copies are named by the base text plus a counter that starts at 0: Copy0, Copy1,
                // Copy2.
                Assert.Equal(new[] { "Dev1", "Copy0", "Copy1", "Copy2" }, ds.Devices.Cast<DataSetOPC.DevicesRow>().Select(d => d.Name));
                foreach (DataSetOPC.DevicesRow copy in ds.Devices.Cast<DataSetOPC.DevicesRow>().Where(d => d.ID != 1))
                {
                    // Each copy gets its own F1 at the top and its own F2, whose RecursiveParentID
                    // points at that copy's F1 and not at Dev1's.
                    DataSetOPC.FoldersRow f1 = ds.Folders.Cast<DataSetOPC.FoldersRow>().Single(f => f.ParentID == copy.ID && f.IsRecursiveParentIDNull());
                    DataSetOPC.FoldersRow f2 = ds.Folders.Cast<DataSetOPC.FoldersRow>().Single(f => f.ParentID == copy.ID && !f.IsRecursiveParentIDNull());
                    Assert.Equal(new object[] { "F1", "F2", f1.ID }, new object[] { f1.Name, f2.Name, f2.RecursiveParentID });
                    // The copied items keep their addresses, 10 inside F2 and 20 at the root,
                    // since no new addresses were set.
                    Assert.Equal(10, ds.DataItems.Cast<DataSetOPC.DataItemsRow>().Single(i => i.ParentID == f2.ID).StartingAddress);
                    Assert.Equal(20, ds.DataItemsRoot.Cast<DataSetOPC.DataItemsRootRow>().Single(i => i.ParentID == copy.ID).StartingAddress);
                }
                Assert.Equal(new[] { "Dev1", "Copy0", "Copy1", "Copy2" }, Children(UI.Select(main, "Address Space", "COM1")).Select(n => n.Text));
                Assert.Equal(new[] { "F1", "RootItem" }, Children(UI.Select(main, "Address Space", "COM1", "Copy2")).Select(n => n.Text));
                // 15 is 3 copies times 5 rows each: a device, F1, F2, Item1 and RootItem.
                Assert.Equal(new[] { "15 items have successfully inserted!" }, UI.Messages);
            }
        }

        [Fact]
        public void MultiplyStopsAtTheFirstCopyThatCantBeWritten()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                // With a directory in place of the file, the first write of a copy fails.
                System.IO.File.Delete(file);
                System.IO.Directory.CreateDirectory(file);
                UI.Select(main, "Address Space", "COM1", "Dev1");
                UI.OnDialog<FormMultiplyItems>(f =>
                {
                    UI.Find<NumericUpDown>(f, "numUD_NumItems").Value = 3;
                    UI.Click(f, "btnOK");
                });
                UI.Menu(main, "Multiply...");
                // Events are pumped for about 200 ms so that the messages from the multiply can
                // arrive before the assertion.
                for (int i = 0; i < 20; i++)
                {
                    System.Threading.Thread.Sleep(10);
                    Application.DoEvents();
                }

                // Exactly one device failure and one overall failure are expected, so the
                // remaining copies are not attempted.
                Assert.Equal(new[] { "Failed to add new Devices.", "Failed to multiply the items." }, UI.Messages);
            }
        }

        [Fact]
        public void MultiplyADataItemWithAddressesFromFirstAddrByAddrIncrement()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1", "Dev1", "F1", "F2", "Item1");
                UI.OnDialog<FormMultiplyItems>(f =>
                {
                    UI.Find<NumericUpDown>(f, "numUD_NumItems").Value = 3;
                    // NumPlace 2 gives two-digit counters AI00 to AI02. Addresses are FirstAddr
                    // plus the counter times AddrIncrement: 100, 105 and 110.
                    UI.Find<NumericUpDown>(f, "numUD_NumPlace").Value = 2;
                    UI.Find<NumericUpDown>(f, "numUD_FirstAddr").Value = 100;
                    UI.Find<NumericUpDown>(f, "numUD_AddrIncrement").Value = 5;
                    UI.Set(f, "txtBasicText", "AI");
                    UI.Click(f, "btnOK");
                });
                UI.Menu(main, "Multiply...");

                DataSetOPC ds = Reread(file);
                // ParentID 2 is F2. Item1 keeps address 10 and the copies follow it in creation
                // order.
                Assert.Equal(new[] { "Item1:10", "AI00:100", "AI01:105", "AI02:110" },
                    ds.DataItems.Cast<DataSetOPC.DataItemsRow>().Where(i => i.ParentID == 2).Select(i => i.Name + ":" + i.StartingAddress));
                Assert.Equal(new[] { "Item1", "AI00", "AI01", "AI02" }, Children(UI.Select(main, "Address Space", "COM1", "Dev1", "F1", "F2")).Select(n => n.Text));
            }
        }
    }
}
