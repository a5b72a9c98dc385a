using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Switches an area chart between stacked and unstacked; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SwitchStackedCommand : SetPropertyCommand<AreaChart, bool>
    {
        public SwitchStackedCommand(AreaChart item, bool stacked)
            : base(item, stacked)
        {
        }

        protected override bool Value
        {
            get { return Item.IsStacked; }
            set { Item.IsStacked = value; }
        }
    }
}
