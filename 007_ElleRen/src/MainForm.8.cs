/*
 * Builds the two tool groups of the main form's toolbox: one for drawing shapes, connectors, text
 * and images, and one for common editing tools. Each method gets a localizer bound to the form's
 * "Toolbox" section and creates a tile-style ExpanderGroup with a localized title. It then
 * registers buttons through AddToolButton, each with a label, an SVG icon, the catalog tool it
 * activates and an optional keyboard shortcut, and returns the filled group. In the common group,
 * icons depend on the UseOutlineRibbonIcons setting, with embedded SVG resources as the fallback.
 */
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.DiagramControl.Tools;
using ElleRen.Properties;
using ElleRen.Svg;

namespace ElleRen;

public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
{

	#region tools

	/// <summary>
	/// Creates a new group on every call, with nothing cached, so two calls give two independent
	/// groups. Every tool bound here comes from DrawingToolCatalog.
	/// </summary>
	private ExpanderGroup GetDrawingToolGroup()
	{
		// Each loc.Get key below, such as "Freehand Stroke", is looked up in the form's "Toolbox"
		// section. The English key is therefore what a translation entry must match, not the
		// displayed text.
		SpecializedLocalizer loc = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		// The constructor argument "Drawing" is a fixed identifier and is not localized. Title is
		// resolved separately through the full form/section/key lookup, so translating the title
		// leaves the identifier unchanged. Tile style applies to the whole group.
		ExpanderGroup drawingTools = new ExpanderGroup("Drawing")
		{
			Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Drawing"),
			Style = ButtonListStyle.Tile,
		};

		// Every call passes, in order, the localized label, an icon decoded from embedded SVG
		// resource bytes, the catalog tool the button activates, and an optional shortcut. The
		// shortcut is built by OR-ing key flags, so Keys.Shift | Keys.F is Shift+F.
		AddToolButton(drawingTools, loc.Get("Freehand Stroke"), SvgIcon.FromBytes(Resources.Properties.Resources.FreehandStroke), DrawingToolCatalog.FreehandDrawingTool, Keys.Shift | Keys.F);
		AddToolButton(drawingTools, loc.Get("Connector"), SvgIcon.FromBytes(Resources.Properties.Resources.Connector), DrawingToolCatalog.UniversalConnectorTool, Keys.Shift | Keys.C);
		AddToolButton(drawingTools, loc.Get("Arrow Connector"), SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), DrawingToolCatalog.ArrowConnectorTool, Keys.Shift | Keys.A);
		AddToolButton(drawingTools, loc.Get("Block Connector"), SvgIcon.FromBytes(Resources.Properties.Resources.FreeAngleArrow), DrawingToolCatalog.BlockConnectorTool, Keys.Shift | Keys.B);
		AddToolButton(drawingTools, loc.Get("Text"), SvgIcon.FromBytes(Resources.Properties.Resources.Text), DrawingToolCatalog.TextTool, Keys.Shift | Keys.T);
		AddToolButton(drawingTools, loc.Get("Formatted Text"), SvgIcon.FromBytes(Resources.Properties.Resources.FormattedText1), DrawingToolCatalog.FormattedTextTool, Keys.Shift | Keys.T);
		AddToolButton(drawingTools, loc.Get("Art Text"), SvgIcon.FromBytes(Resources.Properties.Resources.ArtisticText), DrawingToolCatalog.ArtTextTool, Keys.Shift | Keys.A);
		AddToolButton(drawingTools, loc.Get("Image"), SvgIcon.FromBytes(Resources.Properties.Resources.Image1), DrawingToolCatalog.ImageTool, Keys.Shift | Keys.I);
		AddToolButton(drawingTools, loc.Get("Line"), SvgIcon.FromBytes(Resources.Properties.Resources.Line), DrawingToolCatalog.DrawingLineTool, Keys.Shift | Keys.L);
		AddToolButton(drawingTools, loc.Get("Rectangle"), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), DrawingToolCatalog.RectangleTool, Keys.Shift | Keys.R);
		AddToolButton(drawingTools, loc.Get("Ellipse"), SvgIcon.FromBytes(Resources.Properties.Resources.Ellipse), DrawingToolCatalog.EllipseTool, Keys.Shift | Keys.E);
		AddToolButton(drawingTools, loc.Get("Pie"), SvgIcon.FromBytes(Resources.Properties.Resources.Pie), DrawingToolCatalog.PieTool, Keys.Shift | Keys.I);
		// Chord and most shapes after it use the overload without a shortcut argument, so no key
		// combination is registered for them here.
		AddToolButton(drawingTools, loc.Get("Chord"), SvgIcon.FromBytes(Resources.Properties.Resources.Chord), DrawingToolCatalog.ChordTool);
		AddToolButton(drawingTools, loc.Get("Rounded Rectangle"), SvgIcon.FromBytes(Resources.Properties.Resources.RoundedRectangle), DrawingToolCatalog.RoundRectangleTool, Keys.Shift | Keys.G);
		AddToolButton(drawingTools, loc.Get("Inverted Rounded Rectangle"), SvgIcon.FromBytes(Resources.Properties.Resources.ScallopedRectangle), DrawingToolCatalog.InvertedRoundRectangleTool, Keys.Shift | Keys.V);
		AddToolButton(drawingTools, loc.Get("Snipped Rectangle"), SvgIcon.FromBytes(Resources.Properties.Resources.SnippedRectangle), DrawingToolCatalog.SnippedRectangleTool, Keys.Shift | Keys.P);
		AddToolButton(drawingTools, loc.Get("Beveled Rectangle"), SvgIcon.FromBytes(Resources.Properties.Resources.BeveledRectangle), DrawingToolCatalog.BeveledRectangleTool);
		AddToolButton(drawingTools, loc.Get("Triangle"), SvgIcon.FromBytes(Resources.Properties.Resources.Triangle), DrawingToolCatalog.TriangleTool);
		AddToolButton(drawingTools, loc.Get("Right Triangle"), SvgIcon.FromBytes(Resources.Properties.Resources.RightTriangle), DrawingToolCatalog.RightTriangleTool);
		AddToolButton(drawingTools, loc.Get("Diamond"), SvgIcon.FromBytes(Resources.Properties.Resources.Diamond), DrawingToolCatalog.DiamondTool);
		AddToolButton(drawingTools, loc.Get("Pentagon"), SvgIcon.FromBytes(Resources.Properties.Resources.Pentagon), DrawingToolCatalog.PentagonTool);
		AddToolButton(drawingTools, loc.Get("Hexagon"), SvgIcon.FromBytes(Resources.Properties.Resources.Hexagon), DrawingToolCatalog.HexagonTool);
		AddToolButton(drawingTools, loc.Get("Octagon"), SvgIcon.FromBytes(Resources.Properties.Resources.Octagon), DrawingToolCatalog.OctagonTool);
		AddToolButton(drawingTools, loc.Get("Parallelogram"), SvgIcon.FromBytes(Resources.Properties.Resources.Parallelogram), DrawingToolCatalog.ParallelogramTool);
		AddToolButton(drawingTools, loc.Get("Trapezium"), SvgIcon.FromBytes(Resources.Properties.Resources.Trapezium), DrawingToolCatalog.TrapeziumTool);
		AddToolButton(drawingTools, loc.Get("Polygon"), SvgIcon.FromBytes(Resources.Properties.Resources.Polygon), DrawingToolCatalog.PolygonTool, Keys.Shift | Keys.P);
		AddToolButton(drawingTools, loc.Get("Star"), SvgIcon.FromBytes(Resources.Properties.Resources.Star), DrawingToolCatalog.StarTool, Keys.Shift | Keys.S);
		AddToolButton(drawingTools, loc.Get("Cross"), SvgIcon.FromBytes(Resources.Properties.Resources.Plus1), DrawingToolCatalog.CrossTool);
		AddToolButton(drawingTools, loc.Get("Multiply"), SvgIcon.FromBytes(Resources.Properties.Resources.Multiply), DrawingToolCatalog.MultiplyTool);
		AddToolButton(drawingTools, loc.Get("Cube"), SvgIcon.FromBytes(Resources.Properties.Resources.Cube), DrawingToolCatalog.CubeTool);
		AddToolButton(drawingTools, loc.Get("Frame"), SvgIcon.FromBytes(Resources.Properties.Resources.Frame), DrawingToolCatalog.FrameTool);
		AddToolButton(drawingTools, loc.Get("Half Frame"), SvgIcon.FromBytes(Resources.Properties.Resources.HalfFrame), DrawingToolCatalog.HalfFrameTool);
		AddToolButton(drawingTools, loc.Get("Circle Hollow"), SvgIcon.FromBytes(Resources.Properties.Resources.CircleHollow), DrawingToolCatalog.CircleHollowTool);
		AddToolButton(drawingTools, loc.Get("Arc Block"), SvgIcon.FromBytes(Resources.Properties.Resources.BlockArc), DrawingToolCatalog.BlockArcTool);
		AddToolButton(drawingTools, loc.Get("Wave"), SvgIcon.FromBytes(Resources.Properties.Resources.Wave), DrawingToolCatalog.WaveTool);
		AddToolButton(drawingTools, loc.Get("Double Wave"), SvgIcon.FromBytes(Resources.Properties.Resources.DoubleWave), DrawingToolCatalog.DoubleWaveTool);
		AddToolButton(drawingTools, loc.Get("Ribbon"), SvgIcon.FromBytes(Resources.Properties.Resources.Ribbon), DrawingToolCatalog.RibbonTool);
		AddToolButton(drawingTools, loc.Get("Scroll"), SvgIcon.FromBytes(Resources.Properties.Resources.Scroll), DrawingToolCatalog.ScrollTool);
		AddToolButton(drawingTools, loc.Get("Left Arrow"), SvgIcon.FromBytes(Resources.Properties.Resources.LeftArrow), DrawingToolCatalog.ArrowLeftTool);
		AddToolButton(drawingTools, loc.Get("Right Arrow"), SvgIcon.FromBytes(Resources.Properties.Resources.RightArrow), DrawingToolCatalog.ArrowRightTool);
		AddToolButton(drawingTools, loc.Get("Up Arrow"), SvgIcon.FromBytes(Resources.Properties.Resources.UpArrow), DrawingToolCatalog.ArrowUpTool);
		AddToolButton(drawingTools, loc.Get("Down Arrow"), SvgIcon.FromBytes(Resources.Properties.Resources.DownArrow), DrawingToolCatalog.ArrowDownTool);
		AddToolButton(drawingTools, loc.Get("Chevron Left"), SvgIcon.FromBytes(Resources.Properties.Resources.ChevronLeft), DrawingToolCatalog.ChevronLeftTool);
		AddToolButton(drawingTools, loc.Get("Chevron Right"), SvgIcon.FromBytes(Resources.Properties.Resources.ChevronRight), DrawingToolCatalog.ChevronRightTool);
		AddToolButton(drawingTools, loc.Get("Chevron Up"), SvgIcon.FromBytes(Resources.Properties.Resources.ChevronUp), DrawingToolCatalog.ChevronUpTool);
		AddToolButton(drawingTools, loc.Get("Chevron Down"), SvgIcon.FromBytes(Resources.Properties.Resources.ChevronDown), DrawingToolCatalog.ChevronDownTool);
		// The Arrow button reuses the FreeAngleArrow resource that the Block Connector button
		// above also uses. Replacing that resource changes both icons.
		AddToolButton(drawingTools, loc.Get("Arrow"), SvgIcon.FromBytes(Resources.Properties.Resources.FreeAngleArrow), DrawingToolCatalog.ArrowTool);
		AddToolButton(drawingTools, loc.Get("Notched Arrow"), SvgIcon.FromBytes(Resources.Properties.Resources.FreeAngleNotchedArrow), DrawingToolCatalog.NotchedArrowTool);
		AddToolButton(drawingTools, loc.Get("Striped Arrow"), SvgIcon.FromBytes(Resources.Properties.Resources.FreeAngleStripedArrow), DrawingToolCatalog.StripedArrowTool);
		AddToolButton(drawingTools, loc.Get("Bidirectional Arrow"), SvgIcon.FromBytes(Resources.Properties.Resources.FreeAngleDoubleArrow), DrawingToolCatalog.BidirectionalArrowTool);
		AddToolButton(drawingTools, loc.Get("Chevron"), SvgIcon.FromBytes(Resources.Properties.Resources.FreeAngleChevron), DrawingToolCatalog.ChevronTool);
		AddToolButton(drawingTools, loc.Get("Callout Arrow (Left)"), SvgIcon.FromBytes(Resources.Properties.Resources.CalloutArrowLeft), DrawingToolCatalog.LeftCalloutArrowTool);
		AddToolButton(drawingTools, loc.Get("Callout Arrow (Right)"), SvgIcon.FromBytes(Resources.Properties.Resources.CalloutArrowRight), DrawingToolCatalog.RightCalloutArrowTool);
		AddToolButton(drawingTools, loc.Get("Callout Arrow (Up)"), SvgIcon.FromBytes(Resources.Properties.Resources.CalloutArrowUp), DrawingToolCatalog.UpCalloutArrowTool);
		AddToolButton(drawingTools, loc.Get("Callout Arrow (Down)"), SvgIcon.FromBytes(Resources.Properties.Resources.CalloutArrowDown), DrawingToolCatalog.DownCalloutArrowTool);
		AddToolButton(drawingTools, loc.Get("Arrowed Arc"), SvgIcon.FromBytes(Resources.Properties.Resources.CircleArrow), DrawingToolCatalog.ArrowedArcTool);
		AddToolButton(drawingTools, loc.Get("Double Arrowed Arc"), SvgIcon.FromBytes(Resources.Properties.Resources.DoubleCircleArrow), DrawingToolCatalog.DoubleArrowedArcTool);
		AddToolButton(drawingTools, loc.Get("Moon"), SvgIcon.FromBytes(Resources.Properties.Resources.Moon), DrawingToolCatalog.MoonTool);
		AddToolButton(drawingTools, loc.Get("Sun"), SvgIcon.FromBytes(Resources.Properties.Resources.Sun), DrawingToolCatalog.SunTool);
		AddToolButton(drawingTools, loc.Get("Gear"), SvgIcon.FromBytes(Resources.Properties.Resources.Gear), DrawingToolCatalog.GearTool);
		AddToolButton(drawingTools, loc.Get("Prohibition Sign"), SvgIcon.FromBytes(Resources.Properties.Resources.RejectSymbol), DrawingToolCatalog.ProhibitionSignTool);
		AddToolButton(drawingTools, loc.Get("Drop"), SvgIcon.FromBytes(Resources.Properties.Resources.Drop), DrawingToolCatalog.DropTool);
		// Resource names do not always follow the label: Cylinder is drawn from flowchart_database
		// and Paper from BpmnDataObject. To change an icon, find the resource by the name used in
		// code.
		AddToolButton(drawingTools, loc.Get("Cylinder"), SvgIcon.FromBytes(Resources.Properties.Resources.flowchart_database), DrawingToolCatalog.CylinderTool);
		AddToolButton(drawingTools, loc.Get("Paper"), SvgIcon.FromBytes(Resources.Properties.Resources.BpmnDataObject), DrawingToolCatalog.PaperTool);

		// The group is returned without being attached to any toolbar. Placing it is left to the
		// caller.
		return drawingTools;
	}


	/// <summary>
	/// Builds the common group from three catalogs: Pan and Zoom come from
	/// DiagramControlToolCatalog, Element Detail from UmlToolCatalog, and the rest from
	/// CommonToolCatalog.
	/// </summary>
	private ExpanderGroup GetCommonToolGroup()
	{

		// Uses the same "Toolbox" section as the drawing group, so both groups share one key
		// space. A key used in both groups resolves to the same translation.
		SpecializedLocalizer loc = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

		// Like the drawing group, "Common" is an unlocalized identifier and only Title goes
		// through the localizer.
		ExpanderGroup commonTools = new ExpanderGroup("Common")
		{
			Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Common"),
			Style = ButtonListStyle.Tile,
		};

		// The icon is resolved in two steps. If UseOutlineRibbonIcons is true,
		// WorkspaceCommandIcons is asked for "ToolSelection". If the setting is false, the
		// conditional yields null. If the lookup itself returns null, ?? also falls through. In
		// both fallback cases the embedded Selection SVG is used. The setting is read only while
		// the group is built, so changing it affects only groups built afterwards.
		AddToolButton(commonTools, loc.Get("Selection"),
			(Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolSelection") : null) ??
			SvgIcon.FromBytes(Resources.Properties.Resources.Selection),
			CommonToolCatalog.SelectionTool, Keys.F3);
		// Pan and Zoom get bare function keys (F4 and F8) with no modifier, unlike the Shift-based
		// shortcuts of the drawing tools.
		AddToolButton(commonTools, loc.Get("Pan"),
			(Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolPan") : null) ??
			SvgIcon.FromBytes(Resources.Properties.Resources.Pan),
			DiagramControlToolCatalog.PanTool, Keys.F4);
		AddToolButton(commonTools, loc.Get("Zoom"),
			(Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolZoom") : null) ??
			SvgIcon.FromBytes(Resources.Properties.Resources.Zoom1),
			DiagramControlToolCatalog.ZoomTool, Keys.F8);
		// Freehand Path gets Control+F3, which is a separate combination from the bare F3 given to
		// Selection. Its fallback icon is the RectangularLines resource.
		AddToolButton(commonTools, loc.Get("Freehand Path"),
			(Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolFreehandPath") : null) ??
			SvgIcon.FromBytes(Resources.Properties.Resources.RectangularLines),
			CommonToolCatalog.FreehandPathTool,
			Keys.Control | Keys.F3);
		// Move gets Control+F5. Its outline key "ToolMove" follows the same "Tool" plus tool name
		// pattern as every other outline lookup in this method.
		AddToolButton(commonTools, loc.Get("Move"),
			(Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolMove") : null) ??
			SvgIcon.FromBytes(Resources.Properties.Resources.Move),
			CommonToolCatalog.MoveTool, Keys.Control | Keys.F5);
		// Comment is the only tool in this group with a Shift-based shortcut (Shift+X). Its
		// fallback icon is the UmlComment resource.
		AddToolButton(commonTools, loc.Get("Comment"),
			(Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolComment") : null) ??
			SvgIcon.FromBytes(Resources.Properties.Resources.UmlComment),
			CommonToolCatalog.CommentTool, Keys.Shift | Keys.X);
		// Comment Connector, Diagram Description, Element Detail and Diagram Reference use the
		// overload without a shortcut, so no key combination is registered for them here.
		AddToolButton(commonTools, loc.Get("Comment Connector"),
			(Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolCommentConnector") : null) ??
			SvgIcon.FromBytes(Resources.Properties.Resources.DashedLine),
			CommonToolCatalog.CommentConnectorTool);
		AddToolButton(commonTools, loc.Get("Diagram Description"),
			(Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolDiagramDescription") : null) ??
			SvgIcon.FromBytes(Resources.Properties.Resources.DiagramDescription),
			CommonToolCatalog.DiagramDescriptionTool);
		// Element Detail is the only tool in this group taken from UmlToolCatalog. Its fallback
		// icon is the ElementDetails resource.
		AddToolButton(commonTools, loc.Get("Element Detail"),
			(Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolElementDetail") : null) ??
			SvgIcon.FromBytes(Resources.Properties.Resources.ElementDetails),
			UmlToolCatalog.ElementDetailTool);
		// Diagram Reference falls back to the GenericDiagram resource when no outline icon is
		// obtained.
		AddToolButton(commonTools, loc.Get("Diagram Reference"),
			(Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolDiagramReference") : null) ??
			SvgIcon.FromBytes(Resources.Properties.Resources.GenericDiagram),
			CommonToolCatalog.DiagramReferenceTool);

		return commonTools;
	}

	#endregion
}
