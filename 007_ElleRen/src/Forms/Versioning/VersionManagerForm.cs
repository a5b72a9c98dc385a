/*
 * Shows the project's model versions in an editable grid, one row per version, with the
 * ModelVersion object kept as the row's item. Toolbar additions and deletions change
 * project.Versions, cell edits change the version itself, and each of them marks the project
 * changed.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;

namespace ElleRen.Forms
{
	/// <summary>
	/// Window that lists the project's model versions by name and description, both edited in
	/// place; versions are added and deleted from the toolbar.
	/// </summary>
	public class VersionManagerForm : ItemGridForm
	{
		private readonly Project project;

		public VersionManagerForm(MainForm mainForm, Project project)
			: base(mainForm)
		{
			this.project = project;
			grid.AddEditableColumn("Name", FormLocalizer.Get("Name", true), 200);
			grid.AddEditableColumn("Description", FormLocalizer.Get("Description", true), 400);
			foreach (ModelVersion version in project.Versions)
				grid.AddRow(new object[] { version.Name, version.Description }, version);
		}

		public override string LocalizedFormName => "VersionManagerForm";

		protected override void AddItem()
		{
			// The default name counts the versions before the add: with two versions, the new one
			// is named "3.0".
			var version = new ModelVersion((project.Versions.Count + 1) + ".0");
			project.Versions.Add(version);
			project.IsChanged = true;
			grid.AddRow(new object[] { version.Name, version.Description }, version);
		}

		protected override void RemoveItem(object item)
		{
			// Only the project's list is changed here; the item is the ModelVersion given to
			// AddRow.
			project.Versions.Remove((ModelVersion)item);
			project.IsChanged = true;
		}

		protected override string GetName(object item) => ((ModelVersion)item).Name;

		protected override void OnCellEdited(object item, string columnName, string text)
		{
			// Rows carry their ModelVersion as item; any other item is ignored.
			if (!(item is ModelVersion version))
				return;
			// Any column other than Description is taken as the name.
			if (columnName == "Description")
				version.Description = text;
			else
				version.Name = text;
			project.IsChanged = true;
		}
	}
}
