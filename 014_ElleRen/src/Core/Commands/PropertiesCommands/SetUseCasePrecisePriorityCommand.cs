using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the numeric priority that orders use cases of one priority of a use case.
    /// </summary>
    public class SetUseCasePrecisePriorityCommand : SetPropertyCommand<UmlUseCase, int>
    {
        public SetUseCasePrecisePriorityCommand(UmlUseCase useCase, int precisePriority)
            : base(useCase, precisePriority)
        {
        }

        protected override int Value
        {
            get { return Item.PrecisePriority; }
            set { Item.PrecisePriority = value; }
        }
    }
}
