/*
 * Declares one static ToolDefinition per chart tool. Each pairs a key string with a factory that
 * builds the tool for a given argument, the concrete diagram item type it produces, an optional
 * predicate on a canvas item's ModelElement and a trailing integer. Every factory passes its own
 * definition back into the tool it builds. Chart kinds sharing one concrete type (circular and
 * area charts) are told apart by their ChartType, both in the parameters and in the predicate.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Chart;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Adds no members of its own beyond the static definitions; all definitions pass Default and
/// ToolType.Box, so they differ only in key, factory, item type, predicate and number.
/// </summary>
public class ChartToolCatalog : ToolCatalog
{
    /// <summary>
    /// Instances carry no state; the definitions are static and exist whether or not a catalog is
    /// constructed.
    /// </summary>
    public ChartToolCatalog() { }

    /// <summary>
    /// The lambda reads the ArcBarChartTool field only when it runs, after static initialization
    /// has assigned it, so the tool receives the finished definition. ArcBarChart has its own
    /// concrete type, so no predicate is given (null).
    /// </summary>
    public static readonly ToolDefinition ArcBarChartTool = new(Default, "Charts.ArcBarChart", ToolType.Box, x => new ArcBarChartTool(x, ArcBarChartTool, new ToolParameters()),
        typeof(ConcreteArcBarChart), null, 740);


    /// <summary>
    /// All five circular definitions share ConcreteCircularChart and CircularChartTool; only the
    /// CircularChartType differs. For example, a CircularChart whose ChartType is Arc satisfies
    /// only this predicate among them, and the same enum value seeds the tool's parameters so both
    /// sides agree.
    /// </summary>
    public static readonly ToolDefinition ArcChartTool = new(Default, "Charts.CircularChart.Arc", ToolType.Box, x => new CircularChartTool(x, ArcChartTool, new CircularChartToolParameters(CircularChartType.Arc)),
        typeof(ConcreteCircularChart), x => x.ModelElement is CircularChart { ChartType: CircularChartType.Arc }, 700);

    public static readonly ToolDefinition ArrowedCycleChartTool = new(Default, "Charts.CircularChart.ArrowedCycle", ToolType.Box, x => new CircularChartTool(x, ArrowedCycleChartTool, new CircularChartToolParameters(CircularChartType.ArrowedCycle)),
        typeof(ConcreteCircularChart), x => x.ModelElement is CircularChart { ChartType: CircularChartType.ArrowedCycle }, 680);

    public static readonly ToolDefinition DonutChartTool = new(Default, "Charts.CircularChart.Donut", ToolType.Box, x => new CircularChartTool(x, DonutChartTool, new CircularChartToolParameters(CircularChartType.Donut)),
        typeof(ConcreteCircularChart), x => x.ModelElement is CircularChart { ChartType: CircularChartType.Donut }, 900);

    public static readonly ToolDefinition PieChartTool = new(Default, "Charts.CircularChart.Pie", ToolType.Box, x => new CircularChartTool(x, PieChartTool, new CircularChartToolParameters(CircularChartType.Pie)),
        typeof(ConcreteCircularChart), x => x.ModelElement is CircularChart { ChartType: CircularChartType.Pie }, 960);

    public static readonly ToolDefinition SemicircleChartTool = new(Default, "Charts.CircularChart.Semicircle", ToolType.Box, x => new CircularChartTool(x, SemicircleChartTool, new CircularChartToolParameters(CircularChartType.Semicircle)),
        typeof(ConcreteCircularChart), x => x.ModelElement is CircularChart { ChartType: CircularChartType.Semicircle }, 720);


    /// <summary>
    /// The nine area definitions follow the circular pattern over ConcreteAreaChart. The predicate
    /// and the AreaChartToolParameters use the same AreaChartType, so changing one without the
    /// other breaks the match between built items and their tool.
    /// </summary>
    public static readonly ToolDefinition AreaChartTool = new(Default, "Charts.AreaChart.Area", ToolType.Box, x => new AreaChartTool(x, AreaChartTool, new AreaChartToolParameters(AreaChartType.Area)),
        typeof(ConcreteAreaChart), x => x.ModelElement is AreaChart { ChartType: AreaChartType.Area }, 920);

    public static readonly ToolDefinition AreaLineChartTool = new(Default, "Charts.AreaChart.AreaLine", ToolType.Box, x => new AreaChartTool(x, AreaLineChartTool, new AreaChartToolParameters(AreaChartType.AreaLine)),
        typeof(ConcreteAreaChart), x => x.ModelElement is AreaChart { ChartType: AreaChartType.AreaLine }, 860);

    public static readonly ToolDefinition AreaLinePointChartTool = new(Default, "Charts.AreaChart.AreaLinePoint", ToolType.Box, x => new AreaChartTool(x, AreaLinePointChartTool, new AreaChartToolParameters(AreaChartType.AreaLinePoint)),
        typeof(ConcreteAreaChart), x => x.ModelElement is AreaChart { ChartType: AreaChartType.AreaLinePoint }, 850);

    /// <summary>
    /// This is a bar variant of the area chart (AreaChartType.Bar on ConcreteAreaChart). It is
    /// separate from SingleBarChartTool, which builds a ConcreteBarChart with its own BarChartTool.
    /// </summary>
    public static readonly ToolDefinition AreaBarChartTool = new(Default, "Charts.AreaChart.Bar", ToolType.Box, x => new AreaChartTool(x, AreaBarChartTool, new AreaChartToolParameters(AreaChartType.Bar)),
        typeof(ConcreteAreaChart), x => x.ModelElement is AreaChart { ChartType: AreaChartType.Bar }, 890);

    /// <summary>
    /// Funnel is modelled as an AreaChart type, so it is matched by AreaChart { ChartType: Funnel }
    /// rather than by a type of its own.
    /// </summary>
    public static readonly ToolDefinition FunnelChartTool = new(Default, "Charts.AreaChart.Funnel", ToolType.Box, x => new AreaChartTool(x, FunnelChartTool, new AreaChartToolParameters(AreaChartType.Funnel)),
        typeof(ConcreteAreaChart), x => x.ModelElement is AreaChart { ChartType: AreaChartType.Funnel }, 800);

    public static readonly ToolDefinition LineChartTool = new(Default, "Charts.AreaChart.Line", ToolType.Box, x => new AreaChartTool(x, LineChartTool, new AreaChartToolParameters(AreaChartType.Line)),
        typeof(ConcreteAreaChart), x => x.ModelElement is AreaChart { ChartType: AreaChartType.Line }, 980);

    public static readonly ToolDefinition LinePointChartTool = new(Default, "Charts.AreaChart.LinePoint", ToolType.Box, x => new AreaChartTool(x, LinePointChartTool, new AreaChartToolParameters(AreaChartType.LinePoint)),
        typeof(ConcreteAreaChart), x => x.ModelElement is AreaChart { ChartType: AreaChartType.LinePoint }, 870);

    public static readonly ToolDefinition PointChartTool = new(Default, "Charts.AreaChart.Point", ToolType.Box, x => new AreaChartTool(x, PointChartTool, new AreaChartToolParameters(AreaChartType.Point)),
        typeof(ConcreteAreaChart), x => x.ModelElement is AreaChart { ChartType: AreaChartType.Point }, 830);

    public static readonly ToolDefinition SpikeChartTool = new(Default, "Charts.AreaChart.Spike", ToolType.Box, x => new AreaChartTool(x, SpikeChartTool, new AreaChartToolParameters(AreaChartType.Spike)),
        typeof(ConcreteAreaChart), x => x.ModelElement is AreaChart { ChartType: AreaChartType.Spike }, 650);

    /// <summary>
    /// Like the remaining table, spider and tree-map definitions, this one has a one-to-one
    /// concrete type and plain ToolParameters, so its predicate is null.
    /// </summary>
    public static readonly ToolDefinition SingleBarChartTool = new(Default, "Charts.BarChart", ToolType.Box, x => new BarChartTool(x, SingleBarChartTool, new ToolParameters()),
        typeof(ConcreteBarChart), null, 1000);

    public static readonly ToolDefinition TableChartTool = new(Default, "Charts.TableChart", ToolType.Box, x => new TableChartTool(x, TableChartTool, new ToolParameters()),
        typeof(ConcreteTableChart), null, 940);

    public static readonly ToolDefinition SpiderChartTool = new(Default, "Charts.SpiderChart", ToolType.Box, x => new SpiderChartTool(x, SpiderChartTool, new ToolParameters()),
        typeof(ConcreteSpiderChart), null, 780);

    /// <summary>
    /// Last of the chart definitions; its key follows the same "Charts." prefix as every other
    /// entry in this catalog.
    /// </summary>
    public static readonly ToolDefinition TreeMapChartTool = new(Default, "Charts.TreeMapChart", ToolType.Box, x => new TreeMapChartTool(x, TreeMapChartTool, new ToolParameters()),
        typeof(ConcreteTreeMapChart), null, 760);
}
