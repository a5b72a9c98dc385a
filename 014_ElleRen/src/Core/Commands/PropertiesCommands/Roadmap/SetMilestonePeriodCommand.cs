using System;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Roadmap;

namespace ElleRen.Core.Commands.PropertiesCommands.Roadmap
{
    /// <summary>
    /// Sets the period of a roadmap milestone: its dates (null where none is set) and its stage
    /// indexes (whole stages, as the milestone keeps them); undo puts back the values read when the
    /// command ran.
    /// </summary>
    public class SetMilestonePeriodCommand : SetPropertyCommand<RoadmapMilestone, (DateTime?, DateTime?, int?, int?)>
    {
        public SetMilestonePeriodCommand(RoadmapMilestone item, DateTime? fromDate, DateTime? toDate, decimal fromIndex, decimal toIndex)
            : base(item, (fromDate, toDate, (int)fromIndex, (int)toIndex))
        {
        }

        protected override (DateTime?, DateTime?, int?, int?) Value
        {
            get { return (Item.FromDate, Item.ToDate, Item.FromIndex, Item.ToIndex); }
            set
            {
                Item.FromDate = value.Item1;
                Item.ToDate = value.Item2;
                Item.FromIndex = value.Item3;
                Item.ToIndex = value.Item4;
            }
        }
    }
}
