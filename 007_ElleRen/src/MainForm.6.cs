/*
 * Builds the toolbox expander groups, each holding the tools for one diagram family: an entity
 * life history group, a run of chart groups, a feature model group and a timeline group. Every
 * builder follows the same sequence. It creates an ExpanderGroup under a fixed name, looks up the
 * title in the "Toolbox" section of this form's localized strings and picks a button style. It
 * then registers each tool through AddToolButton with a localized label, an SVG icon read from
 * embedded resource bytes, a tool from a static catalog and a shortcut key. The methods share only
 * the Localizer singleton and LocalizedFormName, so call order does not matter, and each returns
 * its own new group to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Conversion;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.IO;
using ElleRen.Core.Localization;
using static ElleRen.Resources.Properties.Resources;
using GarreTix.Localization;
using ElleRen.Resources;
using ElleRen.Svg;

namespace ElleRen;

public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
{
	/// <summary>
	/// Assembles the entity life history group, whose six tools all come from SsadmToolCatalog: one
	/// entity shape, four event variants and a connector.
	/// </summary>
	private ExpanderGroup GetEntityLifeHistory()
	{
		var result = new ExpanderGroup("EntityLifeHistoryDiagram");
		// The title lookup key is the same text as the group name given just above, so keep both
		// in step if either is renamed. The specialized localizer fetched next is scoped to the
		// same form and "Toolbox" section and supplies the button labels.
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "EntityLifeHistoryDiagram");
		// This group uses TileStyled buttons; the chart, feature model and timeline groups below
		// all use Small.
		result.Style = ButtonListStyle.TileStyled;
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		// The shortcut keys in this group are E, V, S, I, N and C, all distinct, so each tool here
		// has its own key. When adding a button, pick a letter not yet used in this group.
		AddToolButton(result, localizer.Get("Entity", true), SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SsadmToolCatalog.ElhEntityTool, Keys.E);
		AddToolButton(result, localizer.Get("Event", true), SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SsadmToolCatalog.SequenceEventTool, Keys.V);
		AddToolButton(result, localizer.Get("Event (Selection)", true), SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SsadmToolCatalog.SelectionEventTool, Keys.S);
		AddToolButton(result, localizer.Get("Event (Iteration)", true), SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SsadmToolCatalog.IterationEventTool, Keys.I);
		AddToolButton(result, localizer.Get("Null Selection", true), SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SsadmToolCatalog.NullSelectionEventTool, Keys.N);
		// The connector is the one tool here with the GenericLine icon; the five shape tools all
		// share GenericRectangularElement.
		AddToolButton(result, localizer.Get("Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.GenericLine), SsadmToolCatalog.ConnectorTool, Keys.C);

		return result;
	}

	/// <summary>
	/// Builds the pie chart group. This and the chart builders after it follow one template that
	/// differs only in group name, icon resource and chart tool: the chart tool is bound to C and
	/// the legend tool to L.
	/// </summary>
	private ExpanderGroup GetPieChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("PieChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "PieChart");
		result.Style = ButtonListStyle.Small;

		// The label is fetched by passing this English text to the Toolbox-scoped localizer, so
		// editing the text changes what is looked up, not only what is shown.
		AddToolButton(result, localizer.Get("Pie Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.PieChart), ChartToolCatalog.PieChartTool, Keys.C);
		// The legend tool comes from InfographicToolCatalog rather than ChartToolCatalog. The same
		// ChartLegendTool member is added to every chart group, so each chart type offers its
		// legend under the same key.
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the donut chart group, with the same shape as the pie chart group but carrying
	/// DonutChartTool and the DonutChart icon.
	/// </summary>
	private ExpanderGroup GetDonutChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("DonutChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "DonutChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Donut Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.DonutChart), ChartToolCatalog.DonutChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the semicircle chart group. Its icon resource is named HalfCircleChart, so searching
	/// resources by the group name will not find it.
	/// </summary>
	private ExpanderGroup GetSemicircleChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("SemicircleChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SemicircleChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Semicircle Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.HalfCircleChart), ChartToolCatalog.SemicircleChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the arrowed cycle chart group, which draws its icon from the ArrowedCircleChart
	/// resource.
	/// </summary>
	private ExpanderGroup GetArrowedCycleChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("ArrowedCycleChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArrowedCycleChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Arrowed Cycle Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.ArrowedCircleChart), ChartToolCatalog.ArrowedCycleChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the single bar chart group, with SingleBarChartTool on C.
	/// </summary>
	private ExpanderGroup GetSingleBarChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("SingleBarChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SingleBarChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Single Bar Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.SingleBarChart), ChartToolCatalog.SingleBarChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the arc bar chart group. It is separate from the arc chart group further down, which
	/// uses ArcChartTool and the HalfArcChart icon.
	/// </summary>
	private ExpanderGroup GetArcBarChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("ArcBarChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArcBarChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Arc Bar Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.ArcBarChart), ChartToolCatalog.ArcBarChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the bar chart group. Like every chart group it holds two buttons, chart on C and
	/// legend on L. Because C and L repeat across groups, shortcut keys are distinct only within a
	/// single group.
	/// </summary>
	private ExpanderGroup GetBarChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("BarChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "BarChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Bar Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.BarChart), ChartToolCatalog.AreaBarChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the area chart group, shown with the AreaChart icon.
	/// </summary>
	private ExpanderGroup GetAreaChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("AreaChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "AreaChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Area Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.AreaChart), ChartToolCatalog.AreaBarChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the line chart group, with LineChartTool on C.
	/// </summary>
	private ExpanderGroup GetLineChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("LineChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "LineChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Line Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.LineChart), ChartToolCatalog.LineChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the point chart group, with PointChartTool on C.
	/// </summary>
	private ExpanderGroup GetPointChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("PointChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "PointChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Point Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.PointChart), ChartToolCatalog.PointChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the funnel chart group, with FunnelChartTool on C.
	/// </summary>
	private ExpanderGroup GetFunnelChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("FunnelChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "FunnelChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Funnel Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.FunnelChart), ChartToolCatalog.FunnelChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the spider chart group, with SpiderChartTool on C.
	/// </summary>
	private ExpanderGroup GetSpiderChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("SpiderChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SpiderChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Spider Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.SpiderChart), ChartToolCatalog.SpiderChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the arc chart group; its icon resource is HalfArcChart.
	/// </summary>
	private ExpanderGroup GetArcChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("ArcChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArcChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Arc Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.HalfArcChart), ChartToolCatalog.ArcChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the table chart group, with TableChartTool on C.
	/// </summary>
	private ExpanderGroup GetTableChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("TableChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "TableChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Table Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.TableChart), ChartToolCatalog.TableChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the tree map chart group, with TreeMapChartTool on C and the TreeMapChart icon.
	/// </summary>
	private ExpanderGroup GetTreeMapChartToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("TreeMapChart");
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "TreeMapChart");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Table Map Chart", true), SvgIcon.FromBytes(Resources.Properties.Resources.TreeMapChart), ChartToolCatalog.TreeMapChartTool, Keys.C);
		AddToolButton(result, localizer.Get("Chart Legend", true), SvgIcon.FromBytes(Resources.Properties.Resources.ChartLegend), InfographicToolCatalog.ChartLegendTool, Keys.L);

		return result;
	}

	/// <summary>
	/// Builds the feature model group: one Feature node tool followed by six relationship tools,
	/// all from FeatureModelToolCatalog.
	/// </summary>
	private ExpanderGroup GetFeatureModelDiagramToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("FeatureModelDiagram");
		// Unlike the chart groups, this title key ("FeatureModel") differs from the group name
		// ("FeatureModelDiagram"). The localized title must therefore exist under the shorter key,
		// and renaming one string does not rename the other.
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "FeatureModel");
		result.Style = ButtonListStyle.Small;

		// The Feature tool reuses the FlowchartProcess icon, while each relationship tool has its
		// own icon resource.
		AddToolButton(result, localizer.Get("Feature", true), SvgIcon.FromBytes(Resources.Properties.Resources.FlowchartProcess), FeatureModelToolCatalog.FeatureTool, Keys.F);
		AddToolButton(result, localizer.Get("Mandatory Relationship", true), SvgIcon.FromBytes(Resources.Properties.Resources.MandatoryRelationship), FeatureModelToolCatalog.MandatoryRelationshipTool, Keys.M);
		AddToolButton(result, localizer.Get("Optional Relationship", true), SvgIcon.FromBytes(Resources.Properties.Resources.OptionalRelationship), FeatureModelToolCatalog.OptionalRelationshipTool, Keys.P);
		AddToolButton(result, localizer.Get("Or Relationship", true), SvgIcon.FromBytes(Resources.Properties.Resources.OrRelationship), FeatureModelToolCatalog.OrRelationshipTool, Keys.O);
		AddToolButton(result, localizer.Get("Alternative Relationship", true), SvgIcon.FromBytes(Resources.Properties.Resources.AlternativeRelationship), FeatureModelToolCatalog.AlternativeRelationshipTool, Keys.A);
		AddToolButton(result, localizer.Get("Requires", true), SvgIcon.FromBytes(Resources.Properties.Resources.RequiresRelationship), FeatureModelToolCatalog.RequiresRelationshipTool, Keys.R);
		// The keys in this group are F, M, P, O, A, R and X, all distinct. A new relationship tool
		// needs a letter outside that set.
		AddToolButton(result, localizer.Get("Excludes", true), SvgIcon.FromBytes(Resources.Properties.Resources.ExcludesRelationship), FeatureModelToolCatalog.ExcludesRelationshipTool, Keys.X);

		return result;
	}

	/// <summary>
	/// Builds the timeline group: the timeline itself plus major and minor event markers, all from
	/// InfographicToolCatalog.
	/// </summary>
	private ExpanderGroup GetTimelineToolGroup()
	{
		var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		var result = new ExpanderGroup("TimelineDiagram");
		// As with the feature model group, the title key "Timeline" differs from the group name
		// "TimelineDiagram".
		result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Timeline");
		result.Style = ButtonListStyle.Small;

		AddToolButton(result, localizer.Get("Timeline", true), SvgIcon.FromBytes(Resources.Properties.Resources.List), InfographicToolCatalog.TimelineTool, Keys.T);
		// The major and minor event tools share the UmlEntryPoint icon and are told apart only by
		// label and key: E for major, M for minor.
		AddToolButton(result, localizer.Get("Major Event", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlEntryPoint), InfographicToolCatalog.TimelineMajorEventTool, Keys.E);
		AddToolButton(result, localizer.Get("Minor Event", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlEntryPoint), InfographicToolCatalog.TimelineMinorEventTool, Keys.M);

		return result;
	}
}
