/*
 * Adds a new UML class below the selected entity and links it to that entity with a
 * generalization, as one undoable command. Execute creates the class and searches for a free spot
 * under the parent. It then adds the class and the relation to the diagram and records both in
 * createdItems. Undo and Redo replay that list against the diagram, so Execute must run before
 * either of them.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Commands.CommandCategories;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.DiagramItems.Concrete;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;
using ElleRen.Visualisation;

namespace ElleRen.Commands
{
    public class AddSubClassCommand : Command, IDiagramItemLifeCycleCommand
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
        /// Parameter holds the entity passed to the constructor, and each read casts it again.
        /// </summary>
        public ConcreteDiagramItem DiagramItem
        {
            get
            {
                return ((ConcreteDiagramItem) Parameter);
            }
        }

        /// <summary>
        /// Items are added in creation order, class first and relation second, and Undo and Redo
        /// walk the list in that same order.
        /// </summary>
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

        public AddSubClassCommand(ConcreteEntity item, Diagram diagram, IContextCommandDiagramControl diagramControl) : base(item)
        {
            this.diagram = diagram;
            DiagramControl = diagramControl;
        }

        public override Command Execute()
        {
            UmlClass umlClass = new UmlClass(diagram.Project, diagram.Project.GetDefaultName(typeof(UmlClass), ""));
            // The item is created with an empty rectangle, and only its width and height are read
            // afterwards, to size each candidate spot.
            ConcreteEntity classItem = (ConcreteEntity)umlClass.GetConcreteItem(System.Drawing.RectangleF.Empty);
            RectangleF newBounds;
            // Candidate spots sit 100 units below the parent's bottom edge and shift sideways by
            // offsets 0, 10, -20, 30, -40 and so on. Each step flips the sign and grows the size
            // by 10, and the loop stops at the first spot the diagram reports as empty space.
            int adjustment = 0;
            do
            {
                // The new class is centred under the parent before the offset is applied: a parent
                // at X 100 with width 200 and a class width of 120 give a first candidate at X 100
                // + (200 - 120) / 2 = 140.
                newBounds = new RectangleF(DiagramItem.Bounds.X + adjustment + (DiagramItem.Bounds.Width - classItem.Bounds.Width) / 2, DiagramItem.Bounds.Bottom + 100, classItem.Bounds.Width, classItem.Bounds.Height);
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

            //Create Link to Super Entity
            UmlGeneralization generalization = new UmlGeneralization(diagram.Project, "");
            // The relation runs from the new subclass to the parent entity, and UpdatePoints is
            // called only after both ends are set, so the line uses the final positions.
            ConcreteRelation relationshipItem = new ConcreteUmlGeneralization(generalization);
            relationshipItem.FromItem = classItem;
            relationshipItem.ToItem = (ConcreteEntity) DiagramItem;
            relationshipItem.UpdatePoints();

            Diagram.AddItem(relationshipItem);
            createdItems.Add(relationshipItem);

            // Only the class item is reported to the control, not the relation.
            DiagramControl.NotifyNewItemCreated(classItem);
            // Returns itself, the instance whose createdItems list Undo and Redo use.
            return this;
        }

        public override void Undo()
        {
            // Removes the items by their Uid, in the order they were created.
            foreach (ConcreteDiagramItem item in createdItems)
            {
                Diagram.RemoveItem(item.Uid);
            }
        }

        public override void Redo()
        {
            // Re-adds the same item objects that Execute created instead of building new ones, so
            // they keep their identity across undo and redo.
            foreach (ConcreteDiagramItem item in createdItems)
            {
                Diagram.AddItem(item);
            }
        }
    }
}
