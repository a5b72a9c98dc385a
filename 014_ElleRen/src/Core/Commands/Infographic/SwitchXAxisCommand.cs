using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Shows or hides the x axis of an area chart; undo puts back the value read when the command ran.
    /// </summary>
    public class SwitchXAxisCommand : SetPropertyCommand<AreaChart, bool>
    {
        public SwitchXAxisCommand(AreaChart item, bool xAxis)
            : base(item, xAxis)
        {
        }

        protected override bool Value
        {
            get { return Item.XAxis; }
            set { Item.XAxis = value; }
        }
    }
}
