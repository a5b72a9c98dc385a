using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Roadmap;

namespace ElleRen.Core.Commands.PropertiesCommands.Roadmap
{
    /// <summary>
    /// Sets the description of a roadmap milestone; undo puts back the value read when the command ran.
    /// </summary>
    public class SetMilestoneDescriptionCommand : SetPropertyCommand<RoadmapMilestone, string>
    {
        public SetMilestoneDescriptionCommand(RoadmapMilestone item, string description)
            : base(item, description)
        {
        }

        protected override string Value
        {
            get { return Item.Description; }
            set { Item.Description = value; }
        }
    }
}
