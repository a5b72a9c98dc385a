/*
 * Maps the generic set-property command onto a use case's goal level. The constructor hands the
 * use case and the target level to SetPropertyCommand, and Value reads and writes GoalLevel on it
 * directly.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the goal level of a use case.
    /// </summary>
    public class SetUseCaseGoalLevelCommand : SetPropertyCommand<UmlUseCase, GoalLevel>
    {
        public SetUseCaseGoalLevelCommand(UmlUseCase useCase, GoalLevel goalLevel)
            : base(useCase, goalLevel)
        {
        }

        protected override GoalLevel Value
        {
            get { return Item.GoalLevel; }
            set { Item.GoalLevel = value; }
        }
    }
}
