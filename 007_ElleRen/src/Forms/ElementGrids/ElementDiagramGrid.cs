using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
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
			Controls.Add(grid);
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
				grid.AddColumn(diagram.Uid, diagram.Name).Type = typeof(bool);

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
