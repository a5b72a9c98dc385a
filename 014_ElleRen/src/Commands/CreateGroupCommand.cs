/*
 * Groups a list of concrete diagram items into a new ElementGroup and supports undo. Execute
 * builds the group in the diagram's project from the items and adds it to the diagram. It then
 * removes each item from the diagram and detaches it from its parent. Undo re-attaches and re-adds
 * each item before removing the group, and Redo reruns Execute, which creates a fresh group
 * object.
 */
using System.Collections.Generic;

using ElleRen.Utils;
using ElleRen.Projecting;
using ElleRen.DiagramItems;
using ElleRen.Commands.CommandCategories;

namespace ElleRen.Commands
{
    public class CreateGroupCommand : GroupCommand<ConcreteDiagramItem>, IDiagramItemLifeCycleCommand
    {
        private Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        ElementGroup newGroup;

        public CreateGroupCommand(List<ConcreteDiagramItem> items, Diagram diagram)
            : base(items)
        {
            this.diagram = diagram;
        }

        public override Command Execute()
        {
            Project selectedProject = this.diagram.Project;

            newGroup = new ElementGroup(selectedProject, "Group", Items.Items);
            Diagram.AddItem(newGroup);

            foreach (ConcreteDiagramItem item in Items.Items)
            {
                Diagram.RemoveItem(item.Uid);
                item.RemoveFromParent();
            }

            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                item.AddToParent();
                diagram.AddItem(item, true);
            }

            // Relies on newGroup having been set by an earlier Execute or Redo, since the group is
            // removed by its Uid.
            diagram.RemoveItem(newGroup.Uid);
        }

        public override void Redo()
        {
            this.Execute();
        }
    }
}
