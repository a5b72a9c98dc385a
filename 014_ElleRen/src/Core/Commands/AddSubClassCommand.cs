/*
 * Creates a new UML class under an existing one and connects the two with a generalization. The
 * new class copies the existing class's project visibility and composite-structure flag and
 * receives the project's default name. It is then moved sideways in growing steps until
 * IsEmptySpace accepts its bounds. Both the class and the relation are registered through
 * AddCreatedElement, and the class is returned as the result.
 */
using System.Drawing;

namespace ElleRen.Core.Commands
{
    public class AddSubClassCommand : ContextCommands.DiagramCreationCommand, Commands.CommandCategories.IDiagramItemLifeCycleCommand
    {
        /// <summary>
        /// Holds the existing class that the new class is placed under and linked to.
        /// </summary>
        private ConcreteUmlClass umlClass;

        public ConcreteUmlClass UmlClass
        {
            get { return umlClass; }
        }

        public AddSubClassCommand(ConcreteUmlClass umlClass, Projecting.Diagram diagram, ContextCommands.IContextCommandDiagramControl diagramControl)
            : base(diagram, diagramControl)
        {
            this.umlClass = umlClass;
        }

        protected override Projecting.IConcreteDiagramElement SpecificExecute()
        {
            // The element starts at RectangleF.Empty, but its Width and Height are read back
            // below, so only its position is chosen here.
            var concreteClass = new DiagramItems.UmlObjects.UmlClass(Diagram.Project, "").CreateTypedDiagramElement(RectangleF.Empty);
            concreteClass.ModelElement.ProjectVisibility = UmlClass.ModelElement.ProjectVisibility;
            concreteClass.Name = Diagram.Project.GetDefaultName(concreteClass.ModelElement);
            concreteClass.ModelElement.AllowCompositeStructure = UmlClass.ModelElement.AllowCompositeStructure;

            var bounds = new RectangleF();
            int variation = 0;
            do
            {
                // The top edge sits 100 units below the existing class's bottom. For example, with
                // existing X 50, width 200, new width 120 and offset 10, X is 50 + 10 - 40 = 20.
                bounds = new RectangleF(UmlClass.Bounds.X + variation - (UmlClass.Bounds.Width - concreteClass.Bounds.Width) / 2,
                    UmlClass.Bounds.Bottom + 100, concreteClass.Bounds.Width, concreteClass.Bounds.Height);
                
                // Flipping the sign and adding 10 to the magnitude makes the passes try offsets 0,
                // 10, -20, 30, -40 and so on. The loop ends only when IsEmptySpace accepts the
                // bounds.
                if(variation > 0)
                    variation = -variation - 10;
                else
                    variation = -variation + 10;

            } while (Diagram.IsEmptySpace(bounds) == false);

            concreteClass.Bounds = bounds;
            this.AddCreatedElement(concreteClass);

            // The relation copies the existing class's visibility and runs from the new class to
            // the existing one. UpdatePoints is called only after both ends are set.
            var relation = new DiagramItems.UmlObjects.ConcreteUmlGeneralization(new DiagramItems.UmlObjects.UmlGeneralization(Diagram.Project, ""){ProjectVisibility = UmlClass.ModelElement.ProjectVisibility});
            relation.FromItem = concreteClass;
            relation.ToItem = UmlClass;
            relation.UpdatePoints();
            this.AddCreatedElement(relation);

            return concreteClass;
        }
    }
}
