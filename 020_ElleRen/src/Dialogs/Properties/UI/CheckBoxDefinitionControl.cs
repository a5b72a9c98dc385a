/*
 * Lets the user set a UI checkbox model element's check state (checked, unchecked or
 * indeterminate) through three radio buttons in the properties dialog. LoadElement copies the
 * element's state onto the buttons, and GetSaveCommand reads them back into a
 * SetCheckBoxStateCommand. Any change to a button calls FieldValueChanged.
 */
using System;
using System.Windows.Forms;
using ElleRen.Core.Actions;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;
using ElleRen.Localization;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Properties.UI
{
	public partial class CheckBoxDefinitionControl : PropertiesEditorPage, ILocalizable
		{
		public CheckBoxDefinitionControl(ItemPropertiesForm form, Project project)
			: base(form, project)
		{
			// InitializeComponent must run first, because ApplyLocalization localizes the child
			// controls it creates.
			this.InitializeComponent();
			this.ApplyLocalization();
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer l = Localizer.Instance.GetControlLocalizer(this);
			l.AutoLocalizeControl(this);

			return l;
		}

		public string LocalizedFormName
		{
			get { return "CheckBoxDefinition"; }
		}

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			// A diagram element is loaded through its model element.
			return this.LoadElement(item.ModelElement);
		}

		protected override bool LoadElement(IModelElement item)
		{
			// The cast throws InvalidCastException if the item is not a UICheckBox.
			UICheckBox checkbox = (UICheckBox)item;

			this.checkedRadioButton.Checked = (checkbox.CheckState == UICheckState.Checked);
			this.uncheckedRadioButton.Checked = (checkbox.CheckState == UICheckState.Unchecked);
			this.indeterminateRadioButton.Checked = (checkbox.CheckState == UICheckState.Indeterminate);

			return true;
		}

		public override GarreTix.Common.Commands.Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			// Only the model-element overload builds a save command.
			return null;
		}

		public override GarreTix.Common.Commands.Command GetSaveCommand(ref IModelElement item)
		{
			return new SetCheckBoxStateCommand((UICheckBox)item, this.GetCheckBoxState());
		}

		UICheckState GetCheckBoxState()
		{
			// If no button is checked, the state falls back to Indeterminate.
			if (this.checkedRadioButton.Checked)
				return UICheckState.Checked;
			else if (this.uncheckedRadioButton.Checked)
				return UICheckState.Unchecked;
			else
				return UICheckState.Indeterminate;
		}

		/// <summary>
		/// CheckedChanged fires both when a button is checked and when it is unchecked.
		/// </summary>
		private void checkedRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.FieldValueChanged();
		}

		private void uncheckedRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.FieldValueChanged();
		}

		private void indeterminateRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.FieldValueChanged();
		}
	}
}
