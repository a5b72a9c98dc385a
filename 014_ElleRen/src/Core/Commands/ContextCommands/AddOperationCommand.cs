using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Types;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a new operation to the element's model (or one of its compartments), optionally with a
    /// name, a stereotype and parameters (a constructor, say), and tells the diagram control,
    /// which starts editing it. Undo and redo remove and add the same operation.
    /// </summary>
    public class AddOperationCommand : ChangeTrackedCommand
    {
        private readonly IConcreteDiagramElement item;
        private readonly IElementWithOperations modelElement;
        private readonly IContextCommandDiagramControl diagramControl;
        private readonly VisibilityType visibility;
        private readonly string name;
        private readonly Stereotype stereotype;
        private readonly List<OperationParameter> parameters;
        private OperationField createdOperation;

        public IConcreteDiagramElement Item => item;

        public OperationField CreatedOperation => createdOperation;

        public AddOperationCommand(IConcreteDiagramElement item, IElementWithOperations modelElement,
            IContextCommandDiagramControl diagramControl, VisibilityType visibility, string name = null,
            Stereotype stereotype = null, List<OperationParameter> parameters = null)
            : base(modelElement)
        {
            this.item = item;
            this.modelElement = modelElement;
            this.diagramControl = diagramControl;
            this.visibility = visibility;
            this.name = name;
            this.stereotype = stereotype;
            this.parameters = parameters;
        }

        protected override void SpecificExecute()
        {
            // With two operations the default name is "NewOperation3".
            createdOperation = new OperationField(name ?? "NewOperation" + (modelElement.Operations.Count + 1))
            {
                Visibility = visibility
            };
            if (stereotype != null)
                createdOperation.AddStereotype(stereotype);
            if (parameters != null)
            {
                foreach (OperationParameter parameter in parameters)
                    createdOperation.AddParameter(parameter);
            }
            modelElement.AddOperation(createdOperation);
            diagramControl?.NotifyNewItemCreated(item, createdOperation);
        }

        protected override void SpecificUndo()
        {
            modelElement.RemoveOperation(createdOperation);
        }

        protected override void SpecificRedo()
        {
            modelElement.AddOperation(createdOperation);
        }
    }
}
