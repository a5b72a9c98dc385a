/*
 * Edits the type of a Chen ERD relationship on a properties page. Three radio buttons show
 * standard, weak and associative-entity types. LoadElement checks the button that matches the
 * stored type, and GetSaveCommand maps the checked button back to a type-setting command wrapped
 * in a combined command. Both LoadElement overloads end in the model-element one, and only the
 * model-element GetSaveCommand builds a command.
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
	public partial class ErdChenRelationshipControl : PropertiesEditorPage, ILocalizable
	{
		private ErdChenRelationship relationship;

		public ErdChenRelationshipControl(ItemPropertiesForm form, Project project)
			: base(form, project)
		{
			InitializeComponent();
			// The designer controls must exist before the localizer walks this control.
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
				return "ErdChenRelationshipDefinition";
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
			this.relationship = (ErdChenRelationship)item;
			// All three buttons share one group box, so at most one is checked; a type outside
			// these three leaves all unchecked.
			standardRadioButton.Checked = this.relationship.RelationshipType == ErdChenRelationshipType.CONTEXTUAL_ERD_STANDARD;
			weakRadioButton.Checked = this.relationship.RelationshipType == ErdChenRelationshipType.CONTEXTUAL_ERD_WEAK;
			associativeEntityRadioButton.Checked = this.relationship.RelationshipType == ErdChenRelationshipType.CONTEXTUAL_ERD_ASSOCIATIVE_ENTITY;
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
			ErdChenRelationship relationship = (ErdChenRelationship)item;
			// Casts the passed item, so a non-relationship item throws InvalidCastException.
			commands.Add(new SetErdChenRelationshipTypeCommand(relationship, this.GetRelationshipType()));
			return new CombinedCommand("SetErdChenRelationshipProperties", commands);
		}

		private ErdChenRelationshipType GetRelationshipType()
		{
			// Tests the buttons in order. For example, loading an associative entity checks only
			// the third button, and this method returns associative entity; with no button
			// checked, it falls back to standard.
			if (standardRadioButton.Checked)
			{
				return ErdChenRelationshipType.CONTEXTUAL_ERD_STANDARD;
			}
			else if (weakRadioButton.Checked)
			{
				return ErdChenRelationshipType.CONTEXTUAL_ERD_WEAK;
			}
			else if (associativeEntityRadioButton.Checked)
			{
				return ErdChenRelationshipType.CONTEXTUAL_ERD_ASSOCIATIVE_ENTITY;
			}
			return ErdChenRelationshipType.CONTEXTUAL_ERD_STANDARD;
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
