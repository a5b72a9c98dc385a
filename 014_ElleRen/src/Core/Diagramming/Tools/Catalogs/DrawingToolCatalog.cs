/*
 * Declares the drawing tools as static ToolDefinition fields in ordinal alphabetical order of
 * field name, their trailing numbers falling by 10 from 1000 to 360. Most factories build a
 * ModelEntityTool with a new ToolParameters and a lambda making the drawing model from project and
 * name. Seventeen entries share SimpleShape and ConcreteSimpleShape and differ only in the
 * ShapeType an object initializer sets. The two connector entries use SpecificConnectorTool with
 * cap types, and the universal block uses SpecificBlockTool. Each factory refers to its own field,
 * which is read only when a tool is created.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the drawing elements (shapes, arrows, texts, images, lines and connectors), with keys prefixed "Drawing.".
/// </summary>
public class DrawingToolCatalog : ToolCatalog
{
    /// <summary>
    /// Passes ConnectorCapType.None and then ConnectorCapType.Arrow to
    /// SpecificConnectorToolParameters, where UniversalConnectorTool passes nothing. Both register
    /// ConcreteUniversalConnector, so the element type alone does not tell them apart.
    /// </summary>
    public static readonly ToolDefinition ArrowConnectorTool = new(Default, "Drawing.ArrowConnector", ToolType.Relationship,
        x => new global::ElleRen.Core.Diagramming.Tools.Drawing.SpecificConnectorTool(x, ArrowConnectorTool, new global::ElleRen.Core.Diagramming.Tools.Drawing.SpecificConnectorToolParameters(global::ElleRen.Core.DiagramItems.Drawing.ConnectorCapType.None, global::ElleRen.Core.DiagramItems.Drawing.ConnectorCapType.Arrow)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteUniversalConnector), 1000);

    /// <summary>
    /// ShapeType is set by an object initializer, which runs after the SimpleShape constructor, so
    /// ArrowDown replaces whatever shape the constructor set. This is the first of seventeen
    /// SimpleShape entries.
    /// </summary>
    public static readonly ToolDefinition ArrowDownTool = new(Default, "Drawing.ArrowDown", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, ArrowDownTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.ArrowDown }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 990);

    /// <summary>
    /// Differs from ArrowDownTool only in ShapeType.ArrowLeft, its key and 980; the factory and
    /// ConcreteSimpleShape are the same.
    /// </summary>
    public static readonly ToolDefinition ArrowLeftTool = new(Default, "Drawing.ArrowLeft", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, ArrowLeftTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.ArrowLeft }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 980);

    /// <summary>
    /// ShapeType.ArrowRight. Like the other directional arrows it is a SimpleShape, while ArrowTool
    /// below builds its own Arrow class.
    /// </summary>
    public static readonly ToolDefinition ArrowRightTool = new(Default, "Drawing.ArrowRight", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, ArrowRightTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.ArrowRight }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 970);

    /// <summary>
    /// Builds Arrow with its own ConcreteArrow, not a SimpleShape, and sets no property in the
    /// factory. Its 960 continues the step of 10 after ArrowRightTool's 970.
    /// </summary>
    public static readonly ToolDefinition ArrowTool = new(Default, "Drawing.Arrow", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteArrow, global::ElleRen.Core.DiagramItems.Drawing.Arrow>(x, ArrowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Arrow(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteArrow), 960);

    /// <summary>
    /// ShapeType.ArrowUp. It sits after ArrowTool because "ArrowUpTool" sorts after "ArrowTool", so
    /// the four directional arrows are not adjacent.
    /// </summary>
    public static readonly ToolDefinition ArrowUpTool = new(Default, "Drawing.ArrowUp", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, ArrowUpTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.ArrowUp }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 950);

    /// <summary>
    /// ArrowedArc pairs with ConcreteArrowedArc; DoubleArrowedArcTool further down builds its own
    /// DoubleArrowedArc type.
    /// </summary>
    public static readonly ToolDefinition ArrowedArcTool = new(Default, "Drawing.ArrowedArc", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteArrowedArc, global::ElleRen.Core.DiagramItems.Drawing.ArrowedArc>(x, ArrowedArcTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.ArrowedArc(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteArrowedArc), 940);

    /// <summary>
    /// The factory passes only project and name, so every other ArtText property starts as its
    /// constructor sets it.
    /// </summary>
    public static readonly ToolDefinition ArtTextTool = new(Default, "Drawing.ArtText", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteArtText, global::ElleRen.Core.DiagramItems.Drawing.ArtText>(x, ArtTextTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.ArtText(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteArtText), 930);

    /// <summary>
    /// One of four rectangle variants with their own classes: Beveled, InvertedRounded, Rounded and
    /// Snipped. RectangleTool instead uses SimpleShape.
    /// </summary>
    public static readonly ToolDefinition BeveledRectangleTool = new(Default, "Drawing.BeveledRectangle", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteBeveledRectangle, global::ElleRen.Core.DiagramItems.Drawing.BeveledRectangle>(x, BeveledRectangleTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.BeveledRectangle(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteBeveledRectangle), 920);

    /// <summary>
    /// BidirectionalArrow has its own class. Its 910 sits 10 below BeveledRectangleTool's 920.
    /// </summary>
    public static readonly ToolDefinition BidirectionalArrowTool = new(Default, "Drawing.BidirectionalArrow", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteBidirectionalArrow, global::ElleRen.Core.DiagramItems.Drawing.BidirectionalArrow>(x, BidirectionalArrowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.BidirectionalArrow(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteBidirectionalArrow), 910);

    /// <summary>
    /// A new tool and a new ToolParameters are built on every factory call; BlockArc pairs with
    /// ConcreteBlockArc.
    /// </summary>
    public static readonly ToolDefinition BlockArcTool = new(Default, "Drawing.BlockArc", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteBlockArc, global::ElleRen.Core.DiagramItems.Drawing.BlockArc>(x, BlockArcTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.BlockArc(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteBlockArc), 900);

    /// <summary>
    /// A ToolType.Box placed by ModelEntityTool. The only Relationship entries here are
    /// ArrowConnectorTool and UniversalConnectorTool.
    /// </summary>
    public static readonly ToolDefinition BlockConnectorTool = new(Default, "Drawing.BlockConnector", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteBlockConnector, global::ElleRen.Core.DiagramItems.Drawing.BlockConnector>(x, BlockConnectorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.BlockConnector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteBlockConnector), 890);

    /// <summary>
    /// First of four chevron entries that build a SimpleShape; ChevronTool builds the separate
    /// Chevron class instead.
    /// </summary>
    public static readonly ToolDefinition ChevronDownTool = new(Default, "Drawing.ChevronDown", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, ChevronDownTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.ChevronDown }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 880);

    /// <summary>
    /// ShapeType.ChevronLeft on the shared SimpleShape, with trailing value 870.
    /// </summary>
    public static readonly ToolDefinition ChevronLeftTool = new(Default, "Drawing.ChevronLeft", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, ChevronLeftTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.ChevronLeft }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 870);

    /// <summary>
    /// ShapeType.ChevronRight, with trailing value 860; same factory shape as the other chevrons.
    /// </summary>
    public static readonly ToolDefinition ChevronRightTool = new(Default, "Drawing.ChevronRight", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, ChevronRightTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.ChevronRight }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 860);

    /// <summary>
    /// Builds Chevron with ConcreteChevron. It falls between ChevronRightTool and ChevronUpTool
    /// because "T" sorts before "U" in the field names.
    /// </summary>
    public static readonly ToolDefinition ChevronTool = new(Default, "Drawing.Chevron", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteChevron, global::ElleRen.Core.DiagramItems.Drawing.Chevron>(x, ChevronTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Chevron(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteChevron), 850);

    /// <summary>
    /// ShapeType.ChevronUp, the last of the four SimpleShape chevrons, with trailing value 840.
    /// </summary>
    public static readonly ToolDefinition ChevronUpTool = new(Default, "Drawing.ChevronUp", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, ChevronUpTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.ChevronUp }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 840);

    /// <summary>
    /// Chord has its own class, like PieTool's Pie further down; trailing value 830.
    /// </summary>
    public static readonly ToolDefinition ChordTool = new(Default, "Drawing.Chord", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteChord, global::ElleRen.Core.DiagramItems.Drawing.Chord>(x, ChordTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Chord(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteChord), 830);

    /// <summary>
    /// CircleHollow pairs with ConcreteCircleHollow. EllipseTool instead sets ShapeType.Ellipse on
    /// a SimpleShape.
    /// </summary>
    public static readonly ToolDefinition CircleHollowTool = new(Default, "Drawing.CircleHollow", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCircleHollow, global::ElleRen.Core.DiagramItems.Drawing.CircleHollow>(x, CircleHollowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.CircleHollow(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteCircleHollow), 820);

    /// <summary>
    /// Cross has its own class, while MultiplyTool sets ShapeType.Multiply on a SimpleShape, so the
    /// two register different element types.
    /// </summary>
    public static readonly ToolDefinition CrossTool = new(Default, "Drawing.Cross", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCross, global::ElleRen.Core.DiagramItems.Drawing.Cross>(x, CrossTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Cross(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteCross), 810);

    /// <summary>
    /// Cube pairs with ConcreteCube; the factory sets nothing beyond project and name.
    /// </summary>
    public static readonly ToolDefinition CubeTool = new(Default, "Drawing.Cube", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCube, global::ElleRen.Core.DiagramItems.Drawing.Cube>(x, CubeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Cube(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteCube), 800);

    /// <summary>
    /// Cylinder, trailing value 790, 10 below CubeTool's 800.
    /// </summary>
    public static readonly ToolDefinition CylinderTool = new(Default, "Drawing.Cylinder", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCylinder, global::ElleRen.Core.DiagramItems.Drawing.Cylinder>(x, CylinderTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Cylinder(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteCylinder), 790);

    /// <summary>
    /// ShapeType.Diamond on a SimpleShape; the initializer's value replaces the constructor's.
    /// </summary>
    public static readonly ToolDefinition DiamondTool = new(Default, "Drawing.Diamond", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, DiamondTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.Diamond }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 780);

    /// <summary>
    /// DoubleArrowedArc is a separate type from ArrowedArc, with its own concrete counterpart.
    /// </summary>
    public static readonly ToolDefinition DoubleArrowedArcTool = new(Default, "Drawing.DoubleArrowedArc", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteDoubleArrowedArc, global::ElleRen.Core.DiagramItems.Drawing.DoubleArrowedArc>(x, DoubleArrowedArcTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.DoubleArrowedArc(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteDoubleArrowedArc), 770);

    /// <summary>
    /// DoubleWave has its own class, separate from the Wave built by the last entry.
    /// </summary>
    public static readonly ToolDefinition DoubleWaveTool = new(Default, "Drawing.DoubleWave", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteDoubleWave, global::ElleRen.Core.DiagramItems.Drawing.DoubleWave>(x, DoubleWaveTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.DoubleWave(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteDoubleWave), 760);

    /// <summary>
    /// First of four callout entries (down, left, right, up) whose factories build a plain
    /// CalloutArrow and set no property. The key and the trailing number are the only differences
    /// among them.
    /// </summary>
    public static readonly ToolDefinition DownCalloutArrowTool = new(Default, "Drawing.DownCalloutArrow", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCalloutArrow, global::ElleRen.Core.DiagramItems.Drawing.CalloutArrow>(x, DownCalloutArrowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.CalloutArrow(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteCalloutArrow), 750);

    /// <summary>
    /// Builds DrawingLine but registers ConcreteLine. It is a ToolType.Box like the shapes, not a
    /// Relationship.
    /// </summary>
    public static readonly ToolDefinition DrawingLineTool = new(Default, "Drawing.DrawingLine", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteLine, global::ElleRen.Core.DiagramItems.Drawing.DrawingLine>(x, DrawingLineTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.DrawingLine(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteLine), 740);

    /// <summary>
    /// Drop pairs with ConcreteDrop, with trailing value 730.
    /// </summary>
    public static readonly ToolDefinition DropTool = new(Default, "Drawing.Drop", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteDrop, global::ElleRen.Core.DiagramItems.Drawing.Drop>(x, DropTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Drop(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteDrop), 730);

    /// <summary>
    /// ShapeType.Ellipse on a SimpleShape, with trailing value 720.
    /// </summary>
    public static readonly ToolDefinition EllipseTool = new(Default, "Drawing.Ellipse", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, EllipseTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.Ellipse }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 720);

    /// <summary>
    /// FormattedTextItem pairs with ConcreteFormattedTextItem; TextTool further down builds the
    /// separate TextItem type.
    /// </summary>
    public static readonly ToolDefinition FormattedTextTool = new(Default, "Drawing.FormattedText", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteFormattedTextItem, global::ElleRen.Core.DiagramItems.Drawing.FormattedTextItem>(x, FormattedTextTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.FormattedTextItem(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteFormattedTextItem), 710);

    /// <summary>
    /// Frame has its own class; HalfFrameTool builds the distinct HalfFrame.
    /// </summary>
    public static readonly ToolDefinition FrameTool = new(Default, "Drawing.Frame", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteFrame, global::ElleRen.Core.DiagramItems.Drawing.Frame>(x, FrameTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Frame(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteFrame), 700);

    /// <summary>
    /// Builds a DrawingStroke registered as ConcreteStroke, through ModelEntityTool with
    /// ToolType.Box like any shape here.
    /// </summary>
    public static readonly ToolDefinition FreehandDrawingTool = new(Default, "Drawing.FreehandDrawing", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteStroke, global::ElleRen.Core.DiagramItems.Drawing.DrawingStroke>(x, FreehandDrawingTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.DrawingStroke(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteStroke), 690);

    /// <summary>
    /// Gear pairs with ConcreteGear, with trailing value 680.
    /// </summary>
    public static readonly ToolDefinition GearTool = new(Default, "Drawing.Gear", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteGear, global::ElleRen.Core.DiagramItems.Drawing.Gear>(x, GearTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Gear(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteGear), 680);

    /// <summary>
    /// HalfFrame and ConcreteHalfFrame, separate from FrameTool's types.
    /// </summary>
    public static readonly ToolDefinition HalfFrameTool = new(Default, "Drawing.HalfFrame", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteHalfFrame, global::ElleRen.Core.DiagramItems.Drawing.HalfFrame>(x, HalfFrameTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.HalfFrame(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteHalfFrame), 670);

    /// <summary>
    /// ShapeType.Hexagon on the shared SimpleShape.
    /// </summary>
    public static readonly ToolDefinition HexagonTool = new(Default, "Drawing.Hexagon", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, HexagonTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.Hexagon }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 660);

    /// <summary>
    /// The factory sets no property on the DrawingImage, so it starts as its constructor leaves it.
    /// The registered type is ConcreteImage.
    /// </summary>
    public static readonly ToolDefinition ImageTool = new(Default, "Drawing.Image", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteImage, global::ElleRen.Core.DiagramItems.Drawing.DrawingImage>(x, ImageTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.DrawingImage(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteImage), 650);

    /// <summary>
    /// The key and field read InvertedRoundRectangle, while the types are InvertedRoundedRectangle.
    /// Any match on the key needs the exact string "Drawing.InvertedRoundRectangle".
    /// </summary>
    public static readonly ToolDefinition InvertedRoundRectangleTool = new(Default, "Drawing.InvertedRoundRectangle", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteInvertedRoundedRectangle, global::ElleRen.Core.DiagramItems.Drawing.InvertedRoundedRectangle>(x, InvertedRoundRectangleTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.InvertedRoundedRectangle(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteInvertedRoundedRectangle), 640);

    /// <summary>
    /// Same plain CalloutArrow as DownCalloutArrowTool; 630 and its key are all that set it apart.
    /// </summary>
    public static readonly ToolDefinition LeftCalloutArrowTool = new(Default, "Drawing.LeftCalloutArrow", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCalloutArrow, global::ElleRen.Core.DiagramItems.Drawing.CalloutArrow>(x, LeftCalloutArrowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.CalloutArrow(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteCalloutArrow), 630);

    /// <summary>
    /// Moon pairs with ConcreteMoon, with trailing value 620.
    /// </summary>
    public static readonly ToolDefinition MoonTool = new(Default, "Drawing.Moon", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteMoon, global::ElleRen.Core.DiagramItems.Drawing.Moon>(x, MoonTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Moon(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteMoon), 620);

    /// <summary>
    /// ShapeType.Multiply on a SimpleShape, unlike CrossTool's own Cross class.
    /// </summary>
    public static readonly ToolDefinition MultiplyTool = new(Default, "Drawing.Multiply", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, MultiplyTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.Multiply }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 610);

    /// <summary>
    /// NotchedArrow has its own class, as does StripedArrowTool's StripedArrow.
    /// </summary>
    public static readonly ToolDefinition NotchedArrowTool = new(Default, "Drawing.NotchedArrow", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteNotchedArrow, global::ElleRen.Core.DiagramItems.Drawing.NotchedArrow>(x, NotchedArrowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.NotchedArrow(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteNotchedArrow), 600);

    /// <summary>
    /// ShapeType.Octagon on a SimpleShape, with trailing value 590.
    /// </summary>
    public static readonly ToolDefinition OctagonTool = new(Default, "Drawing.Octagon", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, OctagonTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.Octagon }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 590);

    /// <summary>
    /// Paper pairs with ConcretePaper; nothing beyond project and name is set.
    /// </summary>
    public static readonly ToolDefinition PaperTool = new(Default, "Drawing.Paper", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcretePaper, global::ElleRen.Core.DiagramItems.Drawing.Paper>(x, PaperTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Paper(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcretePaper), 580);

    /// <summary>
    /// Parallelogram has its own class, as does TrapeziumTool's Trapezium.
    /// </summary>
    public static readonly ToolDefinition ParallelogramTool = new(Default, "Drawing.Parallelogram", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteParallelogram, global::ElleRen.Core.DiagramItems.Drawing.Parallelogram>(x, ParallelogramTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Parallelogram(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteParallelogram), 570);

    /// <summary>
    /// ShapeType.Pentagon on a SimpleShape, with trailing value 560.
    /// </summary>
    public static readonly ToolDefinition PentagonTool = new(Default, "Drawing.Pentagon", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, PentagonTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.Pentagon }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 560);

    /// <summary>
    /// Pie pairs with ConcretePie, with trailing value 550.
    /// </summary>
    public static readonly ToolDefinition PieTool = new(Default, "Drawing.Pie", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcretePie, global::ElleRen.Core.DiagramItems.Drawing.Pie>(x, PieTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Pie(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcretePie), 550);

    /// <summary>
    /// Polygon is its own class, not a SimpleShape, unlike the hexagon, octagon and pentagon
    /// entries.
    /// </summary>
    public static readonly ToolDefinition PolygonTool = new(Default, "Drawing.Polygon", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcretePolygon, global::ElleRen.Core.DiagramItems.Drawing.Polygon>(x, PolygonTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Polygon(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcretePolygon), 540);

    /// <summary>
    /// ProhibitionSign pairs with ConcreteProhibitionSign, with trailing value 530.
    /// </summary>
    public static readonly ToolDefinition ProhibitionSignTool = new(Default, "Drawing.ProhibitionSign", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteProhibitionSign, global::ElleRen.Core.DiagramItems.Drawing.ProhibitionSign>(x, ProhibitionSignTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.ProhibitionSign(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteProhibitionSign), 530);

    /// <summary>
    /// ShapeType.Rectangle on a SimpleShape, while the rounded, beveled, snipped and inverted
    /// rectangles use their own classes.
    /// </summary>
    public static readonly ToolDefinition RectangleTool = new(Default, "Drawing.Rectangle", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, RectangleTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.Rectangle }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 520);

    /// <summary>
    /// Ribbon pairs with ConcreteRibbon, with trailing value 510.
    /// </summary>
    public static readonly ToolDefinition RibbonTool = new(Default, "Drawing.Ribbon", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteRibbon, global::ElleRen.Core.DiagramItems.Drawing.Ribbon>(x, RibbonTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Ribbon(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteRibbon), 510);

    /// <summary>
    /// Third plain CalloutArrow entry, with trailing value 500.
    /// </summary>
    public static readonly ToolDefinition RightCalloutArrowTool = new(Default, "Drawing.RightCalloutArrow", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCalloutArrow, global::ElleRen.Core.DiagramItems.Drawing.CalloutArrow>(x, RightCalloutArrowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.CalloutArrow(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteCalloutArrow), 500);

    /// <summary>
    /// ShapeType.RightTriangle; TriangleTool is also a SimpleShape, with ShapeType.Triangle.
    /// </summary>
    public static readonly ToolDefinition RightTriangleTool = new(Default, "Drawing.RightTriangle", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, RightTriangleTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.RightTriangle }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 490);

    /// <summary>
    /// The key says RoundRectangle while the types are RoundedRectangle and
    /// ConcreteRoundedRectangle.
    /// </summary>
    public static readonly ToolDefinition RoundRectangleTool = new(Default, "Drawing.RoundRectangle", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteRoundedRectangle, global::ElleRen.Core.DiagramItems.Drawing.RoundedRectangle>(x, RoundRectangleTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.RoundedRectangle(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteRoundedRectangle), 480);

    /// <summary>
    /// Scroll pairs with ConcreteScroll, with trailing value 470.
    /// </summary>
    public static readonly ToolDefinition ScrollTool = new(Default, "Drawing.Scroll", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteScroll, global::ElleRen.Core.DiagramItems.Drawing.Scroll>(x, ScrollTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Scroll(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteScroll), 470);

    /// <summary>
    /// SnippedRectangle has its own class, with trailing value 460.
    /// </summary>
    public static readonly ToolDefinition SnippedRectangleTool = new(Default, "Drawing.SnippedRectangle", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSnippedRectangle, global::ElleRen.Core.DiagramItems.Drawing.SnippedRectangle>(x, SnippedRectangleTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SnippedRectangle(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSnippedRectangle), 460);

    /// <summary>
    /// Star pairs with ConcreteStar; the factory sets nothing beyond project and name.
    /// </summary>
    public static readonly ToolDefinition StarTool = new(Default, "Drawing.Star", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteStar, global::ElleRen.Core.DiagramItems.Drawing.Star>(x, StarTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Star(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteStar), 450);

    /// <summary>
    /// StripedArrow is separate from both NotchedArrow and the SimpleShape arrows.
    /// </summary>
    public static readonly ToolDefinition StripedArrowTool = new(Default, "Drawing.StripedArrow", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteStripedArrow, global::ElleRen.Core.DiagramItems.Drawing.StripedArrow>(x, StripedArrowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.StripedArrow(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteStripedArrow), 440);

    /// <summary>
    /// Sun pairs with ConcreteSun, with trailing value 430.
    /// </summary>
    public static readonly ToolDefinition SunTool = new(Default, "Drawing.Sun", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSun, global::ElleRen.Core.DiagramItems.Drawing.Sun>(x, SunTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Sun(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSun), 430);

    /// <summary>
    /// TextItem pairs with ConcreteTextItem, distinct from FormattedTextTool's type.
    /// </summary>
    public static readonly ToolDefinition TextTool = new(Default, "Drawing.Text", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteTextItem, global::ElleRen.Core.DiagramItems.Drawing.TextItem>(x, TextTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.TextItem(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteTextItem), 420);

    /// <summary>
    /// Trapezium pairs with ConcreteTrapezium, with trailing value 410.
    /// </summary>
    public static readonly ToolDefinition TrapeziumTool = new(Default, "Drawing.Trapezium", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteTrapezium, global::ElleRen.Core.DiagramItems.Drawing.Trapezium>(x, TrapeziumTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Trapezium(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteTrapezium), 410);

    /// <summary>
    /// Last of the seventeen SimpleShape entries: ShapeType.Triangle, with trailing value 400.
    /// </summary>
    public static readonly ToolDefinition TriangleTool = new(Default, "Drawing.Triangle", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape, global::ElleRen.Core.DiagramItems.Drawing.SimpleShape>(x, TriangleTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.SimpleShape(p, n) { ShapeType = global::ElleRen.Core.DiagramItems.Drawing.ShapeType.Triangle }), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteSimpleShape), 400);

    /// <summary>
    /// Uses SpecificBlockTool with a parameterless SpecificBlockToolParameters in place of
    /// ModelEntityTool. No model factory appears here, unlike the ModelEntityTool entries.
    /// </summary>
    public static readonly ToolDefinition UniversalBlockTool = new(Default, "Drawing.UniversalBlock", ToolType.Box,
        x => new global::ElleRen.Core.Diagramming.Tools.Drawing.SpecificBlockTool(x, UniversalBlockTool, new global::ElleRen.Core.Diagramming.Tools.Drawing.SpecificBlockToolParameters()), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteUniversalBlock), 390);

    /// <summary>
    /// Parameterless SpecificConnectorToolParameters, where ArrowConnectorTool passes None and
    /// Arrow caps. Both register ConcreteUniversalConnector.
    /// </summary>
    public static readonly ToolDefinition UniversalConnectorTool = new(Default, "Drawing.UniversalConnector", ToolType.Relationship,
        x => new global::ElleRen.Core.Diagramming.Tools.Drawing.SpecificConnectorTool(x, UniversalConnectorTool, new global::ElleRen.Core.Diagramming.Tools.Drawing.SpecificConnectorToolParameters()), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteUniversalConnector), 380);

    /// <summary>
    /// Last plain CalloutArrow entry. Its key "Drawing.UpCalloutArrow" sorts after the universal
    /// entries because "Up" follows "Un".
    /// </summary>
    public static readonly ToolDefinition UpCalloutArrowTool = new(Default, "Drawing.UpCalloutArrow", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteCalloutArrow, global::ElleRen.Core.DiagramItems.Drawing.CalloutArrow>(x, UpCalloutArrowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.CalloutArrow(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteCalloutArrow), 370);

    /// <summary>
    /// Final entry: 65 fields stepping by 10 from 1000 give 1000 − 64×10 = 360 here.
    /// </summary>
    public static readonly ToolDefinition WaveTool = new(Default, "Drawing.Wave", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Drawing.ConcreteWave, global::ElleRen.Core.DiagramItems.Drawing.Wave>(x, WaveTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Drawing.Wave(p, n)), typeof(global::ElleRen.Core.DiagramItems.Drawing.ConcreteWave), 360);
}
