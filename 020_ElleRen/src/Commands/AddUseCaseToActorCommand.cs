using System.Collections.Generic;
using System.Drawing;
using ElleRen.Commands.CommandCategories;
using ElleRen.DiagramItems.Concrete;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    /// <summary>
    /// Execute never returns the prototype itself. It returns a fresh AddUseCaseToActorCommand that
    /// has already run, and only that command can be undone.
    /// </summary>
    public class AddUseCaseToActorCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype
    {
        // Need the diagram to add the new use case to
        private Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public AddUseCaseToActorCommandPrototype(ConcreteDiagramItem item, Diagram diagram) : base(item)
        {
            this.diagram = diagram;
        }

        public override Command Execute()
        {
            // All necessary info can be given in the contstructor call. No
            // need to do anything here exception to get a new instance.
            return GetNewInstance().Execute();
        }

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
            // Parameter must be a ConcreteEntity, or this cast throws.
            return new AddUseCaseToActorCommand((ConcreteEntity) Parameter, diagram);
        }
    }

    public class AddUseCaseToActorCommand : Command, IDiagramItemLifeCycleCommand
    {
        // Need the diagram to add the new use case to
        private Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public ConcreteDiagramItem DiagramItem
        {
            get { return (ConcreteDiagramItem)Parameter; }
        }

        // The diagram items created (use case and relation)
        private List<ConcreteDiagramItem> createdItems = new List<ConcreteDiagramItem>();
        public List<ConcreteDiagramItem> CreatedItems
        {
            get { return createdItems; }
            set { createdItems = value; }
        }

        public AddUseCaseToActorCommand(ConcreteEntity item, Diagram diagram) : base(item)
        {
            this.diagram = diagram;
        }

        public override Command Execute()
        {
            // Create the new use case
            string name = Diagram.Project.GetDefaultName(typeof (UmlUseCase), "");
            // Built with empty bounds; only its width and height are used below, and the position
            // is set after the free-space search.
            ConcreteEntity newUseCase = (ConcreteEntity) new UmlUseCase(diagram.Project, name).GetConcreteItem(RectangleF.Empty);
            
            // Get the bounds for a new empty space to the right of the actor
            RectangleF newBounds;
            int changeX = 0;
            // Keeps X at 100 right of the actor and moves Y until the spot is free. The offsets go
            // 0, +10, -20, +30, -40 and so on, alternating sides. The loop ends only when an empty
            // space is found.
            do
            {
                RectangleF actorBounds = DiagramItem.Bounds;
                // Centres the use case vertically on the actor. For example, actor Y 50 and height
                // 80 with use case height 40 gives Y 70 before the offset.
                newBounds =
                        new RectangleF(actorBounds.Right + 100,
                                       DiagramItem.Bounds.Y + (DiagramItem.Bounds.Height - newUseCase.Bounds.Height) / 2 + changeX,
                                       newUseCase.Bounds.Width,
                                       newUseCase.Bounds.Height);
                
                // Get a new change
                if (changeX > 0)
                {
                    changeX = -changeX - 10;
                }
                else
                {
                    changeX = -changeX + 10;
                }

            } while (!diagram.IsEmptySpace(newBounds));

            // Now have a good place for the use case so set the bounds now
            newUseCase.Bounds = newBounds;
            
            // Now add the new use case to the diagram
            Diagram.AddItem(newUseCase);
            // The use case is listed before the relation, and Undo and Redo walk this list in that
            // order.
            createdItems.Add(newUseCase);

            // Get a new relation
            ConcreteUmlRelation relation =
                    new ConcreteUmlRelation(new UmlRelationship(diagram.Project, "") { RelationType = UmlRelationType.Association });
            // Both ends are set before UpdatePoints so that the points run between the two items.
            relation.FromItem = newUseCase;
            relation.ToItem = (ConcreteEntity) DiagramItem;
            relation.UpdatePoints();

            // Add the relation and return this
            Diagram.AddItem(relation);
            createdItems.Add(relation);
            return this;
        }

        public override void Undo()
        {
            // Removes only what Execute created; the actor stays on the diagram.
            foreach (ConcreteDiagramItem item in createdItems)
            {
                Diagram.RemoveItem(item.Uid);
            }
        }

        public override void Redo()
        {
            // Re-adds the same objects that Execute created; no new ones are made.
            foreach (ConcreteDiagramItem item in createdItems)
            {
                Diagram.AddItem(item);
            }
        }
    }
}
