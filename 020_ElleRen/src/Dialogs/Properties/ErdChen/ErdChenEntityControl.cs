/*
 * Edits the type of a Chen ERD entity on a properties page. LoadElement shows the entity's type in
 * two radio buttons, and GetSaveCommand turns the checked button back into a type-setting command
 * wrapped in a combined command. Both LoadElement overloads end in the model-element one, and only
 * the model-element GetSaveCommand builds a command.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.ErdChen;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.ErdChen
{
	public partial class ErdChenEntityControl : PropertiesEditorPage, ILocalizable
	{
		private ErdChenEntity entity;

		public ErdChenEntityControl(ItemPropertiesForm form, Project project)
			: base(form, project)
		{
			// The designer controls must exist before the localizer walks this control.
			InitializeComponent();
			this.ApplyLocalization();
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
				return "ErdChenEntityDefinition";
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
			this.entity = (ErdChenEntity)item;
			// Both buttons sit in one group box, so at most one stays checked; a type matching
			// neither leaves both unchecked.
			standardRadioButton.Checked = this.entity.EntityType == ErdChenEntityType.CONTEXTUAL_ERD_STANDARD;
			weakRadioButton.Checked = this.entity.EntityType == ErdChenEntityType.CONTEXTUAL_ERD_WEAK;
			return true;
		}

		public override Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			// This page builds no command for the diagram-element form.
			return null;
		}

		public override Command GetSaveCommand(ref IModelElement item)
		{
			List<Command> commands = new List<Command>();
			// Casts the passed item rather than the loaded field, so a non-entity item throws
			// InvalidCastException.
			ErdChenEntity entity = (ErdChenEntity)item;
			commands.Add(new SetErdChenEntityTypeCommand(entity, GetEntityType()));
			return new CombinedCommand("SetErdChenEntityProperties", commands);
		}

		private ErdChenEntityType GetEntityType()
		{
			// If neither button is checked, for example after loading an unmatched type, saving
			// writes standard.
			if (standardRadioButton.Checked)
			{
				return ErdChenEntityType.CONTEXTUAL_ERD_STANDARD;
			}
			else if (weakRadioButton.Checked)
			{
				return ErdChenEntityType.CONTEXTUAL_ERD_WEAK;
			}
			return ErdChenEntityType.CONTEXTUAL_ERD_STANDARD;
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
