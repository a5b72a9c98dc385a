/*
 * Creates a new UML class above an existing one and links the existing class to it with a
 * generalization. The new class copies the existing class's visibility and composite-structure
 * flag and takes the project's default name. Its position is searched row by row, moving sideways
 * first and then shifting vertically. The class and the relation are both added as created
 * elements, the diagram control is notified of the class, and the class is returned.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.Commands
{
    public class AddSuperClassCommand : ContextCommands.DiagramCreationCommand, Commands.CommandCategories.IDiagramItemLifeCycleCommand
    {
        private ConcreteUmlClass umlClass;

        public ConcreteUmlClass UmlClass
        {
            get { return umlClass; }
        }

        public AddSuperClassCommand(ConcreteUmlClass umlClass, Projecting.Diagram diagram, ContextCommands.IContextCommandDiagramControl diagramControl)
            : base(diagram, diagramControl)
        {
            this.umlClass = umlClass;
        }

        protected override Projecting.IConcreteDiagramElement SpecificExecute()
        {
            var concreteClass = new DiagramItems.UmlObjects.UmlClass(Diagram.Project, "").CreateTypedDiagramElement(RectangleF.Empty);
            concreteClass.ModelElement.ProjectVisibility = UmlClass.ModelElement.ProjectVisibility;
            concreteClass.ModelElement.AllowCompositeStructure = UmlClass.ModelElement.AllowCompositeStructure;

            var name = Diagram.Project.GetDefaultName(concreteClass.ModelElement);
            concreteClass.Name = name;

            var bounds = new RectangleF();
            int xVariation = 0;
            // Holds the vertical shift, which changes only after a full sideways sweep and
            // alternates in steps of 50: 0, 50, -100, 150, and so on.
            int yVariation = 0;
            do
            {
                // The bottom edge sits 100 units above the existing class's top, adjusted by
                // yVariation. For example, with existing Y 300, new height 80 and yVariation 50, Y
                // is 300 - 80 - 100 + 50 = 170.
                bounds = new RectangleF(UmlClass.Bounds.X + xVariation - (UmlClass.Bounds.Width - concreteClass.Bounds.Width) / 2,
                    UmlClass.Bounds.Y - concreteClass.Bounds.Height - 100 + yVariation, concreteClass.Bounds.Width, concreteClass.Bounds.Height);

                // The sideways offset follows the sequence 0, 10, -20, 30 and so on, as in
                // AddSubClassCommand.
                if (xVariation > 0)
                    xVariation = -xVariation - 10;
                else
                    xVariation = -xVariation + 10;

                // The sweep ends after offset -1000 has been tried, because the next value, 1010,
                // exceeds the limit. That gives 101 positions per row before x resets to 0 and the
                // row moves.
                if (Math.Abs(xVariation) > 1000)
                {
                    xVariation = 0;
                    if (yVariation > 0)
                        yVariation = -yVariation - 50;
                    else
                        yVariation = -yVariation + 50;
                }

            } while (Diagram.IsEmptySpace(bounds) == false);

            concreteClass.Bounds = bounds;
            this.AddCreatedElement(concreteClass);

            var relation = new DiagramItems.UmlObjects.ConcreteUmlGeneralization(new DiagramItems.UmlObjects.UmlGeneralization(Diagram.Project, ""){ProjectVisibility = UmlClass.ModelElement.ProjectVisibility});
            // The relation runs from the existing class to the new one, so the existing class
            // becomes the specializing side.
            relation.FromItem = umlClass;
            relation.ToItem = concreteClass;
            relation.UpdatePoints();
            this.AddCreatedElement(relation);

            // The diagram control is notified of the class only, with the flag set to true.
            DiagramControl.NotifyNewItemCreated(concreteClass, true);

            return concreteClass;
        }
    }
}
