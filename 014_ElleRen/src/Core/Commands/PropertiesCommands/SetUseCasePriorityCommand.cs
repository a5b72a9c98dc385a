/*
 * Maps the generic set-property command onto a use case's priority. The constructor passes the use
 * case and the new priority to SetPropertyCommand, and Value reads and writes Priority directly.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the priority of a use case.
    /// </summary>
    public class SetUseCasePriorityCommand : SetPropertyCommand<UmlUseCase, Priority>
    {
        public SetUseCasePriorityCommand(UmlUseCase useCase, Priority priority)
            : base(useCase, priority)
        {
        }

        protected override Priority Value
        {
            get { return Item.Priority; }
            set { Item.Priority = value; }
        }
    }
}
