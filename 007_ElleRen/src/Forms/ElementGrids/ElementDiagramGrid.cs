using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms.ElementGrids
{
	/// <summary>
	/// Shows which model elements of the project stand on which diagrams: one row per element, one
	/// column per diagram, a checked cell where the diagram shows the element. It is read again
	/// after the project's commands, at once when its window is active, else on TryToUpdate.
	/// </summary>
	public class ElementDiagramGrid : UserControl
	{
		private readonly FastGrid grid;
		private Project project;
		private bool updateOnActivation;

		public Project Project
		{
			get { return project; }
			set
			{
				if (project != null)
				{
					project.CommandExecuted -= Project_CommandChanged;
					project.CommandUndone -= Project_CommandChanged;
					project.CommandRedone -= Project_CommandChanged;
				}
				project = value;
				if (project != null)
				{
					project.CommandExecuted += Project_CommandChanged;
					project.CommandUndone += Project_CommandChanged;
					project.CommandRedone += Project_CommandChanged;
				}
				UpdateContent();
			}
		}

		public ElementDiagramGrid()
		{
			grid = new FastGrid { Dock = DockStyle.Fill, Name = "grid", AllowAddNewRow = false, AllowSort = true };
			grid.CellEdited += Grid_CellEdited;
			Controls.Add(grid);
		}

		/// <summary>
		/// A ticked cell puts the row's element on the column's diagram, an unticked one takes it off
		/// that diagram (the element stays in the project); each by an undoable command.
		/// </summary>
		private void Grid_CellEdited(object sender, CellEditedEventArgs e)
		{
			var element = grid.Data.GetRow(e.RowIndex).Tag as IModelElement;
			var diagram = project?.GetDiagramById(grid.Data.GetColumn(e.ColumnIndex)?.Name);
			if (element == null || diagram == null)
				return;
			if (e.NewValue is true)
			{
				var shown = element.CreateDiagramElement(System.Drawing.RectangleF.Empty);
				shown.SetDefaultSize();
				project.Execute(new CreateCommand(shown, diagram));
			}
			else
				project.Execute(new DeleteCommand(diagram.AllElements.Where(x => x.ModelElement == element).ToList(), diagram));
		}

		/// <summary>
		/// Reads the project again when commands ran while the window was in the background.
		/// </summary>
		public void TryToUpdate()
		{
			if (updateOnActivation)
			{
				updateOnActivation = false;
				UpdateContent();
			}
		}

		private void Project_CommandChanged(object sender, CommandEventArgs e)
		{
			Form parent = ParentForm;
			if (parent != null && parent.MdiParent != null && parent.MdiParent.ActiveMdiChild == parent)
				UpdateContent();
			else
				updateOnActivation = true;
		}

		private void UpdateContent()
		{
			grid.Clear();
			if (project == null)
				return;

			List<Diagram> diagrams = project.GetAllDiagrams();
			// The empty row is the fixed header row, the first column the fixed column of names.
			grid.AddRow(false);
			grid.AddColumn(string.Empty, string.Empty);
			grid.FixedRows = 1;
			grid.FixedColumns = 1;
			foreach (Diagram diagram in diagrams)
			{
				var column = grid.AddColumn(diagram.Uid, diagram.Name);
				column.Type = typeof(bool);
				column.EditorType = ValueEditorType.CheckBox;
			}

			foreach (IModelElement element in project.GetElements(true, true, true))
			{
				var values = new List<object> { element.Name };
				values.AddRange(diagrams.Select(d => (object)d.AllElements.Any(x => x.ModelElement == element)));
				grid.AddRow(values.ToArray()).Tag = element;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Project = null;
			base.Dispose(disposing);
		}
	}
}
