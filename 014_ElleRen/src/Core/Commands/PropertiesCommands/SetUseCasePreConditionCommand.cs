using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the condition that holds before the use case starts of a use case.
    /// </summary>
    public class SetUseCasePreConditionCommand : SetPropertyCommand<UmlUseCase, string>
    {
        public SetUseCasePreConditionCommand(UmlUseCase useCase, string precondition)
            : base(useCase, precondition)
        {
        }

        protected override string Value
        {
            get { return Item.PreCondition; }
            set { Item.PreCondition = value; }
        }
    }
}
