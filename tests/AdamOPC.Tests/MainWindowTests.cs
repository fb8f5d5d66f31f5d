using System.Linq;
using System.Windows.Forms;
using Advantech.CompOPC;
using Xunit;

namespace AdamOPC.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void AddAPortAndEditIt()
        {
            string file = Config.Copy();
            using (FormMain main = UI.Open(file))
            {
                UI.Menu(main, "New Port");
                UI.Set(main, "txtName", "COM_A");
                UI.Click(main, "btnApply");
                UI.Set(main, "txtName", "COM_B");
                UI.Find<ComboBox>(main, "baudRateComboBox").SelectedItem = "19200";
                UI.Find<RadioButton>(main, "rBtnRTU").Checked = true;
                UI.Click(main, "btnApply");

                DataSetOPC.PortsRow port = new CompMDB(file).dataSet.Ports.Cast<DataSetOPC.PortsRow>().Single();
                Assert.Equal("COM_B", port.Name);
                Assert.Equal(19200, port.BaudRate);
                Assert.Equal(1, port.TransmissionMode);
                TreeNode node = UI.Tree(main).Nodes[0].Nodes.Cast<TreeNode>().Single();
                Assert.Equal("COM_B", node.Text);
                Assert.Equal(port.ID, node.Tag);
                Assert.Empty(UI.Messages);
            }
        }
    }
}
