/*
 * Edits a Chen ERD participation's type and multiplicity on a properties page. LoadElement copies
 * the type into two radio buttons and the multiplicity into a combo box. GetSaveCommand reads them
 * back into two commands, type first and multiplicity second, bundled in one combined command.
 * Both LoadElement overloads end in the model-element one, and only the model-element
 * GetSaveCommand builds commands.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.ErdChen;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.ErdChen
{
	public partial class ErdChenParticipationControl : PropertiesEditorPage, ILocalizable
	{
		private ErdChenParticipation participation;

		public ErdChenParticipationControl(ItemPropertiesForm form, Project project)
			: base(form, project)
		{
			InitializeComponent();
			this.ApplyLocalization();
			// Runs after InitializeComponent because the combo box is created there; the list only
			// offers choices, and the default drop-down style still accepts typed text.
			multiplicityComboBox.Items.AddRange(ConcreteErdChenParticipation.Multiplicities);
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);
			return localizer;
		}

		public string LocalizedFormName
		{
			get
			{
				return "ErdChenParticipationDefinition";
			}
		}

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			// Delegates to the model-element overload, so a diagram element loads through its
			// model element.
			return LoadElement(item.ModelElement);
		}

		protected override bool LoadElement(IModelElement item)
		{
			this.participation = (ErdChenParticipation)item;
			// Both buttons share one group box, so at most one stays checked; any other type
			// leaves both unchecked.
			standardRadioButton.Checked = this.participation.ParticipationType == ErdChenParticipationType.CONTEXTUAL_ERD_STANDARD;
			optionalRadioButton.Checked = this.participation.ParticipationType == ErdChenParticipationType.CONTEXTUAL_ERD_OPTIONAL;
			// Assigning Text shows a stored multiplicity even when it is not among the list items.
			multiplicityComboBox.Text = this.participation.Multiplicity;
			return true;
		}

		public override Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			// No command is built for the diagram-element form.
			return null;
		}

		public override Command GetSaveCommand(ref IModelElement item)
		{
			List<Command> commands = new List<Command>();
			ErdChenParticipation participation = (ErdChenParticipation)item;
			commands.Add(new SetErdChenParticipationTypeCommand(participation, this.GetParticipationType()));
			// Trims surrounding whitespace, so " 1 " is stored as "1"; an empty box yields an
			// empty string.
			commands.Add(new SetErdChenParticipationMultiplicityCommand(participation, multiplicityComboBox.Text.Trim()));
			return new CombinedCommand("SetErdChenParticipationProperties", commands);
		}

		private ErdChenParticipationType GetParticipationType()
		{
			// With neither button checked, saving writes standard.
			if (standardRadioButton.Checked)
			{
				return ErdChenParticipationType.CONTEXTUAL_ERD_STANDARD;
			}
			else if (optionalRadioButton.Checked)
			{
				return ErdChenParticipationType.CONTEXTUAL_ERD_OPTIONAL;
			}
			return ErdChenParticipationType.CONTEXTUAL_ERD_STANDARD;
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer container only on an explicit dispose, then defers to the base
			// class.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
