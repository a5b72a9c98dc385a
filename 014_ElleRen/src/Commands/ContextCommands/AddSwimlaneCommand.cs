/*
 * Adds a swimlane next to the selected swimlane, copying its size and orientation, as an undoable
 * command. Execute creates one lane item, places it against the selected lane, adds it to the
 * diagram and records it in createdItems. Undo removes that same item and Redo adds it back.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Commands.ContextCommands;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands.ContextCommands
{
    public class AddSwimlaneCommand : Command, IDiagramItemLifeCycleCommand
    {
        private Diagram diagram;

        public Diagram Diagram
        {
            get
            {
                return diagram;
            }
            set
            {
                diagram = value;
            }
        }

        public IContextCommandDiagramControl DiagramControl
        {
            get; 
            private set;
        }

        public ConcreteDiagramItem DiagramItem
        {
            get
            {
                return ((ConcreteDiagramItem) Parameter);
            }
        }

        private List<ConcreteDiagramItem> createdItems = new List<ConcreteDiagramItem>();

        public List<ConcreteDiagramItem> CreatedItems
        {
            get
            {
                return createdItems;
            }
            set
            {
                createdItems = value;
            }
        }

        public AddSwimlaneCommand(ConcreteEntity item, Diagram diagram, IContextCommandDiagramControl diagramControl) : base(item)
        {
            this.diagram = diagram;
            DiagramControl = diagramControl;
        }

        public override Command Execute()
        {
            UmlSwimlane umlClass = new UmlSwimlane(diagram.Project, diagram.Project.GetDefaultName(typeof(UmlSwimlane), ""));
            ConcreteEntity classItem = (ConcreteEntity) umlClass.CreateDiagramElement(System.Drawing.RectangleF.Empty);

            // The selected item must be a ConcreteUmlSwimlane, or this cast throws
            // InvalidCastException. Vertical lanes are extended to the right and horizontal ones
            // downward, touching the edge with no gap and no check for free space. For example, a
            // vertical lane at (0, 0, 150, 600) yields a new one at (150, 0, 150, 600).
            if (((ConcreteUmlSwimlane)DiagramItem).IsVertical)
            {
                classItem.Bounds = new RectangleF(DiagramItem.Bounds.Right, DiagramItem.Bounds.Top, DiagramItem.Bounds.Width, DiagramItem.Bounds.Height);
            }
            else
            {
                classItem.Bounds = new RectangleF(DiagramItem.Bounds.Left, DiagramItem.Bounds.Bottom, DiagramItem.Bounds.Width, DiagramItem.Bounds.Height);
            }
            ((ConcreteUmlSwimlane) classItem).IsVertical = ((ConcreteUmlSwimlane) DiagramItem).IsVertical;
            Diagram.AddItem(classItem);
            createdItems.Add(classItem);

            // The control is notified only after the lane is already in the diagram.
            DiagramControl.NotifyNewItemCreated(classItem);
            return this;
        }

        public override void Undo()
        {
            // Removes only the items that Execute recorded, which for this command is the single
            // new lane.
            foreach (ConcreteDiagramItem item in createdItems)
            {
                Diagram.RemoveItem(item);
            }
        }

        public override void Redo()
        {
            foreach (ConcreteDiagramItem item in createdItems)
            {
                Diagram.AddItem(item);
            }
        }
    }
}
