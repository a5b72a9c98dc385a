using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Shows or hides the y axis of an area chart; undo puts back the value read when the command ran.
    /// </summary>
    public class SwitchYAxisCommand : SetPropertyCommand<AreaChart, bool>
    {
        public SwitchYAxisCommand(AreaChart item, bool yAxis)
            : base(item, yAxis)
        {
        }

        protected override bool Value
        {
            get { return Item.YAxis; }
            set { Item.YAxis = value; }
        }
    }
}
