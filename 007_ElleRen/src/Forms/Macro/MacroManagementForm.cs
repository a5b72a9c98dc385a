/*
 * The grid lists the main form's project macros, one row per macro tagged with it. The base
 * class's add, delete and cell-edit hooks work on the project's macro list, and each change marks
 * the project changed. Editing opens MacroForm modally, then copies the possibly new name back
 * into the current row. Running hands the current macro to the application processor.
 */
using System.Windows.Forms;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Actions;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;
using ElleRen.Svg;

namespace ElleRen.Forms.Macro
{
	using Resources = ElleRen.Resources.Properties.Resources;

	/// <summary>
	/// Window that lists the project's macros by name (edited in place): a new macro is added and
	/// opened in the macro editor, the selected one is edited there, run or deleted.
	/// </summary>
	public class MacroManagementForm : ItemGridForm
	{
		public MacroManagementForm(MainForm mainForm)
			: base(mainForm)
		{
			grid.AddEditableColumn("Name", FormLocalizer.Get("Name", true), 300);
			toolbar.AddButton("Edit", SvgIcon.FromBytes(Resources.Edit1), new ItemEventHandler((s, e) => EditMacro(CurrentItem as MacroProgram)), true);
			toolbar.AddButton("Run", SvgIcon.FromBytes(Resources.Run), new ItemEventHandler((s, e) => RunMacro()), true);
			grid.DoubleClick += (s, e) => EditMacro(CurrentItem as MacroProgram);
			// Without a project the grid stays empty.
			if (mainForm.Project != null)
			{
				foreach (MacroProgram macro in mainForm.Project.Macros)
					grid.AddRow(new object[] { macro.Name }, macro);
			}
		}

		public override string LocalizedFormName => "MacroManagementForm";

		protected override void AddItem()
		{
			// Without a project no macro can be added.
			if (MainForm.Project == null)
				return;
			// The default name counts the macros, e.g. two existing macros give "Macro 3"; after a
			// delete this can repeat a name already in use.
			var macro = new MacroProgram { Name = "Macro " + (MainForm.Project.Macros.Count + 1) };
			MainForm.Project.Macros.Add(macro);
			MainForm.Project.IsChanged = true;
			grid.AddRow(new object[] { macro.Name }, macro);
			EditMacro(macro);
		}

		protected override void RemoveItem(object item)
		{
			MainForm.Project.Macros.Remove((MacroProgram)item);
			MainForm.Project.IsChanged = true;
		}

		protected override string GetName(object item) => ((MacroProgram)item).Name;

		protected override void OnCellEdited(object item, string columnName, string text)
		{
			// Only rows tagged with a macro take the edit; since the grid's only column is Name,
			// the text becomes the macro's name.
			if (item is MacroProgram macro)
			{
				macro.Name = text;
				MainForm.Project.IsChanged = true;
			}
		}

		private void EditMacro(MacroProgram macro)
		{
			// A null macro means no current row, so the editor does not open.
			if (macro == null)
				return;
			using (var form = new MacroForm(macro))
				form.ShowDialog(ParentForm);
			// The project is marked changed after every edit session, whether or not anything was
			// changed in the dialog.
			MainForm.Project.IsChanged = true;
			// The editor may have renamed the macro.
			grid.CurrentRow?.SetCell("Name", macro.Name);
			grid.Invalidate();
		}

		private void RunMacro()
		{
			// When no macro row is current, nothing runs.
			if (CurrentItem is MacroProgram macro)
				MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.RunMacro, new CommandArgument(macro));
		}
	}
}
