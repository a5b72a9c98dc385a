/*
 * A properties page that edits the list of diagrams linked to a model element. Loading copies the
 * element's AssociatedDiagrams into the table, the Add and Remove buttons change only that copy,
 * and each change is reported through FieldValueChanged. Saving turns the table's current list
 * into a SetAssociatedDiagramsCommand, so the element itself changes only when that command runs.
 */
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Diagrams;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties
{
	public partial class AssociatedDiagramsControl : PropertiesEditorPage, ILocalizable
	{
		public AssociatedDiagramsControl(IPropertiesDialog form, Project project)
			: base(form, project)
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ApplyLocalization();
		}

		#region Events

		private void addButton_Click(object sender, EventArgs e)
		{
			// The picker is owned by the hosting form and is disposed once it closes.
			using (ExistingDiagramsForm form = new ExistingDiagramsForm(Project, true))
			{
				form.Owner = ParentForm;

				form.ShowDialog();

				// Only OK appends the picked diagrams; AddRange does not check for entries already
				// in the table, so re-picking a diagram lists it twice.
				if (form.DialogResult == DialogResult.OK)
				{
					List<Diagram> diagrams = form.SelectedDiagrams;
					diagramTable.Diagrams.AddRange(diagrams);
					diagramTable.UpdateContent();
					FieldValueChanged();
				}
			}
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			// With no selected row the click does nothing; List.Remove drops only the first
			// matching entry.
			if (diagramTable.SelectedField != null)
			{
				diagramTable.Diagrams.Remove(diagramTable.SelectedField.Diagram);
				diagramTable.UpdateContent();
				FieldValueChanged();
			}
		}

		#endregion

		#region ILocalizable

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);
			return localizer;
		}

		public string LocalizedFormName
		{
			get { return "AssociatedDiagrams"; }
		}

		#endregion

		#region PropertiesEditorPage

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			if (item.ModelElement != null)
			{
				// Returns false, leaving the table unchanged, when the concrete element has no
				// model element; the cast throws if the model element does not implement
				// IProjectItemWithLinks.
				diagramTable.Diagrams = new List<Diagram>(((IProjectItemWithLinks)item.ModelElement).AssociatedDiagrams);
				return true;
			}
			else
				return false;
		}

		protected override bool LoadElement(IModelElement item)
		{
			diagramTable.Diagrams = new List<Diagram>(((IProjectItemWithLinks)item).AssociatedDiagrams);
			return true;
		}

		public override Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			// Concrete elements get no save command; associations are saved only through the
			// model-element overloads.
			return null;
		}

		public override Command GetSaveCommand(ref IModelElement item)
		{
			// The command is given the table's own list, not a copy, so later table edits reach
			// that same list.
			return new SetAssociatedDiagramsCommand(Project, null, diagramTable.Diagrams, item);
		}

		public Command GetSaveCommand(BaseField item)
		{
			return new SetAssociatedDiagramsCommand(Project, null, diagramTable.Diagrams, item);
		}

		#endregion

		#region Util methods

		/// <summary>
		/// Gets associated diagrams.
		/// </summary>
		/// <returns>Associated diagrams.</returns>
		public List<Diagram> GetAssociatedDiagrams()
		{
			// Returns the table's live list, so callers that change it also change what the table
			// holds.
			return diagramTable.Diagrams;
		}

		/// <summary>
		/// Sets associated diagrams.
		/// </summary>
		/// <param name="diagrams">Associated diagrams.</param>
		public void SetAssociatedDiagrams(IList<Diagram> diagrams)
		{
			// A null argument becomes an empty list, and the input is copied so the caller's list
			// is never stored.
			diagramTable.Diagrams = new List<Diagram>(diagrams ?? new List<Diagram>());
		}

		#endregion
	}
}
