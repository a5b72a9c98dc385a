using System;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Diagramming.Tools.Chart
{
    /// <summary>
    /// The kind of circular chart (pie, donut, arc ...) the circular chart tool places.
    /// </summary>
    [Serializable]
    public class CircularChartToolParameters : ToolParameters
    {
        public CircularChartToolParameters(CircularChartType chartType)
        {
            ChartType = chartType;
        }

        public CircularChartType ChartType { get; }
    }
}
