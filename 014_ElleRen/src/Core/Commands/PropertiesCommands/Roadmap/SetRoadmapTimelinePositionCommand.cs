using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Roadmap;

namespace ElleRen.Core.Commands.PropertiesCommands.Roadmap
{
    /// <summary>
    /// Sets the timeline position of a roadmap; undo puts back the value read when the command ran.
    /// </summary>
    public class SetRoadmapTimelinePositionCommand : SetPropertyCommand<global::ElleRen.Core.DiagramItems.Roadmap.Roadmap, TimelinePosition>
    {
        public SetRoadmapTimelinePositionCommand(global::ElleRen.Core.DiagramItems.Roadmap.Roadmap item, TimelinePosition timelinePosition)
            : base(item, timelinePosition)
        {
        }

        protected override TimelinePosition Value
        {
            get { return Item.TimelinePosition; }
            set { Item.TimelinePosition = value; }
        }
    }
}
