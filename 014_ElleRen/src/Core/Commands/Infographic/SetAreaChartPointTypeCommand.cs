using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets the point type of an area chart; undo puts back the value read when the command ran.
    /// </summary>
    public class SetAreaChartPointTypeCommand : SetPropertyCommand<AreaChart, AreaChartPointType>
    {
        public SetAreaChartPointTypeCommand(AreaChart item, AreaChartPointType pointType)
            : base(item, pointType)
        {
        }

        protected override AreaChartPointType Value
        {
            get { return Item.PointType; }
            set { Item.PointType = value; }
        }
    }
}
