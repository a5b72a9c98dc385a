using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Makes the dropped element the representing element of a field (the type of an attribute,
    /// say).
    /// </summary>
    public class DropElementToFieldCommand : DropElementCommand
    {
        private readonly IConcreteDiagramElement element;

        public IElementField Field => (IElementField)Parameter;

        public DropElementToFieldCommand(IElementField field, IConcreteDiagramElement element) : base(field)
        {
            this.element = element;
        }

        protected override DropElementResult Drop()
        {
            return Field.DropElementToThisField(element);
        }
    }
}
