/*
 * Deletes diagrams from a project, with undo. Execute saves each diagram's folder and removes the
 * diagram from the project. It also strips the diagram from each model element that lists it as
 * associated and remembers those elements. Undo adds each diagram back to its saved folder and
 * restores the associations. Redo simply runs Execute again.
 */
using System.Linq;
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.ConcreteDiagramItemCommands;

namespace ElleRen.Core.Commands
{
	public class DeleteDiagramCommand : GroupCommand<Diagram>, IProjectItemLifeCycleCommand, IProjectTreeChangeCommand
	{
		private Project project;
		public Project Project
		{
			get { return project; }
		}

		/// <summary>
		/// For each diagram, the model elements that lost their association to it. Undo clears
		/// this, so the Execute run by Redo can add the same keys again without Dictionary.Add
		/// throwing.
		/// </summary>
		private Dictionary<Diagram, List<IModelElement>> associations = new Dictionary<Diagram, List<IModelElement>>();
		/// <summary>
		/// For each diagram, the folder it sat in, so Undo can put it back there.
		/// </summary>
		private Dictionary<Diagram, Folder> models = new Dictionary<Diagram, Folder>();

		public DeleteDiagramCommand(List<Diagram> items, Project project)
			: base(items)
		{
			this.project = project;
		}

		public override Command Execute()
		{
			models.Clear();

			foreach (Diagram item in Items.Items)
			{
				// A diagram listed twice makes Dictionary.Add throw ArgumentException.
				models.Add(item, item.Folder);

				associations.Add(item, new List<IModelElement>());

				project.RemoveDiagram(item);

				// The loop walks a copy, because RemoveAssociatedDiagram changes the elements'
				// associated diagrams during the iteration.
				foreach (IModelElement element in project.FindModelElements(x => x.AssociatedDiagrams.Contains(item)).ToList())
				{
					element.RemoveAssociatedDiagram(item);
					associations[item].Add(element);
				}
			}

			return this;
		}

		public override void Undo()
		{
			foreach (Diagram item in Items.Items)
			{
				models[item].AddDiagram(item);
			}

			foreach (KeyValuePair<Diagram, List<IModelElement>> item in associations)
			{
				Diagram diagram = item.Key;
				foreach (var entry in item.Value)
				{
					entry.AddAssociatedDiagram(diagram);
				}
			}

			associations.Clear();
		}

		public override void Redo()
		{
			this.Execute();
		}
	}
}
