/*
 * Opens the tagged value editor on a Boolean value and ticks the check box inside its value group
 * box. It then presses OK and reads the non-public Result property by reflection, checking that
 * the name, the type and the value true come back. Controls are found by their names through
 * Controls.Find, and Single requires exactly one match each.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties;
using Xunit;

namespace Tests.Program
{
    public class TaggedValueDialogTests
    {
        /// <summary>
        /// The properties dialog's tagged value editor shows a yes/no value in its check box and gives
        /// the checked value back on OK.
        /// </summary>
        [Fact]
        public void TaggedValueDialogEditsAYesNoValue()
        {
            MainWindowTests.StartBehindTheChecks();
            var edited = new TaggedValue("Reviewed", TaggedValueType.Boolean, false);
            using (var dialog = new TaggedValueEditorForm(new Project("Tags"), new[] { "Reviewed" }, edited))
            {
                dialog.Show();
                var valueBox = dialog.Controls.Find("valueGroupBox", true).Single().Controls.OfType<CheckBox>().Single();
                valueBox.Checked = true;
                ((Button)dialog.Controls.Find("okButton", true).Single()).PerformClick();

                var result = (TaggedValue)typeof(TaggedValueEditorForm).GetProperty("Result", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                // The value is cast to object so the tuple's third item matches the boxed value
                // that Result holds.
                Assert.Equal(("Reviewed", TaggedValueType.Boolean, (object)true), (result.Name, result.Type, result.Value));
            }
        }
    }
}
