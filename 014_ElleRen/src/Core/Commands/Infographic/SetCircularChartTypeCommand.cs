using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets the chart type of a circular chart; undo puts back the value read when the command ran.
    /// </summary>
    public class SetCircularChartTypeCommand : SetPropertyCommand<CircularChart, CircularChartType>
    {
        public SetCircularChartTypeCommand(CircularChart item, CircularChartType chartType)
            : base(item, chartType)
        {
        }

        protected override CircularChartType Value
        {
            get { return Item.ChartType; }
            set { Item.ChartType = value; }
        }
    }
}
