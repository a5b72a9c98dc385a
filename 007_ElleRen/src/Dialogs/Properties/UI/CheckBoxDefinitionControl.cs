/*
 * Shows a UICheckBox's check state as three radio buttons and turns the chosen button back into a
 * SetCheckBoxStateCommand. LoadElement copies the state into the buttons, every button change
 * reports through FieldValueChanged, and GetSaveCommand maps the selected button back to a
 * UICheckState. Only the model-element overloads do real work: the diagram-element load forwards
 * to its ModelElement, and the diagram-element save yields no command.
 */
using System;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands.LocalizationCommands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.UserInterface;
using GarreTix.Common.Commands;

namespace ElleRen.Dialogs.Properties.UI
{
    public partial class CheckBoxDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public CheckBoxDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            // The radio buttons must exist before localization runs, so it walks real controls.
            InitializeComponent();
            ApplyLocalization();
        }

        #region ILocalizable Members

        /// <summary>
        /// Fetches this control's localizer, applies it to the control and hands it back to the
        /// caller.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "CheckBoxDefinition"; }
        }

        #endregion
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // The check state is kept on the model element, so the diagram element is only a route
            // to it.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            UICheckBox box = item as UICheckBox;
            // The three comparisons select exactly one button for any of the three states; setting
            // Checked raises CheckedChanged, so loading also calls FieldValueChanged.
            checkedRadioButton.Checked = box.CheckState == UICheckState.Checked;
            uncheckedRadioButton.Checked = box.CheckState == UICheckState.Unchecked;
            indeterminateRadioButton.Checked = box.CheckState == UICheckState.Indeterminate;
            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Returns null because nothing on the diagram element itself is edited here.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            return new SetCheckBoxStateCommand(item as UICheckBox, GetCheckBoxState());
        }

        private UICheckState GetCheckBoxState()
        {
            // Checked wins, then Unchecked; Indeterminate is the fallback, also if no button is
            // selected.
            if (checkedRadioButton.Checked) return UICheckState.Checked;
            if (uncheckedRadioButton.Checked) return UICheckState.Unchecked;
            return UICheckState.Indeterminate;
        }

        private void checkedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void uncheckedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void indeterminateRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }
    }
}
