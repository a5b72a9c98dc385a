/*
 * Builds, on each GetNewInstance call, a new AddTemplateParameterCommand for the stored UML class
 * and diagram control; the constructor only accepts a ConcreteUmlClass, so the cast back from
 * Parameter matches the type it was given.
 */
namespace ElleRen.Core.Commands.ContextCommands
{
    using DiagramItems.UmlObjects;

    public class AddTemplateParameterCommandPrototype : PrototypeCommand, ICommandPrototype
    {
        private IContextCommandDiagramControl diagramControl;

        public AddTemplateParameterCommandPrototype(ConcreteUmlClass item,
            IContextCommandDiagramControl diagramControl)
            : base(item)
        {
            this.diagramControl = diagramControl;
        }
        #region ICommandPrototype Members

        public override Command GetNewInstance()
        {
            return new AddTemplateParameterCommand((ConcreteUmlClass)Parameter, diagramControl);
        }
        #endregion
    }
}
