/*
 * Maps the generic set-property command onto a use case's primary actor. The constructor passes
 * the use case and the actor to SetPropertyCommand, and Value reads and writes PrimaryActor on the
 * use case.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the primary actor of a use case.
    /// </summary>
    public class SetUseCasePrimaryActorCommand : SetPropertyCommand<UmlUseCase, UmlActor>
    {
        public SetUseCasePrimaryActorCommand(UmlUseCase useCase, UmlActor primaryActor)
            : base(useCase, primaryActor)
        {
        }

        protected override UmlActor Value
        {
            get { return Item.PrimaryActor; }
            set { Item.PrimaryActor = value; }
        }
    }
}
