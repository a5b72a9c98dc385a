/*
 * Loads resource-style XML with Localizer.InitializeFromString and checks a SpecializedLocalizer
 * for "Options" and "Form". Short keys resolve to entries named "Options.Form." plus the key, and
 * a ".tooltip" entry sets the tooltip. Tool strip items whose text is "##" plus a key get that
 * key's text. A missing key either leaves the control's text alone or writes the key, depending on
 * SkipNotExisting.
 */
using System.Windows.Forms;
using GarreTix.Localization;
using Xunit;

namespace Tests.GarreTixCommon
{
    public class LocalizationTests
    {
        /// <summary>
        /// Entry names carry the full prefix; the localizer is given only the short names such as
        /// "okButton" or "save".
        /// </summary>
        private const string Texts = @"<root>
  <data name=""Options.Form.okButton""><value>Confirm</value></data>
  <data name=""Options.Form.save""><value>Save all</value></data>
  <data name=""Options.Form.save.tooltip""><value>Saves every project</value></data>
</root>";

        [Fact]
        public void ComponentsGetTheTextsOfTheirFormAndGroup()
        {
            // Each test initializes the shared Localizer.Instance itself, so neither test depends
            // on the other running first.
            Localizer.InitializeFromString(Texts);
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("Options", "Form");
            var button = new Button();
            var item = new ToolStripMenuItem();
            var strip = new ToolStrip();
            // The "##okButton" text marks the item for LocalizeToolStrip, which replaces it with
            // the text stored for okButton.
            strip.Items.Add(new ToolStripButton("##okButton"));

            localizer.Localize("okButton", button);
            // For the menu item, "save" supplies Text, and "save.tooltip" supplies ToolTipText.
            localizer.Localize("save", item);
            localizer.LocalizeToolStrip(strip);

            Assert.Equal("Confirm", button.Text);
            Assert.Equal("Save all", item.Text);
            Assert.Equal("Saves every project", item.ToolTipText);
            Assert.Equal("Confirm", strip.Items[0].Text);
        }

        [Fact]
        public void MissingTextGivesTheKeyUnlessSkipped()
        {
            Localizer.InitializeFromString(Texts);
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("Options", "Form");
            var label = new Label { Text = "unchanged" };

            localizer.SkipNotExisting = true;
            // "cancel" has no entry in Texts, so only SkipNotExisting decides what the label
            // shows.
            localizer.Localize("cancel", label);
            Assert.Equal("unchanged", label.Text);

            localizer.SkipNotExisting = false;
            localizer.Localize("cancel", label);
            Assert.Equal("cancel", label.Text);
        }
    }
}
