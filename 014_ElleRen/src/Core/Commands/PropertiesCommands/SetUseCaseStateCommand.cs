using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the state of its work of a use case.
    /// </summary>
    public class SetUseCaseStateCommand : SetPropertyCommand<UmlUseCase, UseCaseState>
    {
        public SetUseCaseStateCommand(UmlUseCase useCase, UseCaseState state)
            : base(useCase, state)
        {
        }

        protected override UseCaseState Value
        {
            get { return Item.State; }
            set { Item.State = value; }
        }
    }
}
