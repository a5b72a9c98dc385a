// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Infographic;

    /// <summary>
    /// Model of an arc bar chart with no settings beyond what ModelElement keeps; each of its
    /// diagram instances is a ConcreteArcBarChart.
    /// </summary>
    [Serializable]
    public class ArcBarChart : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteArcBarChart>
    {
        public const string ElementTypeName = "arc-bar-chart";

        public override string TypeName => ElementTypeName;

        protected ArcBarChart() { }

        public ArcBarChart(Project project, string name) : base(project, name) { }

        public ArcBarChart(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Makes the diagram instance of this model, bound to it and placed at bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteArcBarChart CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteArcBarChart(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of an ArcBarChart; the constructors only pass the model and, when given,
    /// its bounds on to ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteArcBarChart : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.ArcBarChart>
    {
        protected ConcreteArcBarChart() { }

        public ConcreteArcBarChart(global::ElleRen.Core.DiagramItems.Infographic.ArcBarChart item) : base(item) { }

        public ConcreteArcBarChart(global::ElleRen.Core.DiagramItems.Infographic.ArcBarChart item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of an area chart: its chart type, label alignment, axes, grid lines, stacking, point
    /// marks and bar width, all saved as attributes of a single area-chart element through
    /// ElementDetails.
    /// </summary>
    [Serializable]
    public class AreaChart : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteAreaChart>
    {
        public const string ElementTypeName = "area-chart";

        public override string TypeName => ElementTypeName;

        public AreaChartType ChartType { get; set; }

        protected AreaChart() { }

        public AreaChart(Project project, string name) : base(project, name) { }

        public AreaChart(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>Where the chart's labels stand.</summary>
        public ChartAlignment Alignment { get; set; }

        /// <summary>The axes and the grid lines drawn, and the gaps between the grid lines.</summary>
        public bool XAxis { get; set; } = true;

        /// <summary>
        /// The Y axis is on by default, like the X axis, while both kinds of grid lines start off.
        /// </summary>
        public bool YAxis { get; set; } = true;

        public bool VerticalLines { get; set; }

        public bool HorizontalLines { get; set; }

        /// <summary>
        /// Both grid line gaps start at 0 on a new chart.
        /// </summary>
        public int VerticalLinesOffset { get; set; }

        public int HorizontalLinesOffset { get; set; }

        /// <summary>Whether the series stand on each other rather than side by side.</summary>
        public bool IsStacked { get; set; }

        /// <summary>
        /// ChartPartRenderer.IsPointFilled treats even values of this enum as filled marks and odd
        /// ones as hollow.
        /// </summary>
        public AreaChartPointType PointType { get; set; }

        /// <summary>The width of a bar, as a share of its slot.</summary>
        public float BarSize { get; set; } = 0.8f;

        /// <summary>
        /// Makes the diagram instance of this model, bound to it and placed at bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteAreaChart CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteAreaChart(this, bounds);

        /// <summary>Writes the chart's type, alignment, axes, grid lines, stacking, point type and bar size.</summary>
        public override void SaveDetail(XmlTextWriter xw) => ElementDetails.Save(xw, "area-chart", ("type", ChartType), ("alignment", Alignment), ("x-axis", XAxis), ("y-axis", YAxis),
            ("vertical-lines", VerticalLines), ("horizontal-lines", HorizontalLines), ("vertical-lines-offset", VerticalLinesOffset), ("horizontal-lines-offset", HorizontalLinesOffset),
            ("stacked", IsStacked), ("point-type", PointType), ("bar-size", BarSize));

        /// <summary>Reads what SaveDetail wrote; a value that the file lacks keeps its default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Reads one attribute of the area-chart detail element that SaveDetail wrote.
            string Get(string attribute) => ElementDetails.Get(elem, "area-chart", attribute);
            // Each parse gets the property's present value as its fallback, so on a fresh element
            // an absent attribute leaves the initializer value (BarSize 0.8, XAxis true), and on
            // an element read before it leaves the earlier value.
            ChartType = Parsers.ParseEnum(Get("type"), ChartType);
            Alignment = Parsers.ParseEnum(Get("alignment"), Alignment);
            XAxis = Parsers.ParseBooleanInvariant(Get("x-axis"), XAxis);
            YAxis = Parsers.ParseBooleanInvariant(Get("y-axis"), YAxis);
            VerticalLines = Parsers.ParseBooleanInvariant(Get("vertical-lines"), VerticalLines);
            HorizontalLines = Parsers.ParseBooleanInvariant(Get("horizontal-lines"), HorizontalLines);
            VerticalLinesOffset = Parsers.ParseIntInvariant(Get("vertical-lines-offset"), VerticalLinesOffset);
            HorizontalLinesOffset = Parsers.ParseIntInvariant(Get("horizontal-lines-offset"), HorizontalLinesOffset);
            IsStacked = Parsers.ParseBooleanInvariant(Get("stacked"), IsStacked);
            PointType = Parsers.ParseEnum(Get("point-type"), PointType);
            BarSize = Parsers.ParseFloatInvariant(Get("bar-size"), BarSize);
        }
    }

    /// <summary>
    /// Diagram instance of an AreaChart; it adds nothing to what ConcreteEntity keeps for it.
    /// </summary>
    [Serializable]
    public class ConcreteAreaChart : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.AreaChart>
    {
        protected ConcreteAreaChart() { }

        public ConcreteAreaChart(global::ElleRen.Core.DiagramItems.Infographic.AreaChart item) : base(item) { }

        public ConcreteAreaChart(global::ElleRen.Core.DiagramItems.Infographic.AreaChart item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of an arrow cycle infographic with no settings beyond what ModelElement keeps; its
    /// diagram instances are ConcreteArrowCycle.
    /// </summary>
    [Serializable]
    public class ArrowCycle : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteArrowCycle>
    {
        public const string ElementTypeName = "ig-arrow-cycle";

        public override string TypeName => ElementTypeName;

        protected ArrowCycle() { }

        public ArrowCycle(Project project, string name) : base(project, name) { }

        public ArrowCycle(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Makes the diagram instance of this model, bound to it and placed at bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteArrowCycle CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteArrowCycle(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of an ArrowCycle; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteArrowCycle : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.ArrowCycle>
    {
        protected ConcreteArrowCycle() { }

        public ConcreteArrowCycle(global::ElleRen.Core.DiagramItems.Infographic.ArrowCycle item) : base(item) { }

        public ConcreteArrowCycle(global::ElleRen.Core.DiagramItems.Infographic.ArrowCycle item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of an arrow path infographic with no settings beyond what ModelElement keeps; its
    /// diagram instances are ConcreteArrowPath.
    /// </summary>
    [Serializable]
    public class ArrowPath : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteArrowPath>
    {
        public const string ElementTypeName = "ig-arrow-path";

        public override string TypeName => ElementTypeName;

        protected ArrowPath() { }

        public ArrowPath(Project project, string name) : base(project, name) { }

        public ArrowPath(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteArrowPath CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteArrowPath(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of an ArrowPath; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteArrowPath : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.ArrowPath>
    {
        protected ConcreteArrowPath() { }

        public ConcreteArrowPath(global::ElleRen.Core.DiagramItems.Infographic.ArrowPath item) : base(item) { }

        public ConcreteArrowPath(global::ElleRen.Core.DiagramItems.Infographic.ArrowPath item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a bar chart with no settings beyond what ModelElement keeps; its diagram instances
    /// are ConcreteBarChart.
    /// </summary>
    [Serializable]
    public class BarChart : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteBarChart>
    {
        public const string ElementTypeName = "bar-chart";

        public override string TypeName => ElementTypeName;

        protected BarChart() { }

        public BarChart(Project project, string name) : base(project, name) { }

        public BarChart(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteBarChart CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteBarChart(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a BarChart; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteBarChart : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.BarChart>
    {
        protected ConcreteBarChart() { }

        public ConcreteBarChart(global::ElleRen.Core.DiagramItems.Infographic.BarChart item) : base(item) { }

        public ConcreteBarChart(global::ElleRen.Core.DiagramItems.Infographic.BarChart item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a block infographic with no settings beyond what ModelElement keeps; its diagram
    /// instances are ConcreteBlock.
    /// </summary>
    [Serializable]
    public class Block : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteBlock>
    {
        public const string ElementTypeName = "ig-block";

        public override string TypeName => ElementTypeName;

        protected Block() { }

        public Block(Project project, string name) : base(project, name) { }

        public Block(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteBlock CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteBlock(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a Block; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteBlock : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.Block>
    {
        protected ConcreteBlock() { }

        public ConcreteBlock(global::ElleRen.Core.DiagramItems.Infographic.Block item) : base(item) { }

        public ConcreteBlock(global::ElleRen.Core.DiagramItems.Infographic.Block item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a callout infographic with no settings beyond what ModelElement keeps; its diagram
    /// instances are ConcreteCallout.
    /// </summary>
    [Serializable]
    public class Callout : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteCallout>
    {
        public const string ElementTypeName = "ig-callout";

        public override string TypeName => ElementTypeName;

        protected Callout() { }

        public Callout(Project project, string name) : base(project, name) { }

        public Callout(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteCallout CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteCallout(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a Callout; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteCallout : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.Callout>
    {
        protected ConcreteCallout() { }

        public ConcreteCallout(global::ElleRen.Core.DiagramItems.Infographic.Callout item) : base(item) { }

        public ConcreteCallout(global::ElleRen.Core.DiagramItems.Infographic.Callout item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a legend that lists the data of another chart. The chart is referred to by its Uid,
    /// which is what gets saved, and the object itself is found in the project only when Model is
    /// read.
    /// </summary>
    [Serializable]
    public class ChartLegend : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteChartLegend>
    {
        public const string ElementTypeName = "chart-legend";

        public override string TypeName => ElementTypeName;

        protected ChartLegend() { }

        public ChartLegend(Project project, string name) : base(project, name) { }

        public ChartLegend(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Cache of the referred chart; being NonSerialized, it is null after binary serialization
        /// and is then looked up again from modelUid.
        /// </summary>
        [NonSerialized]
        private IDataSummaryElement model;
        /// <summary>
        /// Uid of the referred chart, the one part of the reference that SaveDetail writes and that
        /// the lookup uses.
        /// </summary>
        private string modelUid;

        /// <summary>The chart whose data the legend lists.</summary>
        public IDataSummaryElement Model
        {
            // With no cached object, looks modelUid up in the project and caches the result; with
            // no Uid, no project or an element that is not an IDataSummaryElement it gives null,
            // and since null is what gets cached the lookup runs again on the next read.
            get { return model ??= string.IsNullOrEmpty(modelUid) ? null : Project?.GetModelElementById(modelUid, false) as IDataSummaryElement; }
            set
            {
                // Keeps the object and its Uid in step, so null clears both, and relayouts every
                // instance of the legend.
                model = value;
                modelUid = value?.Uid;
                InvalidateLayoutOfAllInstances();
            }
        }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteChartLegend CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteChartLegend(this, bounds);

        public override void SaveDetail(XmlTextWriter xw)
        {
            // With no referred chart nothing is written, and loading such a file leaves modelUid
            // null.
            if (!string.IsNullOrEmpty(modelUid))
                xw.WriteElementString("legend-model", modelUid);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Only the Uid is read back; the cache is cleared so the next read of Model resolves
            // the loaded Uid instead of returning an object held from before loading.
            modelUid = elem.Element("legend-model")?.Value;
            model = null;
        }
    }

    /// <summary>
    /// Diagram instance of a ChartLegend; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteChartLegend : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.ChartLegend>
    {
        protected ConcreteChartLegend() { }

        public ConcreteChartLegend(global::ElleRen.Core.DiagramItems.Infographic.ChartLegend item) : base(item) { }

        public ConcreteChartLegend(global::ElleRen.Core.DiagramItems.Infographic.ChartLegend item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a circular chart drawn from a data summary; to the summary and label switches of
    /// DataSummaryElement it adds the chart type.
    /// </summary>
    [Serializable]
    public class CircularChart : DataSummaryElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteCircularChart>
    {
        public const string ElementTypeName = "circular-chart";

        public override string TypeName => ElementTypeName;

        public CircularChartType ChartType { get; set; }

        protected CircularChart() { }

        public CircularChart(Project project, string name) : base(project, name) { }

        public CircularChart(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteCircularChart CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteCircularChart(this, bounds);

        public override void SaveDetail(XmlTextWriter xw)
        {
            // The chart type goes first as enum name text, followed by the base details,
            // chart-labels and the embedded summary.
            xw.WriteElementString("chart-type", ChartType.ToString());
            base.SaveDetail(xw);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Missing or unknown text gives the enum default, not the value held before loading;
            // this Enum.TryParse overload is case-sensitive and also takes numeric text.
            ChartType = Enum.TryParse(elem.Element("chart-type")?.Value, out CircularChartType chartType) ? chartType : default;
            base.SetDetailsFromXElement(reader, elem);
        }
    }

    /// <summary>
    /// Model of a clock infographic with no settings beyond what ModelElement keeps; its diagram
    /// instances are ConcreteClock.
    /// </summary>
    [Serializable]
    public class Clock : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteClock>
    {
        public const string ElementTypeName = "ig-clock";

        public override string TypeName => ElementTypeName;

        protected Clock() { }

        public Clock(Project project, string name) : base(project, name) { }

        public Clock(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteClock CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteClock(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a Clock; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteClock : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.Clock>
    {
        protected ConcreteClock() { }

        public ConcreteClock(global::ElleRen.Core.DiagramItems.Infographic.Clock item) : base(item) { }

        public ConcreteClock(global::ElleRen.Core.DiagramItems.Infographic.Clock item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a container block infographic with no settings beyond what ModelElement keeps; its
    /// diagram instances are ConcreteContainerBlock.
    /// </summary>
    [Serializable]
    public class ContainerBlock : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteContainerBlock>
    {
        public const string ElementTypeName = "ig-container-block";

        public override string TypeName => ElementTypeName;

        protected ContainerBlock() { }

        public ContainerBlock(Project project, string name) : base(project, name) { }

        public ContainerBlock(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteContainerBlock CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteContainerBlock(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a ContainerBlock; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteContainerBlock : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.ContainerBlock>
    {
        protected ConcreteContainerBlock() { }

        public ConcreteContainerBlock(global::ElleRen.Core.DiagramItems.Infographic.ContainerBlock item) : base(item) { }

        public ConcreteContainerBlock(global::ElleRen.Core.DiagramItems.Infographic.ContainerBlock item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a cycle of blocks; it takes its default connector kind and block shapes from
    /// InfographicContainer and adds nothing else.
    /// </summary>
    [Serializable]
    public class Cycle : InfographicContainer<global::ElleRen.Core.DiagramItems.Infographic.ConcreteCycle>
    {
        public const string ElementTypeName = "ig-cycle";

        public override string TypeName => ElementTypeName;

        protected Cycle() { }

        public Cycle(Project project, string name) : base(project, name) { }

        public Cycle(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteCycle CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteCycle(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a Cycle; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteCycle : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.Cycle>
    {
        protected ConcreteCycle() { }

        public ConcreteCycle(global::ElleRen.Core.DiagramItems.Infographic.Cycle item) : base(item) { }

        public ConcreteCycle(global::ElleRen.Core.DiagramItems.Infographic.Cycle item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a duration stopwatch infographic with no settings beyond what ModelElement keeps;
    /// its diagram instances are ConcreteDurationStopwatch.
    /// </summary>
    [Serializable]
    public class DurationStopwatch : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteDurationStopwatch>
    {
        public const string ElementTypeName = "ig-duration";

        public override string TypeName => ElementTypeName;

        protected DurationStopwatch() { }

        public DurationStopwatch(Project project, string name) : base(project, name) { }

        public DurationStopwatch(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteDurationStopwatch CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteDurationStopwatch(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a DurationStopwatch; the constructors hand the model and optional bounds
    /// to ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteDurationStopwatch : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.DurationStopwatch>
    {
        protected ConcreteDurationStopwatch() { }

        public ConcreteDurationStopwatch(global::ElleRen.Core.DiagramItems.Infographic.DurationStopwatch item) : base(item) { }

        public ConcreteDurationStopwatch(global::ElleRen.Core.DiagramItems.Infographic.DurationStopwatch item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a hierarchy infographic with no settings beyond what ModelElement keeps; its
    /// diagram instances are ConcreteHierarchy.
    /// </summary>
    [Serializable]
    public class Hierarchy : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteHierarchy>
    {
        public const string ElementTypeName = "ig-hierarchy";

        public override string TypeName => ElementTypeName;

        protected Hierarchy() { }

        public Hierarchy(Project project, string name) : base(project, name) { }

        public Hierarchy(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteHierarchy CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteHierarchy(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a Hierarchy; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteHierarchy : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.Hierarchy>
    {
        protected ConcreteHierarchy() { }

        public ConcreteHierarchy(global::ElleRen.Core.DiagramItems.Infographic.Hierarchy item) : base(item) { }

        public ConcreteHierarchy(global::ElleRen.Core.DiagramItems.Infographic.Hierarchy item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of an item ribbon infographic with no settings beyond what ModelElement keeps; its
    /// diagram instances are ConcreteItemRibbon.
    /// </summary>
    [Serializable]
    public class ItemRibbon : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteItemRibbon>
    {
        public const string ElementTypeName = "ig-item-ribbon";

        public override string TypeName => ElementTypeName;

        protected ItemRibbon() { }

        public ItemRibbon(Project project, string name) : base(project, name) { }

        public ItemRibbon(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteItemRibbon CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteItemRibbon(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of an ItemRibbon; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteItemRibbon : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.ItemRibbon>
    {
        protected ConcreteItemRibbon() { }

        public ConcreteItemRibbon(global::ElleRen.Core.DiagramItems.Infographic.ItemRibbon item) : base(item) { }

        public ConcreteItemRibbon(global::ElleRen.Core.DiagramItems.Infographic.ItemRibbon item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a list path infographic with no settings beyond what ModelElement keeps; its
    /// diagram instances are ConcreteListPath.
    /// </summary>
    [Serializable]
    public class ListPath : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath>
    {
        public const string ElementTypeName = "ig-list-path";

        public override string TypeName => ElementTypeName;

        protected ListPath() { }

        public ListPath(Project project, string name) : base(project, name) { }

        public ListPath(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a ListPath; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteListPath : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.ListPath>
    {
        protected ConcreteListPath() { }

        public ConcreteListPath(global::ElleRen.Core.DiagramItems.Infographic.ListPath item) : base(item) { }

        public ConcreteListPath(global::ElleRen.Core.DiagramItems.Infographic.ListPath item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a pie cycle infographic with no settings beyond what ModelElement keeps; its
    /// diagram instances are ConcretePieCycle.
    /// </summary>
    [Serializable]
    public class PieCycle : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcretePieCycle>
    {
        public const string ElementTypeName = "ig-pie-cycle";

        public override string TypeName => ElementTypeName;

        protected PieCycle() { }

        public PieCycle(Project project, string name) : base(project, name) { }

        public PieCycle(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcretePieCycle CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcretePieCycle(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a PieCycle; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcretePieCycle : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.PieCycle>
    {
        protected ConcretePieCycle() { }

        public ConcretePieCycle(global::ElleRen.Core.DiagramItems.Infographic.PieCycle item) : base(item) { }

        public ConcretePieCycle(global::ElleRen.Core.DiagramItems.Infographic.PieCycle item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a pie segment with no settings beyond what ModelElement keeps; its diagram
    /// instances are ConcretePieSegment.
    /// </summary>
    [Serializable]
    public class PieSegment : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcretePieSegment>
    {
        public const string ElementTypeName = "ig-pie-segment";

        public override string TypeName => ElementTypeName;

        protected PieSegment() { }

        public PieSegment(Project project, string name) : base(project, name) { }

        public PieSegment(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcretePieSegment CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcretePieSegment(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a PieSegment; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcretePieSegment : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.PieSegment>
    {
        protected ConcretePieSegment() { }

        public ConcretePieSegment(global::ElleRen.Core.DiagramItems.Infographic.PieSegment item) : base(item) { }

        public ConcretePieSegment(global::ElleRen.Core.DiagramItems.Infographic.PieSegment item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a pin infographic with no settings beyond what ModelElement keeps; its diagram
    /// instances are ConcretePin.
    /// </summary>
    [Serializable]
    public class Pin : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcretePin>
    {
        public const string ElementTypeName = "ig-pin";

        public override string TypeName => ElementTypeName;

        protected Pin() { }

        public Pin(Project project, string name) : base(project, name) { }

        public Pin(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcretePin CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcretePin(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a Pin; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcretePin : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.Pin>
    {
        protected ConcretePin() { }

        public ConcretePin(global::ElleRen.Core.DiagramItems.Infographic.Pin item) : base(item) { }

        public ConcretePin(global::ElleRen.Core.DiagramItems.Infographic.Pin item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a process of blocks; it takes its default connector kind and block shapes from
    /// InfographicContainer and adds nothing else.
    /// </summary>
    [Serializable]
    public class Process : InfographicContainer<global::ElleRen.Core.DiagramItems.Infographic.ConcreteProcess>
    {
        public const string ElementTypeName = "ig-process";

        public override string TypeName => ElementTypeName;

        protected Process() { }

        public Process(Project project, string name) : base(project, name) { }

        public Process(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteProcess CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteProcess(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a Process; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteProcess : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.Process>
    {
        protected ConcreteProcess() { }

        public ConcreteProcess(global::ElleRen.Core.DiagramItems.Infographic.Process item) : base(item) { }

        public ConcreteProcess(global::ElleRen.Core.DiagramItems.Infographic.Process item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a progress bar: its kind, what the value text shows, the value and maximum, a start
    /// angle, an optional custom shape and an optional number format. Everything is saved as
    /// attributes of a single progress-bar element, with the shape as a child element.
    /// </summary>
    [Serializable]
    public class ProgressBar : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteProgressBar>
    {
        public const string ElementTypeName = "ig-progress-bar";

        /// <summary>
        /// The format exactly as last set; it stays stored while marked invalid, and SaveDetail
        /// writes it from here.
        /// </summary>
        private string valueFormat;
        /// <summary>
        /// NonSerialized, so a binary copy drops the mark and ValueFormat offers the stored format
        /// again.
        /// </summary>
        [NonSerialized]
        private bool isValueFormatInvalid;

        public override string TypeName => ElementTypeName;

        protected ProgressBar() { }

        public ProgressBar(Project project, string name) : base(project, name) { }

        public ProgressBar(Project project, string name, string id) : base(project, name, id) { }

        public ProgressBarType Type { get; set; }

        public ProgressBarValueType ValueType { get; set; }

        /// <summary>
        /// A new bar holds 50 of a maximum of 100.
        /// </summary>
        public decimal Value { get; set; } = 50;

        public decimal Maximum { get; set; } = 100;

        /// <summary>Where round kinds start to fill, in degrees.</summary>
        public float StartAngle { get; set; }

        /// <summary>The shape the custom kinds repeat or fill.</summary>
        public ElleRen.Core.CustomGraphics.Graphic Shape { get; set; }

        /// <summary>A .NET number format for the value text; null while the one set failed to format.</summary>
        public string ValueFormat
        {
            // Gives null while the mark is set; assigning any format, even the same text or null,
            // clears the mark.
            get { return isValueFormatInvalid ? null : valueFormat; }
            set
            {
                valueFormat = value;
                isValueFormatInvalid = false;
            }
        }

        /// <summary>The value text is written without the format until another one is set.</summary>
        public void MarkValueFormatAsInvalid()
        {
            isValueFormatInvalid = true;
        }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteProgressBar CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteProgressBar(this, bounds);

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("progress-bar");
            xw.WriteAttributeString("type", Type.ToString());
            xw.WriteAttributeString("value-type", ValueType.ToString());
            xw.WriteAttributeString("value", Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            xw.WriteAttributeString("maximum", Maximum.ToString(System.Globalization.CultureInfo.InvariantCulture));
            xw.WriteAttributeString("start-angle", StartAngle.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Tests the field, not ValueFormat, so a format that is marked invalid is still saved;
            // only a format that was never set, or was set to null, is left out.
            if (valueFormat != null)
                xw.WriteAttributeString("value-format", valueFormat);
            // The shape, when there is one, is written inside progress-bar, where loading looks
            // for a graphic child element.
            Shape?.Save(xw, false);
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement detailElem = elem.Element("progress-bar");
            // Without a progress-bar element every property keeps the value it already had.
            if (detailElem == null)
                return;
            System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
            // Unlike AreaChart, an absent or unreadable attribute resets the property to a fixed
            // fallback rather than keeping its value: the enum default here, and 0 for Value,
            // Maximum and StartAngle. For example, a file with no maximum attribute loads Maximum
            // as 0, not 100.
            Type = Enum.TryParse(SimXmlReader.GetValue(detailElem.Attribute("type")), out ProgressBarType type) ? type : default;
            ValueType = Enum.TryParse(SimXmlReader.GetValue(detailElem.Attribute("value-type")), out ProgressBarValueType valueType) ? valueType : default;
            // Decimals are parsed with the invariant culture and NumberStyles.Number, the form the
            // invariant ToString in SaveDetail writes; StartAngle uses NumberStyles.Float because
            // float text can carry an exponent, such as 1E-05.
            Value = decimal.TryParse(SimXmlReader.GetValue(detailElem.Attribute("value")), System.Globalization.NumberStyles.Number, invariant, out decimal value) ? value : 0;
            Maximum = decimal.TryParse(SimXmlReader.GetValue(detailElem.Attribute("maximum")), System.Globalization.NumberStyles.Number, invariant, out decimal maximum) ? maximum : 0;
            StartAngle = float.TryParse(SimXmlReader.GetValue(detailElem.Attribute("start-angle")), System.Globalization.NumberStyles.Float, invariant, out float startAngle) ? startAngle : 0;
            // Goes through the property, so loading a format also clears any invalid mark.
            ValueFormat = SimXmlReader.GetValue(detailElem.Attribute("value-format"));
            Shape = ElleRen.Core.CustomGraphics.Graphic.Load(detailElem.Element("graphic"));
        }
    }

    /// <summary>
    /// Model of a pyramid whose one detail is whether it is drawn inverted.
    /// </summary>
    [Serializable]
    public class Pyramid : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramid>
    {
        public const string ElementTypeName = "ig-pyramid";

        public override string TypeName => ElementTypeName;

        protected Pyramid() { }

        public Pyramid(Project project, string name) : base(project, name) { }

        public Pyramid(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramid CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramid(this, bounds);

        /// <summary>The point of the pyramid is at the bottom.</summary>
        public bool IsInverted { get; set; }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Written as an inverted element holding true or false.
            xw.WriteElementString("inverted", IsInverted ? "true" : "false");
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Only the exact text true reads as inverted; a missing element or any other text
            // leaves the pyramid upright.
            IsInverted = elem.Element("inverted")?.Value == "true";
        }
    }

    /// <summary>
    /// Model of a spider chart drawn from a data summary; to DataSummaryElement it adds the kind of
    /// mark drawn at each point.
    /// </summary>
    [Serializable]
    public class SpiderChart : DataSummaryElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteSpiderChart>
    {
        public const string ElementTypeName = "spider-chart";

        public override string TypeName => ElementTypeName;

        /// <summary>The mark drawn at each data point.</summary>
        public AreaChartPointType PointType { get; set; }

        protected SpiderChart() { }

        public SpiderChart(Project project, string name) : base(project, name) { }

        public SpiderChart(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteSpiderChart CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteSpiderChart(this, bounds);

        public override void SaveDetail(XmlTextWriter xw)
        {
            // The point type is written as enum name text ahead of the base details, in the same
            // way CircularChart writes its chart type.
            xw.WriteElementString("point-type", PointType.ToString());
            base.SaveDetail(xw);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // As with CircularChart, text that is missing or unknown gives the enum default rather
            // than the value held before loading.
            PointType = Enum.TryParse(elem.Element("point-type")?.Value, out AreaChartPointType pointType) ? pointType : default;
            base.SetDetailsFromXElement(reader, elem);
        }
    }

    /// <summary>
    /// Model of a step infographic with no settings beyond what ModelElement keeps; its diagram
    /// instances are ConcreteStep.
    /// </summary>
    [Serializable]
    public class Step : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteStep>
    {
        public const string ElementTypeName = "ig-step";

        public override string TypeName => ElementTypeName;

        protected Step() { }

        public Step(Project project, string name) : base(project, name) { }

        public Step(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteStep CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteStep(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a Step; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteStep : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.Step>
    {
        protected ConcreteStep() { }

        public ConcreteStep(global::ElleRen.Core.DiagramItems.Infographic.Step item) : base(item) { }

        public ConcreteStep(global::ElleRen.Core.DiagramItems.Infographic.Step item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a table chart: a grid of cells, 10 columns by 10 rows on a new chart, with a cell
    /// shape, a start corner and gaps, saved as attributes of a single table-chart element through
    /// ElementDetails.
    /// </summary>
    [Serializable]
    public class TableChart : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteTableChart>
    {
        public const string ElementTypeName = "table-chart";

        public override string TypeName => ElementTypeName;

        protected TableChart() { }

        public TableChart(Project project, string name) : base(project, name) { }

        public TableChart(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The shape of each cell (rectangle, ellipse ...).</summary>
        public ShapeType CellShapeType { get; set; } = ShapeType.Rectangle;

        /// <summary>The corner where the counting of the filled cells starts.</summary>
        public StartCorner StartCorner { get; set; }

        /// <summary>The number of columns of cells.</summary>
        public int HorizontalResolution { get; set; } = 10;

        /// <summary>The number of rows of cells.</summary>
        public int VerticalResolution { get; set; } = 10;

        /// <summary>The horizontal gap between cells.</summary>
        public int OffsetX { get; set; }

        /// <summary>The vertical gap between cells.</summary>
        public int OffsetY { get; set; }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteTableChart CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteTableChart(this, bounds);

        /// <summary>Writes the cells' shape, the start corner, the numbers of columns and rows, and the gaps.</summary>
        public override void SaveDetail(XmlTextWriter xw) => ElementDetails.Save(xw, "table-chart", ("cell-shape", CellShapeType), ("start-corner", StartCorner),
            ("columns", HorizontalResolution), ("rows", VerticalResolution), ("offset-x", OffsetX), ("offset-y", OffsetY));

        /// <summary>Reads what SaveDetail wrote; a value that the file lacks keeps its default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Reads one attribute of the table-chart detail element that SaveDetail wrote; each
            // parse below keeps the property's present value as its fallback.
            string Get(string attribute) => ElementDetails.Get(elem, "table-chart", attribute);
            CellShapeType = Parsers.ParseEnum(Get("cell-shape"), CellShapeType);
            StartCorner = Parsers.ParseEnum(Get("start-corner"), StartCorner);
            // The saved names differ from the property names: columns holds HorizontalResolution
            // and rows holds VerticalResolution.
            HorizontalResolution = Parsers.ParseIntInvariant(Get("columns"), HorizontalResolution);
            VerticalResolution = Parsers.ParseIntInvariant(Get("rows"), VerticalResolution);
            OffsetX = Parsers.ParseIntInvariant(Get("offset-x"), OffsetX);
            OffsetY = Parsers.ParseIntInvariant(Get("offset-y"), OffsetY);
        }
    }

    /// <summary>
    /// Diagram instance of a TableChart; it adds nothing to what ConcreteEntity keeps for it.
    /// </summary>
    [Serializable]
    public class ConcreteTableChart : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.TableChart>
    {
        protected ConcreteTableChart() { }

        public ConcreteTableChart(global::ElleRen.Core.DiagramItems.Infographic.TableChart item) : base(item) { }

        public ConcreteTableChart(global::ElleRen.Core.DiagramItems.Infographic.TableChart item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a timeline infographic with no settings beyond what ModelElement keeps; its diagram
    /// instances are ConcreteTimeline.
    /// </summary>
    [Serializable]
    public class Timeline : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimeline>
    {
        public const string ElementTypeName = "ig-timeline";

        public override string TypeName => ElementTypeName;

        protected Timeline() { }

        public Timeline(Project project, string name) : base(project, name) { }

        public Timeline(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimeline CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimeline(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a Timeline; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteTimeline : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.Timeline>
    {
        protected ConcreteTimeline() { }

        public ConcreteTimeline(global::ElleRen.Core.DiagramItems.Infographic.Timeline item) : base(item) { }

        public ConcreteTimeline(global::ElleRen.Core.DiagramItems.Infographic.Timeline item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of an event on a timeline with no settings beyond what ModelElement keeps; its diagram
    /// instances are ConcreteTimelineEvent.
    /// </summary>
    [Serializable]
    public class TimelineEvent : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimelineEvent>
    {
        public const string ElementTypeName = "ig-timeline-event";

        public override string TypeName => ElementTypeName;

        protected TimelineEvent() { }

        public TimelineEvent(Project project, string name) : base(project, name) { }

        public TimelineEvent(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimelineEvent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimelineEvent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a TimelineEvent; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteTimelineEvent : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.TimelineEvent>
    {
        protected ConcreteTimelineEvent() { }

        public ConcreteTimelineEvent(global::ElleRen.Core.DiagramItems.Infographic.TimelineEvent item) : base(item) { }

        public ConcreteTimelineEvent(global::ElleRen.Core.DiagramItems.Infographic.TimelineEvent item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a tree infographic with no settings beyond what ModelElement keeps; its diagram
    /// instances are ConcreteTree.
    /// </summary>
    [Serializable]
    public class Tree : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteTree>
    {
        public const string ElementTypeName = "ig-tree";

        public override string TypeName => ElementTypeName;

        protected Tree() { }

        public Tree(Project project, string name) : base(project, name) { }

        public Tree(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteTree CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteTree(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a Tree; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteTree : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.Tree>
    {
        protected ConcreteTree() { }

        public ConcreteTree(global::ElleRen.Core.DiagramItems.Infographic.Tree item) : base(item) { }

        public ConcreteTree(global::ElleRen.Core.DiagramItems.Infographic.Tree item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a tree map chart with no settings beyond what ModelElement keeps; its diagram
    /// instances are ConcreteTreeMapChart.
    /// </summary>
    [Serializable]
    public class TreeMapChart : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteTreeMapChart>
    {
        public const string ElementTypeName = "tree-map-chart";

        public override string TypeName => ElementTypeName;

        protected TreeMapChart() { }

        public TreeMapChart(Project project, string name) : base(project, name) { }

        public TreeMapChart(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteTreeMapChart CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteTreeMapChart(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a TreeMapChart; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteTreeMapChart : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.TreeMapChart>
    {
        protected ConcreteTreeMapChart() { }

        public ConcreteTreeMapChart(global::ElleRen.Core.DiagramItems.Infographic.TreeMapChart item) : base(item) { }

        public ConcreteTreeMapChart(global::ElleRen.Core.DiagramItems.Infographic.TreeMapChart item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model of a Venn container with no settings beyond what ModelElement keeps; its diagram
    /// instances are ConcreteVennContainer.
    /// </summary>
    [Serializable]
    public class VennContainer : ModelElement<global::ElleRen.Core.DiagramItems.Infographic.ConcreteVennContainer>
    {
        public const string ElementTypeName = "venn-container";

        public override string TypeName => ElementTypeName;

        protected VennContainer() { }

        public VennContainer(Project project, string name) : base(project, name) { }

        public VennContainer(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Infographic.ConcreteVennContainer CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Infographic.ConcreteVennContainer(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram instance of a VennContainer; the constructors hand the model and optional bounds to
    /// ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteVennContainer : ConcreteEntity<global::ElleRen.Core.DiagramItems.Infographic.VennContainer>
    {
        protected ConcreteVennContainer() { }

        public ConcreteVennContainer(global::ElleRen.Core.DiagramItems.Infographic.VennContainer item) : base(item) { }

        public ConcreteVennContainer(global::ElleRen.Core.DiagramItems.Infographic.VennContainer item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
