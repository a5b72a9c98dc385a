using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Roadmap;

namespace ElleRen.Core.Commands.PropertiesCommands.Roadmap
{
    /// <summary>
    /// Sets the unit of one level of a roadmap's timeline (0 the main level, 1 the secondary, 2 the
    /// tertiary, where the unit 0 turns the level off); undo puts back the unit read when the command ran.
    /// </summary>
    public class SetRoadmapTimelineUnitCommand : SetPropertyCommand<global::ElleRen.Core.DiagramItems.Roadmap.Roadmap, TimelineUnit>
    {
        private readonly int level;

        public SetRoadmapTimelineUnitCommand(global::ElleRen.Core.DiagramItems.Roadmap.Roadmap item, TimelineUnit unit, int level)
            : base(item, unit)
        {
            this.level = level;
        }

        protected override TimelineUnit Value
        {
            get { return level == 0 ? Item.TimelineUnit : level == 1 ? Item.SecondaryTimelineUnit : Item.TertiaryTimelineUnit; }
            set
            {
                if (level == 0)
                    Item.TimelineUnit = value;
                else if (level == 1)
                    Item.SecondaryTimelineUnit = value;
                else
                    Item.TertiaryTimelineUnit = value;
            }
        }
    }
}
