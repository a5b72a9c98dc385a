using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets what starts the use case of a use case.
    /// </summary>
    public class SetUseCaseTriggersCommand : SetPropertyCommand<UmlUseCase, string>
    {
        public SetUseCaseTriggersCommand(UmlUseCase useCase, string triggers)
            : base(useCase, triggers)
        {
        }

        protected override string Value
        {
            get { return Item.Triggers; }
            set { Item.Triggers = value; }
        }
    }
}
