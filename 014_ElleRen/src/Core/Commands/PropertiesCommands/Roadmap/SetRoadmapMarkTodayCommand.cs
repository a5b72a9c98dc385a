using ElleRen.Core.Commands.BaseCommands;

namespace ElleRen.Core.Commands.PropertiesCommands.Roadmap
{
    /// <summary>
    /// Sets whether a roadmap marks today; undo puts back the value read when the command ran.
    /// </summary>
    public class SetRoadmapMarkTodayCommand : SetPropertyCommand<global::ElleRen.Core.DiagramItems.Roadmap.Roadmap, bool>
    {
        public SetRoadmapMarkTodayCommand(global::ElleRen.Core.DiagramItems.Roadmap.Roadmap item, bool markNow)
            : base(item, markNow)
        {
        }

        protected override bool Value
        {
            get { return Item.MarkNow; }
            set { Item.MarkNow = value; }
        }
    }
}
