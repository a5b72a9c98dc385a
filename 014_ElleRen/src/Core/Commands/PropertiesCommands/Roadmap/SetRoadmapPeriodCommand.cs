using System;
using ElleRen.Core.Commands.BaseCommands;

namespace ElleRen.Core.Commands.PropertiesCommands.Roadmap
{
    /// <summary>
    /// Sets the period of a roadmap, either as dates or as stage indexes; the other form is cleared,
    /// so the roadmap shows the one that was set. Undo puts back the period read when the command
    /// ran. The roadmap keeps no date of today (it marks the real today), so that value is not kept.
    /// </summary>
    public class SetRoadmapPeriodCommand : SetPropertyCommand<global::ElleRen.Core.DiagramItems.Roadmap.Roadmap, (DateTime?, DateTime?, int?, int?)>
    {
        public SetRoadmapPeriodCommand(global::ElleRen.Core.DiagramItems.Roadmap.Roadmap item, DateTime fromDate, DateTime toDate, DateTime today)
            : base(item, (fromDate, toDate, null, null))
        {
        }

        public SetRoadmapPeriodCommand(global::ElleRen.Core.DiagramItems.Roadmap.Roadmap item, int fromIndex, int toIndex)
            : base(item, (null, null, fromIndex, toIndex))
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
