// The tools that ChartToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Diagramming.Tools.Chart;

/// <summary>
/// Pairs the ConcreteArcBarChart view with an ArcBarChart built from project and name, with no
/// extra setup in this class.
/// </summary>
public class ArcBarChartTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArcBarChart, ArcBarChart>(canvas, definition, parameters, (project, name) => new ArcBarChart(project, name));

/// <summary>
/// Adds a Prepare override so the circular chart's type can come from the tool's parameters.
/// </summary>
public class CircularChartTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteCircularChart, CircularChart>(canvas, definition, parameters, (project, name) => new CircularChart(project, name))
{
	/// <summary>
	/// Copies the chart type chosen for this tool onto the newly built item.
	/// </summary>
	protected override void Prepare(CircularChart item)
	{
		// Parameters of any other type, including plain ToolParameters, skip the assignment and
		// leave the item's ChartType unchanged.
		if (Parameters is CircularChartToolParameters p)
		{
			item.ChartType = p.ChartType;
		}
	}
}

/// <summary>
/// Mirrors CircularChartTool but reads AreaChartToolParameters, whose ChartType is fixed when that
/// object is constructed. Every chart this tool prepares therefore gets the same type.
/// </summary>
public class AreaChartTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAreaChart, AreaChart>(canvas, definition, parameters, (project, name) => new AreaChart(project, name))
{
	protected override void Prepare(AreaChart item)
	{
		if (Parameters is AreaChartToolParameters p)
		{
			item.ChartType = p.ChartType;
		}
	}
}

/// <summary>
/// This tool and the three after it have no Prepare override and take no values from their
/// parameters.
/// </summary>
public class BarChartTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBarChart, BarChart>(canvas, definition, parameters, (project, name) => new BarChart(project, name));

public class TableChartTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteTableChart, TableChart>(canvas, definition, parameters, (project, name) => new TableChart(project, name));

public class SpiderChartTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSpiderChart, SpiderChart>(canvas, definition, parameters, (project, name) => new SpiderChart(project, name));

public class TreeMapChartTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteTreeMapChart, TreeMapChart>(canvas, definition, parameters, (project, name) => new TreeMapChart(project, name));
