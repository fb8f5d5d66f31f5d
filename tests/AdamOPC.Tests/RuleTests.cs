/*
 * Drives the main window through UI to enter a bad port name, a duplicate device name, an
 * out-of-range device timeout, a conversion whose Low EU is not below its High EU, and a folder
 * set to use a template with none chosen. Each test asserts the exact text of the one message box
 * collected in UI.Messages. It then reads the file again through a new CompMDB to show that no row
 * was added or changed.
 */
using System.Linq;
using System.Windows.Forms;
using Advantech.CompOPC;
using Xunit;

namespace AdamOPC.Tests
{
    // The rules the record jobs rest on: a refused entry says why and writes nothing.
    public class RuleTests
    {
        /// <summary>
        /// Each case passes the name and the full expected message. The empty name is quoted as
        /// &lt;empty&gt; and gets the required-field text rather than the invalid-character one.
        /// </summary>
        [Theory]
        [InlineData("", "Can't update Port '\\\\Address Space\\<empty>'. Value in field 'Name' is require.")]
        [InlineData("1port", "Can't update Port '\\\\Address Space\\1port'. Port name contain invalid character(s).")]
        [InlineData("my port", "Can't update Port '\\\\Address Space\\my port'. Port name contain invalid character(s).")]
        public void AnEmptyOrInvalidNameIsRefused(string name, string message)
        {
            string file = Config.Copy();
            using (FormMain main = UI.Open(file))
            {
                UI.Menu(main, "New Port");
                UI.Set(main, "txtName", name);
                UI.Click(main, "btnApply");

                // Comparing against a one-element array also fails if a second message box
                // appeared.
                Assert.Equal(new[] { message }, UI.Messages);
                Assert.Equal(0, new CompMDB(file).dataSet.Ports.Count);
            }
        }

        [Fact]
        public void ADuplicateNameIsRefused()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1");
                UI.Menu(main, "New Device");
                UI.Set(main, "txtName", "Dev1");
                UI.Click(main, "btnApply");

                Assert.Equal(new[] { "Can't insert Device '\\\\Address Space\\COM1\\Dev1'. Device with the name you specified already exists. Specify a different Device name." }, UI.Messages);
                // The sample already holds Dev1 under COM1, so a count that stays at 1 shows the
                // second Dev1 was not inserted.
                Assert.Equal(1, new CompMDB(file).dataSet.Devices.Count);
            }
        }

        /// <summary>
        /// Each case puts one field just outside its range: ReadTimeout at 0 against 1 to 60000,
        /// and TimeoutsToSuspend at 101 against 0 to 100.
        /// </summary>
        [Theory]
        [InlineData("txtRead", "0", "Please enter an integer between 1 and 60000.")]
        [InlineData("txtTimeoutToSuspend", "101", "Please enter an integer between 0 and 100.")]
        public void ADeviceTimeoutOutOfRangeIsRefused(string field, string value, string message)
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1", "Dev1");
                UI.Set(main, field, value);
                UI.Click(main, "btnApply");

                Assert.Equal(new[] { message }, UI.Messages);
                DataSetOPC.DevicesRow device = new CompMDB(file).dataSet.Devices.FindByID(1);
                // Both fields are read back, so the check covers the saved row as a whole, which
                // must still hold 1000 and 3.
                Assert.Equal(new[] { 1000, 3 }, new[] { device.ReadTimeout, device.TimeoutsToSuspend });
            }
        }

        [Fact]
        public void LowEUNotBelowHighEUIsRefused()
        {
            string file = Config.Copy();
            using (FormMain main = UI.Open(file))
            {
                UI.Menu(main, "New Conversion");
                // Only Low EU is set, so the refusal rests on the new conversion's default High EU
                // being 100 or less.
                UI.Set(main, "txtLowEU", "100");
                UI.Click(main, "btnApply");

                Assert.Equal(new[] { "Low EU >= High EU" }, UI.Messages);
                Assert.Equal(0, new CompMDB(file).dataSet.Conversions.Count);
            }
        }

        [Fact]
        public void UseTemplateWithoutATemplateChosenIsRefused()
        {
            string file = Config.Sample();
            using (FormMain main = UI.Open(file))
            {
                UI.Select(main, "Address Space", "COM1", "Dev1", "F1");
                // Ticking the box without picking a template and then applying must leave
                // UseTemplateSimple false on the folder with ID 1.
                UI.Find<CheckBox>(main, "chbxUseTemplate").Checked = true;
                UI.Click(main, "btnApply");

                Assert.Equal(new[] { "No template is selected. Please choose a template and try again." }, UI.Messages);
                Assert.False(new CompMDB(file).dataSet.Folders.FindByID(1).UseTemplateSimple);
            }
        }
    }
}
