/*
 * Groups diagram elements into a new ElementGroup, with undo and redo. Execute builds the group
 * from the items sorted by OrderIndex and adds its model element to the project and the group to
 * the diagram. If the items share exactly one outside container, the group moves into it. The
 * items then leave the diagram and their parents and are re-registered with their model elements.
 * Undo reverses these steps, and Redo repeats them with the same group and the container saved by
 * Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.ConcreteDiagramItemCommands;

namespace ElleRen.Core.Commands
{
	public class CreateGroupCommand : GroupCommand<IConcreteDiagramElement>, IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
	{
		private Diagram diagram;
		public Diagram Diagram
		{
			get { return diagram; }
		}

		private ElementGroup newGroup;
		public ElementGroup NewGroup
		{
			get { return newGroup; }
		}

		public IList<IConcreteDiagramElement> CreatedElements
		{
			// Builds a new one-item list on each read; the item is null before Execute has run.
			get { return new List<IConcreteDiagramElement> { newGroup }; }
		}

		public CreateGroupCommand(IEnumerable<IConcreteDiagramElement> items, Diagram diagram)
			: base(OrderItems(items))
		{
			this.diagram = diagram;
		}

		/// <summary>
		/// Sorts before the base class stores the items, so the group gets them in OrderIndex
		/// order; indexes 5, 2, 9 become 2, 5, 9.
		/// </summary>
		private static List<IConcreteDiagramElement> OrderItems(IEnumerable<IConcreteDiagramElement> items)
		{
			return items.OrderBy(x => x.OrderIndex).ToList();
		}

		public override Command Execute()
		{
			Project project = this.diagram.Project;
			newGroup = new ElementGroup(project, "Group", false, Items.Items);
			// the group's model element stands in the project, which saves it (Undo takes it away)
			project.AddElement(newGroup.ModelElement);

			Diagram.AddElement(newGroup);

			// Takes the containers of items whose container is not itself grouped. With items A,
			// B, D, where A and B sit in C and D sits in A, D is skipped and the result is just C.
			// Top-level items add null.
			List<IConcreteDiagramElement> containers = Items.Items.Where(x => !Items.Items.Contains(x.Container)).Select(x => x.Container).Distinct().ToList();
			// A mix of containers, or a null one from top-level items, leaves the group without a
			// container.
			if (containers.Count == 1 && containers.Single() != null)
			{
				container = containers.Single();
				newGroup.Container = container;
			}

			foreach (IConcreteDiagramElement item in Items.Items)
			{
				Diagram.RemoveItem(item);
				item.RemoveFromParent();
			}

			foreach (var item in Items.Items)
			{
				if (item.ModelElement != null)
					item.ModelElement.RegisterConcreteItem(item);
			}

			return this;
		}

		/// <summary>
		/// Saved by Execute so Redo can give the group back the container that Undo cleared.
		/// </summary>
		IConcreteDiagramElement container;

		public override void Undo()
		{
			foreach (var item in Items.Items)
			{
				item.AddToParent();
				diagram.AddElement(item, true);
			}

			diagram.RemoveItem(newGroup);
			diagram.Project.RemoveItem(newGroup.ModelElement);

			// Only a group that Execute placed in a container has to be taken out of it again.
			if (newGroup.Container != null)
			{
				newGroup.Container.RemoveNestedElement(newGroup);
				newGroup.Container = null;
			}
		}

		public override void Redo()
		{
			Diagram.Project.AddElement(newGroup.ModelElement);
			Diagram.AddElement(newGroup);

			foreach (IConcreteDiagramElement item in Items.Items)
			{
				Diagram.RemoveItem(item);
				item.RemoveFromParent();
			}

			foreach (var item in Items.Items)
			{
				if (item.ModelElement != null)
					item.ModelElement.RegisterConcreteItem(item);
			}

			newGroup.Container = container;
		}
	}
}
