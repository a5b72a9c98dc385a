using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Makes the dropped element the representing element of another element (the model of a
    /// list box, the definition of a usage, say).
    /// </summary>
    public class DropElementToAnotherElementCommand : DropElementCommand
    {
        private readonly IConcreteDiagramElement element;

        public IConcreteDiagramElement Target => (IConcreteDiagramElement)Parameter;

        public DropElementToAnotherElementCommand(IConcreteDiagramElement target, IConcreteDiagramElement element) : base(target)
        {
            this.element = element;
        }

        protected override DropElementResult Drop()
        {
            return Target.DropElementToThisElement(element);
        }
    }
}
