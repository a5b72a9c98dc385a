/*
 * Edits a UIProgressBar's display type, value and percentage flag through three radio buttons, a
 * text box and a check box. LoadElement copies the bar's properties into the controls, and each
 * control change calls FieldValueChanged. GetSaveCommand reads all the controls back and sends
 * them together in one SetProgressBarPropertiesCommand. The diagram-element overloads forward to
 * the model element or return null.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands.LocalizationCommands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.UI
{
    public partial class ProgressBarDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public ProgressBarDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            // Controls are created first so that localization can reach them.
            InitializeComponent();
            ApplyLocalization();
        }

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ProgressBarDefinition"; }
        }

        #endregion



        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            UIProgressBar progressBar = item as UIProgressBar;
            // The value is shown as its ToString text and read back by parsing in GetSaveCommand.
            progressValueTextBox.Text = progressBar.ProgressValue.ToString();
            // Each comparison sets one button per type; setting Checked raises CheckedChanged and
            // so FieldValueChanged during loading.
            continiousRadioButton.Checked = progressBar.ProgressBarType == ProgressBarType.Continuous;
            blockRadioButton.Checked = progressBar.ProgressBarType == ProgressBarType.Block;
            marqueeRadioButton.Checked = progressBar.ProgressBarType == ProgressBarType.Marquee;
            showPercentageCheckBox.Checked = progressBar.ShowPercentage;
            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Returns null because the bar's settings are saved only through the model element.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            UIProgressBar bar = item as UIProgressBar;
            // Continuous is the default when no button is selected; Block is tested first.
            ProgressBarType type = ProgressBarType.Continuous;
            if (blockRadioButton.Checked) type = ProgressBarType.Block;
            else if (continiousRadioButton.Checked) type = ProgressBarType.Continuous;
            else if (marqueeRadioButton.Checked) type = ProgressBarType.Marquee;

            // The text goes through Parsers.ParseInt with 0 as the second argument; no range check
            // against the type is made here.
            int value = Parsers.ParseInt(progressValueTextBox.Text, 0);

            bool showPercentage = showPercentageCheckBox.Checked;

            // Type, value and percentage flag are always sent together, even if only one of them
            // changed.
            return new SetProgressBarPropertiesCommand(bar, type, value, showPercentage);
        }

        private void blockRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void continiousRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void marqueeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void progressValueTextBox_TextChanged(object sender, EventArgs e)
        {
            // Reported on every keystroke, before the text has been parsed.
            FieldValueChanged();
        }

        private void showPercentageCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }
    }
}
