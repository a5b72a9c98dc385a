using ElleRen.Core.Commands.BaseCommands;

namespace ElleRen.Core.Commands.PropertiesCommands.Roadmap
{
    /// <summary>
    /// Sets the date format of one level of a roadmap's timeline (0 the main level, 1 the secondary,
    /// 2 the tertiary); undo puts back the format read when the command ran.
    /// </summary>
    public class SetRoadmapTimelineFormatCommand : SetPropertyCommand<global::ElleRen.Core.DiagramItems.Roadmap.Roadmap, string>
    {
        private readonly int level;

        public SetRoadmapTimelineFormatCommand(global::ElleRen.Core.DiagramItems.Roadmap.Roadmap item, string format, int level)
            : base(item, format)
        {
            this.level = level;
        }

        protected override string Value
        {
            get { return level == 0 ? Item.Format : level == 1 ? Item.SecondaryFormat : Item.TertiaryFormat; }
            set
            {
                if (level == 0)
                    Item.Format = value;
                else if (level == 1)
                    Item.SecondaryFormat = value;
                else
                    Item.TertiaryFormat = value;
            }
        }
    }
}
