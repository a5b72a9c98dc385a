/*
 * Declares the infographic toolbox as forty static ToolDefinition fields, all Box tools built with
 * ModelEntityTool and plain ToolParameters, numbered by 10 from 1000 down to 610. The fields are
 * declared in ordinal order of their names, and the numbers follow that order. Many entries share
 * a model type: twelve build ListPath, four build Cycle, three build Pyramid and two build
 * TimelineEvent. Within such a group the factories are identical, so only the key and the
 * definition field handed to the tool differ. Each (p, n) lambda constructs the model item, and
 * each Type argument names the matching Concrete type.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the infographics, with keys prefixed "Infographic.".
/// </summary>
public class InfographicToolCatalog : ToolCatalog
{
    /// <summary>
    /// Starts the run at 1000. ArrowCycle is its own type, distinct from the Cycle type shared by
    /// the container and ring entries below.
    /// </summary>
    public static readonly ToolDefinition ArrowCycleTool = new(Default, "Infographic.ArrowCycle", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteArrowCycle, global::ElleRen.Core.DiagramItems.Infographic.ArrowCycle>(x, ArrowCycleTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ArrowCycle(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteArrowCycle), 1000);

    /// <summary>
    /// ArrowPath is a separate type from ListPath, which the next entry builds even though its key
    /// does not say so.
    /// </summary>
    public static readonly ToolDefinition ArrowPathTool = new(Default, "Infographic.ArrowPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteArrowPath, global::ElleRen.Core.DiagramItems.Infographic.ArrowPath>(x, ArrowPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ArrowPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteArrowPath), 990);

    /// <summary>
    /// Comes after ArrowPathTool because ordinal comparison puts lowercase e after uppercase P. Its
    /// factory builds a ListPath, the first of the twelve ListPath entries.
    /// </summary>
    public static readonly ToolDefinition ArrowedRectangleListTool = new(Default, "Infographic.ArrowedRectangleList", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, ArrowedRectangleListTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 980);

    /// <summary>
    /// Process here is the infographic type, written with its full global:: path. The flowchart
    /// catalog's ConcreteProcess is a different type from DiagramItems.Flowchart. This is the only
    /// entry that builds it.
    /// </summary>
    public static readonly ToolDefinition BendingProcessContainerTool = new(Default, "Infographic.BendingProcessContainer", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteProcess, global::ElleRen.Core.DiagramItems.Infographic.Process>(x, BendingProcessContainerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Process(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteProcess), 970);

    /// <summary>
    /// Block (960) and ContainerBlock (920) are separate item types, each with its own Concrete
    /// counterpart.
    /// </summary>
    public static readonly ToolDefinition BlockTool = new(Default, "Infographic.Block", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteBlock, global::ElleRen.Core.DiagramItems.Infographic.Block>(x, BlockTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Block(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteBlock), 960);

    /// <summary>
    /// Callout builds its own item type; no other entry shares it.
    /// </summary>
    public static readonly ToolDefinition CalloutTool = new(Default, "Infographic.Callout", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteCallout, global::ElleRen.Core.DiagramItems.Infographic.Callout>(x, CalloutTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Callout(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteCallout), 950);

    /// <summary>
    /// ChartLegend stands alone and is not tied to the pie entries further down.
    /// </summary>
    public static readonly ToolDefinition ChartLegendTool = new(Default, "Infographic.ChartLegend", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteChartLegend, global::ElleRen.Core.DiagramItems.Infographic.ChartLegend>(x, ChartLegendTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ChartLegend(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteChartLegend), 940);

    /// <summary>
    /// Clock and DurationStopwatch (900) build different item types.
    /// </summary>
    public static readonly ToolDefinition ClockTool = new(Default, "Infographic.Clock", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteClock, global::ElleRen.Core.DiagramItems.Infographic.Clock>(x, ClockTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Clock(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteClock), 930);

    /// <summary>
    /// ContainerBlock is its own type, not a Block with a container setting.
    /// </summary>
    public static readonly ToolDefinition ContainerBlockTool = new(Default, "Infographic.ContainerBlock", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteContainerBlock, global::ElleRen.Core.DiagramItems.Infographic.ContainerBlock>(x, ContainerBlockTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ContainerBlock(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteContainerBlock), 920);

    /// <summary>
    /// The first of four entries that build Cycle, with RadialContainer, RingOfCircles and
    /// RingOfHexagons. Their factories and Type argument are identical; only the key and the
    /// definition passed to the tool differ.
    /// </summary>
    public static readonly ToolDefinition CycleContainerTool = new(Default, "Infographic.CycleContainer", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteCycle, global::ElleRen.Core.DiagramItems.Infographic.Cycle>(x, CycleContainerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Cycle(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteCycle), 910);

    /// <summary>
    /// DurationStopwatch builds its own type at 900.
    /// </summary>
    public static readonly ToolDefinition DurationStopwatchTool = new(Default, "Infographic.DurationStopwatch", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteDurationStopwatch, global::ElleRen.Core.DiagramItems.Infographic.DurationStopwatch>(x, DurationStopwatchTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.DurationStopwatch(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteDurationStopwatch), 900);

    /// <summary>
    /// Uses the shared ListPath factory; the elliptic shape in the key is not passed to the item by
    /// this lambda.
    /// </summary>
    public static readonly ToolDefinition EllipticListPathTool = new(Default, "Infographic.EllipticListPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, EllipticListPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 890);

    /// <summary>
    /// Sorted before HierarchicalListContainerTool because e precedes i; builds a ListPath like the
    /// other list-path entries.
    /// </summary>
    public static readonly ToolDefinition HexagonsListPathTool = new(Default, "Infographic.HexagonsListPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, HexagonsListPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 880);

    /// <summary>
    /// Builds Hierarchy, not ListPath, despite List in the key. TreeContainer (630) builds a
    /// separate Tree type.
    /// </summary>
    public static readonly ToolDefinition HierarchicalListContainerTool = new(Default, "Infographic.HierarchicalListContainer", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteHierarchy, global::ElleRen.Core.DiagramItems.Infographic.Hierarchy>(x, HierarchicalListContainerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Hierarchy(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteHierarchy), 870);

    /// <summary>
    /// Horizontal (860) and Vertical (620) sequence entries build the same ListPath and differ only
    /// in key.
    /// </summary>
    public static readonly ToolDefinition HorizontalSequenceListPathTool = new(Default, "Infographic.HorizontalSequenceListPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, HorizontalSequenceListPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 860);

    /// <summary>
    /// The one ListPath entry whose key matches the type name; the other eleven use the same
    /// factory under different keys.
    /// </summary>
    public static readonly ToolDefinition ListPathTool = new(Default, "Infographic.ListPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, ListPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 850);

    /// <summary>
    /// PieCycle is its own type, not Cycle, and PieSegment below is separate as well.
    /// </summary>
    public static readonly ToolDefinition PieCycleTool = new(Default, "Infographic.PieCycle", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcretePieCycle, global::ElleRen.Core.DiagramItems.Infographic.PieCycle>(x, PieCycleTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.PieCycle(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcretePieCycle), 840);

    /// <summary>
    /// PieSegment is a Box entry in its own right, with no link to PieCycle in this factory.
    /// </summary>
    public static readonly ToolDefinition PieSegmentTool = new(Default, "Infographic.PieSegment", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcretePieSegment, global::ElleRen.Core.DiagramItems.Infographic.PieSegment>(x, PieSegmentTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.PieSegment(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcretePieSegment), 830);

    /// <summary>
    /// Pin builds its own item type at 820.
    /// </summary>
    public static readonly ToolDefinition PinTool = new(Default, "Infographic.Pin", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcretePin, global::ElleRen.Core.DiagramItems.Infographic.Pin>(x, PinTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Pin(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcretePin), 820);

    /// <summary>
    /// ProgressBar builds its own item type at 810.
    /// </summary>
    public static readonly ToolDefinition ProgressBarTool = new(Default, "Infographic.ProgressBar", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteProgressBar, global::ElleRen.Core.DiagramItems.Infographic.ProgressBar>(x, ProgressBarTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ProgressBar(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteProgressBar), 810);

    /// <summary>
    /// PyramidLevel and PyramidSegment (770) are separate types, and neither is Pyramid.
    /// </summary>
    public static readonly ToolDefinition PyramidLevelTool = new(Default, "Infographic.PyramidLevel", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramidLevel, global::ElleRen.Core.DiagramItems.Infographic.PyramidLevel>(x, PyramidLevelTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.PyramidLevel(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramidLevel), 800);

    /// <summary>
    /// The first of three entries that build Pyramid with identical factories: the mosaic
    /// container, the process container and the plain pyramid at 760.
    /// </summary>
    public static readonly ToolDefinition PyramidMosaicContainerTool = new(Default, "Infographic.PyramidMosaicContainer", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramid, global::ElleRen.Core.DiagramItems.Infographic.Pyramid>(x, PyramidMosaicContainerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Pyramid(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramid), 790);

    /// <summary>
    /// Builds Pyramid, not the infographic Process type that BendingProcessContainerTool builds.
    /// </summary>
    public static readonly ToolDefinition PyramidProcessContainerTool = new(Default, "Infographic.PyramidProcessContainer", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramid, global::ElleRen.Core.DiagramItems.Infographic.Pyramid>(x, PyramidProcessContainerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Pyramid(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramid), 780);

    /// <summary>
    /// PyramidSegment has its own Concrete type and sits at 770.
    /// </summary>
    public static readonly ToolDefinition PyramidSegmentTool = new(Default, "Infographic.PyramidSegment", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramidSegment, global::ElleRen.Core.DiagramItems.Infographic.PyramidSegment>(x, PyramidSegmentTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.PyramidSegment(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramidSegment), 770);

    /// <summary>
    /// Ordinal order puts PyramidTool after PyramidSegmentTool, since S precedes T, so the plain
    /// pyramid gets 760, below its container variants.
    /// </summary>
    public static readonly ToolDefinition PyramidTool = new(Default, "Infographic.Pyramid", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramid, global::ElleRen.Core.DiagramItems.Infographic.Pyramid>(x, PyramidTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Pyramid(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcretePyramid), 760);

    /// <summary>
    /// The second Cycle entry, with the same factory as CycleContainerTool.
    /// </summary>
    public static readonly ToolDefinition RadialContainerTool = new(Default, "Infographic.RadialContainer", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteCycle, global::ElleRen.Core.DiagramItems.Infographic.Cycle>(x, RadialContainerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Cycle(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteCycle), 750);

    /// <summary>
    /// Builds ListPath; RectangularListPath and RectangularSpiralPath (730) differ only in key.
    /// </summary>
    public static readonly ToolDefinition RectangularListPathTool = new(Default, "Infographic.RectangularListPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, RectangularListPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 740);

    /// <summary>
    /// Another ListPath entry, at 730.
    /// </summary>
    public static readonly ToolDefinition RectangularSpiralPathTool = new(Default, "Infographic.RectangularSpiralPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, RectangularSpiralPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 730);

    /// <summary>
    /// RingOfCircles and RingOfHexagons (710) both build Cycle and differ only in key.
    /// </summary>
    public static readonly ToolDefinition RingOfCirclesTool = new(Default, "Infographic.RingOfCircles", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteCycle, global::ElleRen.Core.DiagramItems.Infographic.Cycle>(x, RingOfCirclesTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Cycle(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteCycle), 720);

    /// <summary>
    /// The last of the four Cycle entries.
    /// </summary>
    public static readonly ToolDefinition RingOfHexagonsTool = new(Default, "Infographic.RingOfHexagons", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteCycle, global::ElleRen.Core.DiagramItems.Infographic.Cycle>(x, RingOfHexagonsTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Cycle(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteCycle), 710);

    /// <summary>
    /// RoundedZigZagListPath (700) and ZigZagListPath (610) share the ListPath factory and are far
    /// apart because they are sorted by name.
    /// </summary>
    public static readonly ToolDefinition RoundedZigZagListPathTool = new(Default, "Infographic.RoundedZigZagListPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, RoundedZigZagListPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 700);

    /// <summary>
    /// Builds ListPath at 690.
    /// </summary>
    public static readonly ToolDefinition SinusoidListPathTool = new(Default, "Infographic.SinusoidListPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, SinusoidListPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 690);

    /// <summary>
    /// Builds ListPath at 680.
    /// </summary>
    public static readonly ToolDefinition StarListPathTool = new(Default, "Infographic.StarListPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, StarListPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 680);

    /// <summary>
    /// Infographic Step is unrelated to the GRAFCET step items in DiagramItems.Grafcet.
    /// </summary>
    public static readonly ToolDefinition StepTool = new(Default, "Infographic.Step", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteStep, global::ElleRen.Core.DiagramItems.Infographic.Step>(x, StepTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Step(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteStep), 670);

    /// <summary>
    /// Major (660) and minor (650) events build the same TimelineEvent with identical factories;
    /// only the keys differ.
    /// </summary>
    public static readonly ToolDefinition TimelineMajorEventTool = new(Default, "Infographic.TimelineMajorEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimelineEvent, global::ElleRen.Core.DiagramItems.Infographic.TimelineEvent>(x, TimelineMajorEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.TimelineEvent(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimelineEvent), 660);

    /// <summary>
    /// Shares TimelineEvent with the major event entry above.
    /// </summary>
    public static readonly ToolDefinition TimelineMinorEventTool = new(Default, "Infographic.TimelineMinorEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimelineEvent, global::ElleRen.Core.DiagramItems.Infographic.TimelineEvent>(x, TimelineMinorEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.TimelineEvent(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimelineEvent), 650);

    /// <summary>
    /// Timeline is a separate type from TimelineEvent and has its own entry.
    /// </summary>
    public static readonly ToolDefinition TimelineTool = new(Default, "Infographic.Timeline", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimeline, global::ElleRen.Core.DiagramItems.Infographic.Timeline>(x, TimelineTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Timeline(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteTimeline), 640);

    /// <summary>
    /// TreeContainer builds Tree, a type separate from Hierarchy.
    /// </summary>
    public static readonly ToolDefinition TreeContainerTool = new(Default, "Infographic.TreeContainer", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteTree, global::ElleRen.Core.DiagramItems.Infographic.Tree>(x, TreeContainerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.Tree(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteTree), 630);

    /// <summary>
    /// Builds ListPath at 620, paired with the horizontal variant.
    /// </summary>
    public static readonly ToolDefinition VerticalSequenceListPathTool = new(Default, "Infographic.VerticalSequenceListPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, VerticalSequenceListPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 620);

    /// <summary>
    /// The last entry, at 610. A new entry, whether appended or inserted in name order, needs a
    /// value that keeps the numbers descending.
    /// </summary>
    public static readonly ToolDefinition ZigZagListPathTool = new(Default, "Infographic.ZigZagListPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath, global::ElleRen.Core.DiagramItems.Infographic.ListPath>(x, ZigZagListPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.ListPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteListPath), 610);
}
