using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Infographic;

/// <summary>The marks that charts draw at their data points.</summary>
public static class ChartPartRenderer
{
    /// <summary>Width and height of a data point's mark.</summary>
    public const float PointSize = 8f;

    /// <summary>Filled kinds have even values, hollow kinds odd ones.</summary>
    public static bool IsPointFilled(AreaChartPointType pointType)
    {
        return (int)pointType % 2 == 0;
    }

    /// <summary>The outline of the mark of the given kind centred on point; pointBounds gets its bounds.</summary>
    public static GraphicsPath GetPointPath(AreaChartPointType pointType, ItemStyle style, PointF point, out RectangleF pointBounds)
    {
        pointBounds = new RectangleF(point.X - PointSize / 2, point.Y - PointSize / 2, PointSize, PointSize);
        switch (pointType)
        {
            case AreaChartPointType.FilledSquare:
            case AreaChartPointType.Square:
                GraphicsPath square = new GraphicsPath();
                square.AddRectangle(pointBounds);
                return square;
            case AreaChartPointType.FilledDiamond:
            case AreaChartPointType.Diamond:
                return ShapeLibrary.GetDiamondShape(pointBounds);
            case AreaChartPointType.FilledRoundedSquare:
            case AreaChartPointType.RoundedSquare:
                return DrawingUtils.GetRoundRectPath(pointBounds, PointSize / 4);
            default:
                GraphicsPath circle = new GraphicsPath();
                circle.AddEllipse(pointBounds);
                return circle;
        }
    }
}
