/*
 * Holds what an add-attribute action needs: the diagram entity, the model element that owns
 * attributes, the diagram control and the visibility for the new attribute. GetNewInstance packs
 * these into a fresh AddAttributeCommand on every call, so one prototype can serve repeated
 * additions with the same settings.
 */
namespace ElleRen.Core.Commands.ContextCommands
{
    using DiagramItems.Concrete;
    using Projecting;
    using Types;
    using DiagramItems.Fields;

    public class AddAttributeCommandPrototype : PrototypeCommand, ICommandPrototype
    {
        private IContextCommandDiagramControl diagramControl;
        private VisibilityType visibilityType;
        private IElementWithAttributes modelElement;

        public AddAttributeCommandPrototype(
            ConcreteEntity item,
            IElementWithAttributes modelElement,
            IContextCommandDiagramControl diagramControl,
            VisibilityType visibility)
            : base(item)
        {
            this.diagramControl = diagramControl;
            this.visibilityType = visibility;
            this.modelElement = modelElement;
        }

        #region ICommandPrototype Members

        public override Command GetNewInstance()
        {
            return new AddAttributeCommand((ConcreteEntity)Parameter, modelElement, diagramControl, visibilityType);
        }
        #endregion
    }
}
