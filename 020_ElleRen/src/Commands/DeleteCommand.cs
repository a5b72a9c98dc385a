/*
 * Removes a group of concrete items, along with their children, from a diagram and supports undo
 * by putting the same item objects back, while redo simply runs the removal again.
 */
using System;
using System.Collections.Generic;
using ElleRen.Commands.CommandCategories;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    public class DeleteCommand : GroupCommand<ConcreteDiagramItem>, IDiagramItemLifeCycleCommand
    {
        private Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public DeleteCommand(List<ConcreteDiagramItem> items, Diagram diagram) : base(items)
        {
            this.diagram = diagram;
        }
        
        public override Command Execute()
        {
            // Items is the group held by the base class; for each item the children leave the
            // diagram before the item itself, and Undo restores them in the reverse order.
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                item.RemoveChildrenFromDiagram(diagram);
                
                diagram.RemoveItem(item.Uid);
                item.RemoveFromParent();
                
                if (item is IDisposable)
                {
                    ((IDisposable)item).Dispose();
                }
            }
            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                item.AddChildrenToDiagram(diagram);
                
                item.AddToParent();
                // Undo re-adds the very objects that Execute removed, so no copies of the items
                // are kept by the command.
                diagram.AddItem(item, true);
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
