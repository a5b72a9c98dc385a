using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Sequence
{
    /// <summary>
    /// Replaces the arguments of an interaction use; undo gives back those it had when the command ran.
    /// </summary>
    public class SetInteractionUseArgumentsCommand : SetPropertyCommand<UmlInteractionUse, List<UmlInteractionUseArgument>>
    {
        public SetInteractionUseArgumentsCommand(UmlInteractionUse item, List<UmlInteractionUseArgument> arguments)
            : base(item, arguments)
        {
        }

        protected override List<UmlInteractionUseArgument> Value
        {
            get { return new List<UmlInteractionUseArgument>(Item.Arguments); }
            set { Item.SetArguments(value); }
        }
    }
}
