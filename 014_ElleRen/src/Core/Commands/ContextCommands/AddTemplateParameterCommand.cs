using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a template parameter at the end of a class's list and lets the diagram control start
    /// editing it.
    /// </summary>
    public class AddTemplateParameterCommand : ChangeTrackedCommand
    {
        private readonly ConcreteUmlClass umlClass;
        private readonly IContextCommandDiagramControl diagramControl;
        private UmlTemplateParameter createdParameter;

        public ConcreteUmlClass UmlClass => umlClass;

        public AddTemplateParameterCommand(ConcreteUmlClass umlClass, IContextCommandDiagramControl diagramControl)
            : base(umlClass.ModelElement)
        {
            this.umlClass = umlClass;
            this.diagramControl = diagramControl;
        }

        protected override void SpecificExecute()
        {
            // With two template parameters the default name is "T3".
            createdParameter = new UmlTemplateParameter("T" + (umlClass.ModelElement.TemplateParameters.Count + 1));
            SpecificRedo();
            diagramControl?.NotifyNewItemCreated(umlClass, createdParameter);
        }

        protected override void SpecificUndo()
        {
            umlClass.ModelElement.RemoveTemplateParameter(createdParameter);
            umlClass.InvalidateLayout();
        }

        protected override void SpecificRedo()
        {
            umlClass.ModelElement.AddTemplateParameter(createdParameter);
            umlClass.InvalidateLayout();
        }
    }
}
