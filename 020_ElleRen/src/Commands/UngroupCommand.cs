/*
 * Dissolves each ElementGroup in the list: its members are added to the diagram directly, then the
 * group is removed from the diagram and detached from its parent. Items that are not groups are
 * skipped. Undo reverses the steps, removing the members and then reattaching and re-adding the
 * group. The group keeps its Items list throughout, so the same members are used on every undo and
 * redo.
 */
using System.Collections.Generic;
using ElleRen.Commands.CommandCategories;
using ElleRen.Projecting;
using ElleRen.DiagramItems;

namespace ElleRen.Commands
{
    public class UngroupCommand : GroupCommand<ConcreteDiagramItem>, IDiagramItemLifeCycleCommand
    {
        private Diagram diagram;

        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public UngroupCommand(List<ConcreteDiagramItem> items, Diagram diagram): base(items)
        {
            this.diagram = diagram;
        }

        public override Command Execute()
        {
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                if (item is ElementGroup)
                {
                    List<ConcreteDiagramItem> groupedItems = ((ElementGroup)item).Items;
                    foreach (ConcreteDiagramItem groupedItem in groupedItems)
                    {
                        diagram.AddItem(groupedItem, true);
                    }
                    // The group is removed only after all its members are in the diagram, so the
                    // members never leave the diagram at any point.
                    diagram.RemoveItem(item.Uid);
                    item.RemoveFromParent();
                }
            }

            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                if (item is ElementGroup)
                {
                    List<ConcreteDiagramItem> groupedItems = ((ElementGroup)item).Items;
                    foreach (ConcreteDiagramItem groupedItem in groupedItems)
                    {
                        diagram.RemoveItem(groupedItem.Uid);
                    }
                    // This runs in the reverse order of Execute: Execute removes the item from the
                    // diagram and then from its parent, while Undo reattaches it to the parent and
                    // then adds it to the diagram.
                    item.AddToParent();
                    diagram.AddItem(item, true);
                }
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
