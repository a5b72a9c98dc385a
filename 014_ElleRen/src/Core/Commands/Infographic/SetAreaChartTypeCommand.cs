using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets the chart type of an area chart; undo puts back the value read when the command ran.
    /// </summary>
    public class SetAreaChartTypeCommand : SetPropertyCommand<AreaChart, AreaChartType>
    {
        public SetAreaChartTypeCommand(AreaChart item, AreaChartType chartType)
            : base(item, chartType)
        {
        }

        protected override AreaChartType Value
        {
            get { return Item.ChartType; }
            set { Item.ChartType = value; }
        }
    }
}
