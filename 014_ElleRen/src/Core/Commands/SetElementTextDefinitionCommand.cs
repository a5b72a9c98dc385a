using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets an element from its text definition (the text the fast editor writes for it), through
    /// the command that the element itself gives for the text; an element without text definitions
    /// gives none and nothing changes. Undo and redo are that command's.
    /// </summary>
    public class SetElementTextDefinitionCommand : Command
    {
        private readonly string definition;
        private GarreTix.Common.Commands.Command command;

        public IModelElement Element
        {
            get { return (IModelElement)Parameter; }
        }

        public SetElementTextDefinitionCommand(IModelElement element, string definition)
            : base(element)
        {
            this.definition = definition;
        }

        public override Command Execute()
        {
            command = Element.SetByTextDefinition(definition);
            command?.Execute();
            return this;
        }

        public override void Undo()
        {
            command?.Undo();
        }

        public override void Redo()
        {
            command?.Redo();
        }
    }
}
