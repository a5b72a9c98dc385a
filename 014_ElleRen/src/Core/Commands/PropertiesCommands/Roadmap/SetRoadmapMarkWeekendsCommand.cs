using ElleRen.Core.Commands.BaseCommands;

namespace ElleRen.Core.Commands.PropertiesCommands.Roadmap
{
    /// <summary>
    /// Sets the mark weekends of a roadmap; undo puts back the value read when the command ran.
    /// </summary>
    public class SetRoadmapMarkWeekendsCommand : SetPropertyCommand<global::ElleRen.Core.DiagramItems.Roadmap.Roadmap, bool>
    {
        public SetRoadmapMarkWeekendsCommand(global::ElleRen.Core.DiagramItems.Roadmap.Roadmap item, bool markWeekends)
            : base(item, markWeekends)
        {
        }

        protected override bool Value
        {
            get { return Item.MarkWeekends; }
            set { Item.MarkWeekends = value; }
        }
    }
}
