/*
 * Edits a UIProgressBar in the item properties form. LoadElement copies the element's bar type,
 * progress value and percentage flag into three radio buttons, a text box and a check box.
 * GetSaveCommand reads those controls back into one SetProgressBarPropertiesCommand. Every control
 * change is reported through FieldValueChanged, including changes that LoadElement itself makes to
 * the controls.
 */
using System;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.UI
{
    public partial class ProgressBarDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        #region Constructors

        public ProgressBarDefinitionControl(ItemPropertiesForm form, Project project)
            : base(form, project)
        {
            // ApplyLocalization runs after InitializeComponent so that the child controls created
            // there already exist when the localizer is given this control.
            InitializeComponent();
            this.ApplyLocalization();
        }

        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ProgressBarDefinition"; }
        }

        #endregion

        #region PropertiesEditorPage Implementation

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // A diagram element is loaded through its model element, so both overloads fill the
            // controls the same way.
            return this.LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // This is a direct cast, so an item that is not a UIProgressBar throws
            // InvalidCastException instead of returning false.
            UIProgressBar element = (UIProgressBar)item;

            this.progressValueTextBox.Text = element.ProgressValue.ToString();

            // The three buttons share one group box, so checking one clears the others. If the
            // type matches none of the three, all stay unchecked, and GetSaveCommand then saves
            // Continuous.
            this.continiousRadioButton.Checked = element.ProgressBarType == ProgressBarType.Continuous;
            this.blockRadioButton.Checked = element.ProgressBarType == ProgressBarType.Block;
            this.marqueeRadioButton.Checked = element.ProgressBarType == ProgressBarType.Marquee;
            this.showPercentageCheckBox.Checked = element.ShowPercentage;

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // No command is built for the concrete element; the page's values become a command
            // only through the IModelElement overload.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            UIProgressBar element = (UIProgressBar)item;

            // Continuous is the fallback when no button is checked, for example after loading a
            // type that has no button.
            ProgressBarType progressType = ProgressBarType.Continuous;
            if (this.blockRadioButton.Checked) progressType = ProgressBarType.Block;
            else if (this.continiousRadioButton.Checked) progressType = ProgressBarType.Continuous;
            else if (this.marqueeRadioButton.Checked) progressType = ProgressBarType.Marquee;

            // The text box accepts any text; its content goes to Parsers.ParseInt with 0 as the
            // second argument.
            var progressValue = Parsers.ParseInt(this.progressValueTextBox.Text, 0);
            var showPercentage = this.showPercentageCheckBox.Checked;

            return new SetProgressBarPropertiesCommand(element, progressType, progressValue, showPercentage);
        }

        #endregion

        #region Events

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so switching from Block to Marquee
        /// reports two changes, one from each button.
        /// </summary>
        private void blockRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void continiousRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void marqueeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void progressValueTextBox_TextChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void showPercentageCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        #endregion
    }
}
