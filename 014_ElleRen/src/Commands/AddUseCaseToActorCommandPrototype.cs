/*
 * Adds a use case to the right of a selected actor and joins the two with an association. The
 * prototype holds only the target entity, the diagram and the control. Each Execute builds a fresh
 * AddUseCaseToActorCommand through GetNewInstance, runs it and returns that new instance. The
 * concrete command places the use case, adds it and the association to the diagram, records both,
 * and replays that record for Undo and Redo.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Commands.ContextCommands;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    public class AddUseCaseToActorCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype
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

        public AddUseCaseToActorCommandPrototype(ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl ) : base(item)
        {
            this.diagram = diagram;
            DiagramControl = diagramControl;
        }

        /// <summary>
        /// Returns the result of the new command, which is the new command itself and not this
        /// prototype. The prototype keeps no created items, so it can run repeatedly, each time
        /// giving its own undoable instance.
        /// </summary>
        public override Command Execute()
        {
            return GetNewInstance().Execute();
        }

        /// <summary>
        /// The prototype has nothing to reverse, because undo and redo belong to the instance that
        /// Execute returns, and both calls throw NotImplementedException here.
        /// </summary>
        public override void Undo()
        {
            throw new System.NotImplementedException("Prototype of a command cannot be undone.");
        }

        public override void Redo()
        {
            throw new System.NotImplementedException("Prototype of a command cannot be redone.");
        }


        public Command GetNewInstance()
        {
            // Parameter must be a ConcreteEntity, otherwise the cast throws InvalidCastException.
            return new AddUseCaseToActorCommand(((ConcreteEntity) Parameter), diagram, DiagramControl);
        }
    }

    public class AddUseCaseToActorCommand : Command, IDiagramItemLifeCycleCommand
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

        /// <summary>
        /// Holds the use case first and the association second, in the order they were added.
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

        public AddUseCaseToActorCommand(ConcreteEntity item, Diagram diagram, IContextCommandDiagramControl diagramControl) : base(item)
        {
            this.diagram = diagram;
            DiagramControl = diagramControl;
        }

        public override Command Execute()
        {
            UmlUseCase umlClass = new UmlUseCase(diagram.Project, diagram.Project.GetDefaultName(typeof(UmlUseCase), ""));
            // The item is created with an empty rectangle, and its width and height are reused for
            // every candidate spot.
            ConcreteEntity useCaseItem = (ConcreteEntity)umlClass.CreateDiagramElement(System.Drawing.RectangleF.Empty);
            RectangleF newBounds;
            // Candidate spots sit 100 units right of the actor and shift vertically by 0, 10, -20,
            // 30, -40 and so on, alternating above and below. The first spot the diagram reports
            // as empty is kept.
            int adjustment = 0;
            do
            {
                // Vertical centring: an actor at Y 50 with height 80 and a use case of height 40
                // give a first candidate at Y 50 + (80 - 40) / 2 = 70.
                newBounds = new RectangleF(DiagramItem.Bounds.Right + 100, DiagramItem.Bounds.Y + (DiagramItem.Bounds.Height - useCaseItem.Bounds.Height) / 2 + adjustment, useCaseItem.Bounds.Width, useCaseItem.Bounds.Height);
                if (adjustment > 0)
                {
                    adjustment = (-adjustment) - 10;
                }
                else
                {
                    adjustment = (-adjustment) + 10;
                }
            } while (!diagram.IsEmptySpace(newBounds));
            useCaseItem.Bounds = newBounds;

            Diagram.AddItem(useCaseItem);
            createdItems.Add(useCaseItem);

            UmlAssociation association = new UmlAssociation(diagram.Project, "");
            // The relation type is set before the association is wrapped in its diagram item.
            association.RelationType = UmlRelationType.Association;
            ConcreteRelation relationshipItem = new ConcreteUmlRelation(association);
            // The association runs from the new use case to the actor, and UpdatePoints comes
            // after both ends are assigned.
            relationshipItem.FromItem = useCaseItem;
            relationshipItem.ToItem = (ConcreteEntity) DiagramItem;
            relationshipItem.UpdatePoints();

            Diagram.AddItem(relationshipItem);
            createdItems.Add(relationshipItem);

            // Only the use case is reported to the control, not the association.
            DiagramControl.NotifyNewItemCreated(useCaseItem);
            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in createdItems)
            {
                // Removes the same item objects that Execute added, and Redo adds them back
                // unchanged.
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
