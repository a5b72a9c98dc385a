using System;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Diagramming.Tools.Chart
{
    /// <summary>
    /// The kind of area chart (area, line, points, bars ...) the area chart tool places.
    /// </summary>
    [Serializable]
    public class AreaChartToolParameters : ToolParameters
    {
        public AreaChartToolParameters(AreaChartType chartType)
        {
            ChartType = chartType;
        }

        public AreaChartType ChartType { get; }
    }
}
