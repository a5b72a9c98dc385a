/*
 * Adds a new use case to the right of the selected item and links it back with an extend relation,
 * as one undoable command. Execute finds a free spot, then adds the use case and the relation to
 * the diagram and records both in createdItems. Undo and Redo replay that list, so both depend on
 * Execute having run first.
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
    public class AddUseCaseExtendCommand : Command, IDiagramItemLifeCycleCommand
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

        /// <summary>
        /// Reads the constructor's entity back from Parameter.
        /// </summary>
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

        public AddUseCaseExtendCommand(ConcreteEntity item, Diagram diagram, IContextCommandDiagramControl diagramControl) : base(item)
        {
            this.diagram = diagram;
            DiagramControl = diagramControl;
        }

        public override Command Execute()
        {
            UmlUseCase umlClass = new UmlUseCase(diagram.Project, diagram.Project.GetDefaultName(typeof(UmlUseCase), ""));
            // The empty rectangle is used only to create the item, and its width and height then
            // size each candidate spot.
            ConcreteEntity classItem = (ConcreteEntity)umlClass.CreateDiagramElement(System.Drawing.RectangleF.Empty);
            RectangleF newBounds;
            // Vertical offsets run 0, 10, -20, 30, -40 and so on, each step flipping sign and
            // growing by 10. The loop ends when the diagram reports the candidate, 100 units right
            // of the selected item, as empty space.
            int adjustment = 0;
            do
            {
                // With the selected item at Y 0 and height 100 and a new item of height 40, the
                // first candidate sits at Y (100 - 40) / 2 = 30, centred vertically.
                newBounds = new RectangleF(DiagramItem.Bounds.Right + 100, DiagramItem.Bounds.Y + (DiagramItem.Bounds.Height - classItem.Bounds.Height) / 2 + adjustment, classItem.Bounds.Width, classItem.Bounds.Height);
                if (adjustment > 0)
                {
                    adjustment = (-adjustment) - 10;
                }
                else
                {
                    adjustment = (-adjustment) + 10;
                }
            } while (!diagram.IsEmptySpace(newBounds));
            classItem.Bounds = newBounds;

            Diagram.AddItem(classItem);
            createdItems.Add(classItem);

            UmlExtend generalization = new UmlExtend(diagram.Project, "");
            // The extend relation runs from the new use case to the selected item, and
            // UpdatePoints runs once both ends are set.
            ConcreteRelation extendItem = new ConcreteUmlExtend(generalization);
            extendItem.FromItem = classItem;
            extendItem.ToItem = (ConcreteEntity) DiagramItem;
            extendItem.UpdatePoints();

            Diagram.AddItem(extendItem);
            createdItems.Add(extendItem);

            // Only the new use case is passed to the control, not the relation.
            DiagramControl.NotifyNewItemCreated(classItem);
            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in createdItems)
            {
                // Removes the items in creation order, use case before relation, and Redo re-adds
                // the same objects in that order.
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
