/*
 * Adds a new UML class above an existing entity and links the two with a generalization. Execute
 * slides a candidate rectangle sideways until it finds free space, adds the class and then the
 * relation to the diagram, and records both in createdItems in that order. Undo removes them by
 * Uid, and Redo re-adds the same instances in the same order, so the class is back before the
 * relation that points at it.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Commands.CommandCategories;
using ElleRen.DiagramItems.Concrete;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    public class AddSuperClassCommand : Command, IDiagramItemLifeCycleCommand
    {
        public Diagram Diagram { get; set; }

        public ConcreteDiagramItem DiagramItem
        {
            get { return (ConcreteDiagramItem) Parameter; }
        }

        public List<ConcreteDiagramItem> CreatedItems
        {
            get { return createdItems; }
            set { createdItems = value; }
        }

        private List<ConcreteDiagramItem> createdItems = new List<ConcreteDiagramItem>();

        public AddSuperClassCommand(ConcreteDiagramItem item, Diagram diagram)
            : base(item)
        {
            Diagram = diagram;
        }

        public override Command Execute()
        {
            //create class
            ConcreteEntity insertItem = (ConcreteEntity)new UmlClass(Diagram.Project, Diagram.Project.GetDefaultName(typeof(DiagramItems.UmlObjects.UmlClass), "")).GetConcreteItem(RectangleF.Empty);
            //find available place
            RectangleF rect;
            // Horizontal offset tried on each pass runs 0, 10, -20, 30, -40 and so on, alternating
            // sides and growing by 10, until Diagram.IsEmptySpace accepts the rectangle.
            int modifier = 0;
            do
            {
                RectangleF bounds = DiagramItem.Bounds;
                // The new class's bottom edge sits 100 units above the top of the existing item.
                rect = new RectangleF(bounds.X + modifier - (bounds.Width - insertItem.Bounds.Width) / 2,
                                                DiagramItem.Bounds.Y - insertItem.Bounds.Height - 100,
                                                insertItem.Bounds.Width, insertItem.Bounds.Height);
                //move it a bit
                if (modifier > 0)
                {
                    modifier = -modifier - 10;
                }
                else
                {
                    modifier = -modifier + 10;
                }
            } while (!Diagram.IsEmptySpace(rect));
            insertItem.Bounds = rect;
            //add element
            Diagram.AddItem(insertItem);
            createdItems.Add(insertItem);
            //add generalization
            var rel = new UmlGeneralization(Diagram.Project, "");
            var conRel = new ConcreteUmlGeneralization(rel);
            // The existing item is the From end and the new class is the To end; UpdatePoints runs
            // only after both ends are set.
            conRel.FromItem = (ConcreteEntity) DiagramItem;
            conRel.ToItem = insertItem;
            conRel.UpdatePoints();
            Diagram.AddItem(conRel);
            createdItems.Add(conRel);
            return this;
        }

        public override void Undo()
        {
            foreach (var item in createdItems)
            {
                Diagram.RemoveItem(item.Uid);
            }
        }

        public override void Redo()
        {
            foreach (var item in createdItems)
            {
                Diagram.AddItem(item);
            }
        }
    }
}
