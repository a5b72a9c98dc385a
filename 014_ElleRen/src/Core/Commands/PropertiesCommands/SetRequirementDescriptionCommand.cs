using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Requirements;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the description of a requirement element; undo puts back the value read when the command
    /// ran.
    /// </summary>
    public class SetRequirementDescriptionCommand : SetPropertyCommand<RequirementElement, FormattedText>
    {
        public SetRequirementDescriptionCommand(RequirementElement item, FormattedText description)
            : base(item, description)
        {
        }

        protected override FormattedText Value
        {
            get { return Item.Description; }
            set { Item.Description = value; }
        }
    }
}
