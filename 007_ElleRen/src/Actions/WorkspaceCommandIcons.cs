/*
 * Builds a fixed catalogue of 24-by-24 stroked SVG icons and hands them out by command name. A
 * static constructor renders two tables from SVG path strings. The sidebar table keeps each entry
 * as raw UTF-8 SVG bytes. The command table keeps ready-made AnyImage objects, and each sidebar
 * entry is also converted and copied into it. Get rewrites a command name through a large alias
 * switch and then looks the result up in that combined table, while CreateSidebarIcon rebuilds an
 * image from the stored sidebar bytes on every call. Every image passes through FromOutlineBytes,
 * which stamps the SvgIcon name that IsOutlineIcon later tests for.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ElleRen.Svg;

namespace ElleRen.Actions;

/// <summary>
/// The static constructor fills both dictionaries, and no member written after it adds, removes or
/// replaces an entry. Every public method therefore only reads tables that all callers share.
/// Renaming a key in either initializer breaks every switch arm in Get that targets the old key.
/// </summary>
internal static class WorkspaceCommandIcons
{
	/// <summary>
	/// Hex colour used as the stroke attribute of the first path of every icon built by
	/// CreateSvgBytes, and of the arrow outline in CreateCursor. CreateColor does not use it, so
	/// icons such as Add, Close, AcceptChanges and StopRecordingMacro draw entirely in the colour
	/// passed to them.
	/// </summary>
	private const string Primary = "#22304a";
	/// <summary>
	/// Passed as the accent colour for many Create and CreateSvgBytes entries, and as the only
	/// colour for the CreateColor entries Add, AcceptChanges and ReplayMacro.
	/// </summary>
	private const string Green = "#1f7a4c";
	/// <summary>
	/// Passed as the accent colour for delete, hide, reject and strike-out style entries, and as
	/// the only colour for Close, RejectChanges and StopRecordingMacro.
	/// </summary>
	private const string Red = "#a82828";
	/// <summary>
	/// Also passed as the thirdColor argument in every call shown. That argument only reaches the
	/// SVG when a third path is supplied, which happens for just the SymbolsSidebar and
	/// SmartDesignerSidebar entries.
	/// </summary>
	private const string Blue = "#2452a8";
	/// <summary>
	/// Default accentColor of Create and CreateSvgBytes. Every call shown passes its accent colour
	/// explicitly, so the default never takes effect there. It is also used explicitly as an accent
	/// for many entries.
	/// </summary>
	private const string Amber = "#9a5020";
	/// <summary>
	/// FromOutlineBytes writes this value into SvgIcon.Name, and IsOutlineIcon compares against it.
	/// Both sides read this one constant. If the tagging side used a different string,
	/// IsOutlineIcon would return false for every icon produced here.
	/// </summary>
	private const string OutlineMarker = "outline";
	/// <summary>
	/// Holds encoded SVG documents rather than images, so CreateSidebarIcon can produce a fresh
	/// AnyImage from them on each request. The static constructor also converts each entry once
	/// into icons.
	/// </summary>
	private static readonly Dictionary<string, byte[]> sidebarIcons;
	/// <summary>
	/// Maps canonical icon keys to the image objects Get returns. After the static constructor it
	/// holds the command entries plus one converted copy of every sidebarIcons entry. Get hands out
	/// the stored instance itself, so every caller and every alias of a key receives that same
	/// object.
	/// </summary>
	private static readonly Dictionary<string, AnyImage> icons;

	/// <summary>
	/// Runs once, before the first access to any member. The order inside is required: the foreach
	/// reads sidebarIcons and writes into icons, so both dictionaries must be built first. If any
	/// FromBytes call throws here, type initialization fails, and the runtime raises
	/// TypeInitializationException on this and every later use of the class.
	/// </summary>
	static WorkspaceCommandIcons()
	{
		// Index initializers call the dictionary indexer, so a repeated key would silently replace
		// the earlier value instead of throwing. Each value is one SVG document: the primary path
		// in Primary, an accent path in the given colour, and an optional third path. For example,
		// in ProjectTreeSidebar, "M4 4h6.5v4H4z" moves to (4,4) and draws a closed box 6.5 wide
		// and 4 high. The two accent boxes draw in Blue, and because the third path is null the
		// final Blue argument never appears in the output.
		sidebarIcons = new Dictionary<string, byte[]>
		{
			["ProjectTreeSidebar"] = CreateSvgBytes("M4 4h6.5v4H4z M6.5 8v9.5 M6.5 12H10 M6.5 17.5H10", "M10 10h9.5v3.8H10z M10 15.5h9.5v3.8H10z", Blue, null, Blue),
			["NavigationSidebar"] = CreateSvgBytes("M20.5 12 C20.5 16.69 16.69 20.5 12 20.5 C7.31 20.5 3.5 16.69 3.5 12 C3.5 7.31 7.31 3.5 12 3.5 C16.69 3.5 20.5 7.31 20.5 12z", "M15.8 8.2l-2 5.6-5.6 2 2-5.6z", Blue, null, Blue),
			["LayersSidebar"] = CreateSvgBytes("M3.5 12l8.5 4.2 8.5-4.2 M3.5 16.2l8.5 4.3 8.5-4.3", "M12 3.5l8.5 4.2-8.5 4.3-8.5-4.3z", Blue, null, Blue),
			["StyleSidebar"] = CreateSvgBytes("M17 4l3 3-9 9-3-3z M14 7l3 3", "M8.8 14.2c-2.2 0-3.5 1.4-3.5 3.2 0 1-.6 1.8-1.8 2.3 2.2.8 5.2.1 6.6-1.5.9-1.1.9-2.7-1.3-4z", Amber, null, Blue),
			["StylesSidebar"] = CreateSvgBytes("M4 7.5h11v12.5H4z M4 11.5h11 M7 15.5h5", "M9 7.5V4h11v12.5h-5", Blue, null, Blue),
			["DrawingsSidebar"] = CreateSvgBytes("M4 10.5h8.5v8.5H4z", "M19.5 8.5 C19.5 10.99 17.49 13 15 13 C12.51 13 10.5 10.99 10.5 8.5 C10.5 6.01 12.51 4 15 4 C17.49 4 19.5 6.01 19.5 8.5z", Blue, null, Blue),
			["SymbolsSidebar"] = CreateSvgBytes("M4 4h6.5v6.5H4z M10.2 16.8 C10.2 18.57 8.77 20 7 20 C5.23 20 3.8 18.57 3.8 16.8 C3.8 15.03 5.23 13.6 7 13.6 C8.77 13.6 10.2 15.03 10.2 16.8z", "M16.8 3.8l3.5 3.5-3.5 3.5-3.5-3.5z", Amber, "M16.8 13.5l3.5 6.5h-7z", Blue),
			["SmartParserSidebar"] = CreateSvgBytes("M5 4h14v6H5z M8 7h8 M12 10v3.5 M6.5 13.5h11 M6.5 13.5V16 M17.5 13.5V16", "M4 16h5v4H4z M15 16h5v4h-5z", Blue, null, Blue),
			["SmartDesignerSidebar"] = CreateSvgBytes("M3.5 5h6v5h-6z M8.5 14.5h6.5v5h-6.5z M6.5 10v7h2", "M17 3 C17 6.3 18.2 7.5 21.5 7.5 C18.2 7.5 17 8.7 17 12 C17 8.7 15.8 7.5 12.5 7.5 C15.8 7.5 17 6.3 17 3z", Amber, "M19 14.5 C19 16 19.5 16.5 21 16.5 C19.5 16.5 19 17 19 18.5 C19 17 18.5 16.5 17 16.5 C18.5 16.5 19 16 19 14.5z", Blue),
			["DatabaseSidebar"] = CreateSvgBytes("M5 6.5 V17.5 C5 20 19 20 19 17.5 V6.5 M5 12 C5 14.5 19 14.5 19 12", "M5 6.5 C5 4 19 4 19 6.5 C19 9 5 9 5 6.5", Blue, null, Blue),
			["DataSourcesSidebar"] = CreateSvgBytes("M3.5 6.5 C3.5 4.7 12.5 4.7 12.5 6.5 C12.5 8.3 3.5 8.3 3.5 6.5 M3.5 6.5 V17.5 C3.5 19.3 12.5 19.3 12.5 17.5 V6.5 M3.5 12 C3.5 13.8 12.5 13.8 12.5 12", "M14.5 12h6.5 M18 9l3 3-3 3 M15 16.5h4", Green, null, Blue),
			["ModelHealthSidebar"] = CreateSvgBytes("M12 3l8 3v6c0 5-3.4 8-8 9.5C7.4 20 4 17 4 12V6z", "M6.5 12h2.8l1.6-3.5 2.2 7 1.6-3.5H17.5", Green, null, Blue),
			["DiagramReadabilitySidebar"] = CreateSvgBytes("M2.5 12 C5.2 7.2 8.4 5.5 12 5.5 C15.6 5.5 18.8 7.2 21.5 12 C18.8 16.8 15.6 18.5 12 18.5 C8.4 18.5 5.2 16.8 2.5 12z", "M15 12 C15 13.66 13.66 15 12 15 C10.34 15 9 13.66 9 12 C9 10.34 10.34 9 12 9 C13.66 9 15 10.34 15 12z M12 11.5v1", Blue, null, Blue),
			["FastEditorSidebar"] = CreateSvgBytes("M4 6h8.5 M4 11h6.5 M4 16h8", "M17.5 3.5l-4 7h4l-1.5 9.5 5.5-8.5h-4z", Amber, null, Blue),
			["PropertiesSidebar"] = CreateSvgBytes("M3.5 4.5h17v15h-17z M10 4.5v15 M3.5 9.5h17", "M13 13h5 M13 16.5h4 M6 13h1.5 M6 16.5h1.5", Blue, null, Blue),
			["GenerationSidebar"] = CreateSvgBytes("M8.5 7L4 12l4.5 5 M15.5 7L20 12l-4.5 5", "M13.5 5.5l-3 13", Blue, null, Blue),
			["DocumentationSidebar"] = CreateSvgBytes("M5 3h10l4 4v14H5z M15 3v4h4", "M8 11h8 M8 14.5h8 M8 18h5", Blue, null, Blue),
			["ChangeTrackingSidebar"] = CreateSvgBytes("M4 12 C4 16.42 7.58 20 12 20 C16.42 20 20 16.42 20 12 C20 7.58 16.42 4 12 4 C9.5 4 7.3 5.1 5.8 6.8 M4 3.5v4h4", "M12 8v4.5l3 1.8", Amber, null, Blue),
			["CooperationSidebar"] = CreateSvgBytes("M11.8 7.5 C11.8 9.16 10.46 10.5 8.8 10.5 C7.14 10.5 5.8 9.16 5.8 7.5 C5.8 5.84 7.14 4.5 8.8 4.5 C10.46 4.5 11.8 5.84 11.8 7.5z M3.5 19.5v-1.8C3.5 15 5.8 13.5 8.8 13.5s5.3 1.5 5.3 4.2v1.8", "M15.5 5 C17.1 5.3 18.2 6.6 18 8.2 C17.8 9.3 16.9 10.2 15.6 10.5 M16.5 13.8c2.3.5 4 1.9 4 3.9v1.8", Blue, null, Blue),
			["PersonsSidebar"] = CreateSvgBytes("M15.5 7.5 C15.5 9.43 13.93 11 12 11 C10.07 11 8.5 9.43 8.5 7.5 C8.5 5.57 10.07 4 12 4 C13.93 4 15.5 5.57 15.5 7.5z", "M5 19.5v-1.8C5 14.5 8 13 12 13s7 1.5 7 4.2v1.8", Blue, null, Blue),
			["ToDoSidebar"] = CreateSvgBytes("M6 4.5h12v16H6z M9 2.5h6v3.5H9z M9 16.5h6", "M9 11.5l2 2 4-4", Green, null, Blue),
			["GitSidebar"] = CreateSvgBytes("M7 6.5v11 M17 7.5v2.5c0 2.2-1.8 3.5-4.5 3.5H7", "M9 5 C9 6.1 8.1 7 7 7 C5.9 7 5 6.1 5 5 C5 3.9 5.9 3 7 3 C8.1 3 9 3.9 9 5z M9 19 C9 20.1 8.1 21 7 21 C5.9 21 5 20.1 5 19 C5 17.9 5.9 17 7 17 C8.1 17 9 17.9 9 19z M19 5.5 C19 6.6 18.1 7.5 17 7.5 C15.9 7.5 15 6.6 15 5.5 C15 4.4 15.9 3.5 17 3.5 C18.1 3.5 19 4.4 19 5.5z", Amber, null, Blue),
			["DesignPatternsSidebar"] = CreateSvgBytes("M12 8.5v3 M6.5 11.5h11 M6.5 11.5v3.5 M17.5 11.5v3.5 M3.5 15h6v5h-6z M14.5 15h6v5h-6z", "M8 4h8v4.5H8z", Blue, null, Blue),
			["FieldPatternsSidebar"] = CreateSvgBytes("M4 4h16v16H4z M4 9h16", "M7 13h3 M8.5 11.5v3 M12.5 13h4.5 M7 16.8h3 M12.5 16.8h4.5", Blue, null, Blue),
			["PresentationAnimationSidebar"] = CreateSvgBytes("M3.5 4.5h17v11.5h-17z M12 16v3.5 M8 19.5h8", "M10 7.8l5 2.5-5 2.5z", Amber, null, Blue),
			["SimulationSidebar"] = CreateSvgBytes("M20.5 12 C20.5 16.69 16.69 20.5 12 20.5 C7.31 20.5 3.5 16.69 3.5 12 C3.5 7.31 7.31 3.5 12 3.5 C16.69 3.5 20.5 7.31 20.5 12z", "M10 8l6.5 4-6.5 4z", Green, null, Blue),
			["SimulationVariablesSidebar"] = CreateSvgBytes("M4 6.5h3 M11 6.5h9 M4 12h9 M17 12h3 M4 17.5h4 M12 17.5h8", "M7 4.5h4v4H7z M13 10h4v4h-4z M8 15.5h4v4H8z", Amber, null, Blue),
			["DiagramPreview"] = CreateSvgBytes("M3 4.5h18v15H3z M6 7.5h4.5v3.5H6z", "M11.5 11.5h7.5v6h-7.5z", Blue, null, Blue),
		};

		// Most entries go through Create, which renders the SVG and wraps it at once, so every
		// icon is parsed during type initialization. Select and ToolSelection use CreateCursor.
		// Add, Close, AcceptChanges, RejectChanges, StopRecordingMacro, ReplayMacro and Break use
		// CreateColor's single-colour form. SetBold, SetItalic and the TextAlign entries pass a
		// null accent path, so only the Primary stroke is emitted. Many switch arms in Get target
		// these keys by exact spelling.
		icons = new Dictionary<string, AnyImage>
		{
			["Copy"] = Create("M16 4H4v12", "M8 8h12v12H8z", Blue, null, Blue),
			["Cut"] = Create("M9 7l11 11 M9 17L20 6", "M7 3a3 3 0 1 0 0 6 3 3 0 0 0 0-6z M7 15a3 3 0 1 0 0 6 3 3 0 0 0 0-6z", Amber, null, Blue),
			["Paste"] = Create("M9 5H6v15h12V5h-3", "M9 3h6v4H9z M9 11h6 M9 15h6", Blue, null, Blue),
			["Delete"] = Create("M6 6l1 14h10l1-14", "M4 6h16 M9 6V3h6v3 M10 10v6 M14 10v6", Red, null, Blue),
			["DeleteFromDiagram"] = Create("M3 4h18v16H3z", "M9 9l6 6 M15 9l-6 6", Red, null, Blue),
			["Find"] = Create("M14.5 14.5L20 20", "M10 4a6 6 0 1 0 0 12 6 6 0 0 0 0-12z", Blue, null, Blue),
			["Replace"] = Create("M4 8h14l-3-3 M18 8l-3 3", "M20 16H6l3 3 M6 16l3-3", Blue, null, Blue),
			["Select"] = CreateCursor(Blue),
			["Lock"] = Create("M9 10V7a3 3 0 0 1 6 0v3", "M7 10h10v10H7z M12 14v2", Amber, null, Blue),
			["Group"] = Create("M8 8h5v5H8z M13 11h3v5h-5v-3", "M4 4h5 M4 4v5 M20 4h-5 M20 4v5 M4 20h5 M4 20v-5 M20 20h-5 M20 20v-5", Blue, null, Blue),
			["Ungroup"] = Create("M3 3h7v7H3z M14 14h7v7h-7z", "M14 10l6-6 M16 4h4v4 M10 14l-6 6 M4 16v4h4", Amber, null, Blue),
			["BringToFront"] = Create("M7 12H2V2h10v5 M17 12h5v10H12v-5", "M7 7h10v10H7z", Amber, null, Blue),
			["SendToBack"] = Create("M2 2h10v10H2z M12 12h10v10H12z", "M12 7h5v5 M7 12v5h5", Amber, null, Blue),
			["BackOne"] = Create("M8 8h12v12H8z", "M8 16H4V4h12v4", Amber, null, Blue),
			["ForwardOne"] = Create("M8 16H4V4h12v4", "M8 8h12v12H8z", Amber, null, Blue),
			["PreviousSelection"] = Create("M4 12h16", "M10 5l-7 7 7 7", Blue, null, Blue),
			["NextSelection"] = Create("M4 12h16", "M14 5l7 7-7 7", Blue, null, Blue),
			["Properties"] = Create("M4 5h16 M4 12h16 M4 19h16", "M8 3v4 M15 10v4 M10 17v4", Blue, null, Blue),
			["FolderProperties"] = Create("M3 6h7l2 3h9v4 M3 6v13h8", "M14 15h7 M14 19h7 M16 13v4 M19 17v4", Blue, null, Blue),
			["Stereotypes"] = Create("M8 8l-4 4 4 4 M16 8l4 4-4 4", "M12 8l-4 4 4 4", Blue, null, Blue),
			["TaggedValues"] = Create("M8 8h1", "M4 4h8l8 8-8 8-8-8z", Amber, null, Blue),
			["New"] = Create("M5 3h9l5 5v13H5z", "M14 3v5h5", Blue, null, Blue),
			["Add"] = CreateColor("M5 12h14 M12 5v14", Green),
			["InsertToProject"] = Create("M3 5h7l2 2h9v6 M3 5v14h9", "M18 13v8 M14 17h8", Green, null, Blue),
			["Open"] = Create("M3 19V6h7l2 3h8v2", "M3 19l4-8h15l-4 8z", Amber, null, Blue),
			["Save"] = Create("M8 3v6h8V3", "M4 3h13l3 3v15H4z M8 21v-7h8v7", Blue, null, Blue),
			["Undo"] = Create("M4 10h9a6 6 0 0 1 0 12", "M9 5l-5 5 5 5", Blue, null, Blue),
			["Redo"] = Create("M20 10h-9a6 6 0 0 0 0 12", "M15 5l5 5-5 5", Blue, null, Blue),
			["AddFolder"] = Create("M3 6h7l2 3h9v11H3z", "M12 11v6 M9 14h6", Green, null, Blue),
			["AddNewDiagram"] = Create("M3 4h18v16H3z M6 8h5v4H6z M8 12v4h7", "M14 10h4 M16 8v4", Green, null, Blue),
			["AddExistingDiagram"] = Create("M3 4h14v12H3z M6 8h4v3H6z M10 10h4", "M18 13v8 M14 17h8", Green, null, Blue),
			["AddElement"] = Create("M3 5h12v14H3z M3 9h12", "M19 11v6 M16 14h6", Green, null, Blue),
			["AddDocument"] = Create("M5 3h9l5 5v6 M14 3v5h5 M5 3v18h8", "M17 15v6 M14 18h6", Green, null, Blue),
			["AddResourceItem"] = Create("M3 7l9-4 9 4v6 M3 7v10l9 4v-10 M3 7l9 4 9-4", "M18 14v6 M15 17h6", Green, null, Blue),
			["Glossary"] = Create("M5 4h12a2 2 0 0 1 2 2v14H7a2 2 0 0 1-2-2z M5 18a2 2 0 0 1 2-2h12", "M9 4v7l2.5-2L14 11V4", Amber, null, Blue),
			["AddGlossary"] = Create("M4 4h11a2 2 0 0 1 2 2v6 M4 4v14a2 2 0 0 0 2 2h6 M4 18a2 2 0 0 1 2-2h6", "M18 13v8 M14 17h8", Green, null, Blue),
			["ExternalProjectReferences"] = Create("M4 6h10v12H4z M4 10h10", "M14 13h7 M18 10l3 3-3 3 M11 4h9v9", Blue, null, Blue),
			["AddExternalElement"] = Create("M3 5h11v12H3z M3 9h11", "M18 13v8 M14 17h8", Green, null, Blue),
			["AddPresentation"] = Create("M3 4h18v12H3z M12 16v4 M8 20h8", "M12 7v6 M9 10h6", Green, null, Blue),
			["AddMappingDefinition"] = Create("M3 5h6v5H3z M15 14h6v5h-6z M9 7h4v9h2", "M17 5v6 M14 8h6", Green, null, Blue),
			["MoveToFolder"] = Create("M3 6h7l2 3h9v11H3z", "M8 14h8 M13 11l3 3-3 3", Blue, null, Blue),
			["SelectActiveDiagram"] = Create("M7 8h10v8H7z", "M3 8V4h4 M17 4h4v4 M21 16v4h-4 M7 20H3v-4", Blue, null, Blue),
			["SelectActiveFolder"] = Create("M6 9h5l2 2h5v5H6z", "M3 8V4h4 M17 4h4v4 M21 16v4h-4 M7 20H3v-4", Blue, null, Blue),
			["NewQuickDiagram"] = Create("M3 4h18v16H3z", "M13 6l-5 7h4l-1 5 5-7h-4z", Amber, null, Blue),
			["DuplicateDiagram"] = Create("M16 4H3v12h4", "M7 8h14v12H7z M10 12h4v4h-4z M14 14h4", Blue, null, Blue),
			["SplitDiagram"] = Create("M3 5h6v14H3z M15 5h6v14h-6z", "M12 3v4 M12 10v4 M12 17v4 M7 12H4 M17 12h3", Amber, null, Blue),
			["NewDiagramBySelection"] = Create("M3 4h4 M9 4h4 M3 4v4 M3 10v4h4 M13 4v4", "M10 10h11v10H10z M15.5 12v6 M12.5 15h6", Green, null, Blue),
			["AddAllModelRelationshipsToDiagram"] = Create("M3 4h5v4H3z M14 4h5v4h-5z M3 16h5v4H3z", "M8 6h6 M5.5 8v8 M8 18l8.5-10 M18 14v7 M14.5 17.5h7", Green, null, Blue),
			["ConvertDiagram"] = Create("M3 4h8v7H3z M13 13h8v7h-8z", "M14 5h5v5 M19 5l-5 5 M10 19H5v-5 M5 19l5-5", Amber, null, Blue),
			["ConvertElement"] = Create("M3 4h8v8H3z M17 12l4 4-4 4-4-4z", "M10 8l5 5 M11 13h4V9", Amber, null, Blue),
			["ReplaceElementModel"] = Create("M3 4h12v16H3z M3 9h12 M6 6.5h6 M6 12h4", "M12 14h8 M17.5 11.5l2.5 2.5-2.5 2.5 M20 18.5H12 M14.5 16l-2.5 2.5 2.5 2.5", Amber, null, Blue),
			["MakeIndependentModel"] = Create("M3 4h12v16H3z M3 9h12 M6 6.5h6 M6 12h4", "M17 12l2-2a2 2 0 0 1 2.8 2.8l-2 2 M15 16l-2 2a2 2 0 0 1-2.8-2.8l2-2 M13 18l7-7", Amber, null, Blue),
			["CopyDiagram"] = Create("M15 4H3v12h4", "M7 8h14v12H7z M10 11h4v3h-4z M14 16h4v2h-4z M12 14v3h2", Blue, null, Blue),
			["ShowElementParts"] = Create("M3 4h12v16H3z M3 9h12 M3 14h12", "M17 9l2 2 3-3 M17 15l2 2 3-3", Blue, null, Blue),
			["Refresh"] = Create("M20 9a8 8 0 1 0 0 6", "M20 4v5h-5", Green, null, Blue),
			["ExpandAll"] = Create("M6 6h14v14H6z M3 16V3h13", "M10 13h6 M13 10v6", Green, null, Blue),
			["CollapseAll"] = Create("M6 6h14v14H6z M3 16V3h13", "M10 13h6", Amber, null, Blue),
			["Expand"] = Create("M9 4H4v5 M20 15v5h-5", "M15 4h5v5 M9 20H4v-5", Blue, null, Blue),
			["Collapse"] = Create("M4 4l5 5 M20 20l-5-5 M4 20l5-5 M20 4l-5 5", "M4 9h5V4 M20 9h-5V4 M4 15h5v5 M20 15h-5v5", Amber, null, Blue),
			["Inflate"] = Create("M8 8h8v8H8z", "M3 3l5 5 M3 8V3h5 M21 3l-5 5 M16 3h5v5 M3 21l5-5 M3 16v5h5 M21 21l-5-5 M16 21h5v-5", Green, null, Blue),
			["Deflate"] = Create("M8 8h8v8H8z", "M3 3l5 5 M8 3v5H3 M21 3l-5 5 M16 3v5h5 M3 21l5-5 M8 21v-5H3 M21 21l-5-5 M16 21v-5h5", Amber, null, Blue),
			["Edit"] = Create("M4 16L15 5l4 4L8 20H4z M13 7l4 4", "M16 4l2-2 4 4-2 2", Amber, null, Blue),
			["Close"] = CreateColor("M5 5l14 14 M19 5L5 19", Red),
			["Settings"] = Create("M5 5h14 M5 12h14 M5 19h14", "M15 3v4 M9 10v4 M14 17v4", Blue, null, Blue),
			["Filter"] = Create("M3 4h18l-7 8v6l-4 2v-8z", "M3 4h18", Blue, null, Blue),
			["Filters"] = Create("M3 5h14l-5.5 6.5V18l-3 2v-8.5z", "M16 11h5 M16 15h5 M16 19h3", Blue, null, Blue),
			["CreateNewFilter"] = Create("M3 4h15l-6 7v6l-3 2v-8z", "M18 13v8 M14 17h8", Green, null, Blue),
			["ShowAllElements"] = Create("M3 4h6v5H3z M12 4h6v5h-6z M3 12h6v5H3z", "M11 16s2.5-3.5 5.5-3.5S22 16 22 16s-2.5 3.5-5.5 3.5S11 16 11 16z M16.5 15a1 1 0 1 0 0 2 1 1 0 0 0 0-2z", Green, null, Blue),
			["HideComments"] = Create("M4 4h12l4 4v11H4z M16 4v4h4", "M3 3l18 18", Red, null, Blue),
			["HideRelations"] = Create("M3 5h5v5H3z M16 14h5v5h-5z M8 7.5h6v9h2", "M3 3l18 18", Red, null, Blue),
			["HideDrawings"] = Create("M4 15a4 4 0 1 0 8 0 4 4 0 0 0-8 0z M12 5l6 9H6z", "M3 3l18 18", Red, null, Blue),
			["HideCollaborations"] = Create("M12 6a7 5 0 1 0 0 10 7 5 0 0 0 0-10z", "M3 3l18 18", Red, null, Blue),
			["Sort"] = Create("M4 5h11 M4 10h8 M4 15h5", "M18 8v12l-3-3 M18 20l3-3", Blue, null, Blue),
			["StyleSets"] = Create("M4 4h10v12H4z M14 7h6v13H8v-4", "M7 8h4 M7 12h4 M17 11v5", Blue, null, Blue),
			["StyleSetEditor"] = Create("M3 4h18v16H3z M6 8h4v3H6z M14 14h4v3h-4z", "M14 8h4v3h-4z M6 14h4v3H6z", Blue, null, Blue),
			["StyleSetManager"] = Create("M3 8h14v12H3z M6 12h8 M6 16h8", "M6 4h15v12h-4", Blue, null, Blue),
			["SetElementStyleAsDefault"] = Create("M3 5h18v14H3z", "M8 12l3 3 5-6", Green, null, Blue),
			["CreateSeparateDiagramElementStyle"] = Create("M3 5h12v14H3z M6 9h6", "M19 11v6 M16 14h6", Green, null, Blue),
			["RemoveAllElementStyles"] = Create("M3 5h18v14H3z", "M9 9l6 6 M15 9l-6 6", Red, null, Blue),
			["RemoveAllFieldStyles"] = Create("M4 5h16 M4 10h8 M4 15h5 M4 20h5", "M13 14l7 7 M20 14l-7 7", Red, null, Blue),
			["InsertPicture"] = Create("M3 4h18v16H3z M4 17l5-5 4 4 3-6 5 7", "M7 8h2v2H7z", Amber, null, Blue),
			["InsertTextBox"] = Create("M3 4h18v16H3z", "M7 9V8h10v1 M12 8v8 M10 16h4", Blue, null, Blue),
			["InsertLink"] = Create("M10 8l3-3a4 4 0 0 1 6 6l-3 3 M14 16l-3 3a4 4 0 0 1-6-6l3-3", "M9 15l6-6", Blue, null, Blue),
			["InsertTable"] = Create("M3 4h18v16H3z M9 9v11 M15 9v11 M3 14h18", "M3 9h18", Blue, null, Blue),
			["SwapElements"] = Create("M3 3h7v7H3z M14 14h7v7h-7z", "M14 6h4a3 3 0 0 1 3 3v2 M18 9l3-3-3-3 M10 18H6a3 3 0 0 1-3-3v-2 M6 15l-3 3 3 3", Amber, null, Blue),
			["Transpose"] = Create("M4 6h7 M4 10h7 M4 14h7", "M14 14v7 M18 14v7 M14 7l6 6 M17 7h3v3", Blue, null, Blue),
			["RowLayout"] = Create("M3 7h5v10H3z M10 7h4v10h-4z M16 7h5v10h-5z", "M2 20h20 M18 18l3 2-3 2", Blue, null, Blue),
			["HorizontalFunnelLayout"] = Create("M3 4l18 5v6L3 20z", "M8 6v12 M14 7.5v9", Amber, null, Blue),
			["ColumnLayout"] = Create("M7 3h10v5H7z M7 10h10v4H7z M7 16h10v5H7z", "M3 2v20 M1 18l2 3 2-3", Blue, null, Blue),
			["VerticalFunnelLayout"] = Create("M3 4h18l-6 10v6l-4-2v-4z", "M7 8h10 M9.5 12h5", Amber, null, Blue),
			["SmartLayout"] = Create("M3 3h6v5H3z M15 3h6v5h-6z M6 8v4h12V8 M12 12v4", "M9 16h6v5H9z", Blue, null, Blue),
			["ForceDirectedLayout"] = Create("M12 12l-7-7 M12 12l7-7 M12 12l-7 7 M12 12l7 7 M4 4h3v3H4z M17 4h3v3h-3z M4 17h3v3H4z M17 17h3v3h-3z", "M10 10h4v4h-4z", Amber, null, Blue),
			["CircleLayout"] = Create("M12 4a8 8 0 1 0 0 16 8 8 0 0 0 0-16", "M12 2a2 2 0 1 0 0 4 2 2 0 0 0 0-4z M19 7a2 2 0 1 0 0 4 2 2 0 0 0 0-4z M19 13a2 2 0 1 0 0 4 2 2 0 0 0 0-4z M12 18a2 2 0 1 0 0 4 2 2 0 0 0 0-4z M5 13a2 2 0 1 0 0 4 2 2 0 0 0 0-4z M5 7a2 2 0 1 0 0 4 2 2 0 0 0 0-4z", Blue, null, Blue),
			["AroundCenterLayout"] = Create("M12 4v5 M12 15v5 M4 12h5 M15 12h5 M10 2h4v3h-4z M10 19h4v3h-4z M2 10h3v4H2z M19 10h3v4h-3z", "M9 9h6v6H9z", Amber, null, Blue),
			["CascadeLayout"] = Create("M7 14v4h11V7h-4 M11 18v4h11V11h-4", "M3 3h11v11H3z", Blue, null, Blue),
			["SpiralLayout"] = Create("M12 12a1.5 1.5 0 0 1 1.5 1.5c0 2-1.8 3.5-3.8 3.5-3.2 0-5.7-2.5-5.7-5.7 0-4.5 3.8-8.3 8.3-8.3 6 0 10.7 4.7 10.7 10.7", "M11 11h2v2h-2z M15 13h3v3h-3z M9 18h3v3H9z M3 10h3v3H3z M12 2h3v3h-3z", Blue, null, Blue),
			["RouteRelation"] = Create("M4 6h4v4H4z M16 14h4v4h-4z", "M8 8h4v8h4", Blue, null, Blue),
			["AlignLeft"] = Create("M8 6h12v4H8z M8 14h8v4H8z", "M4 4v16", Blue, null, Blue),
			["AlignRight"] = Create("M4 6h12v4H4z M8 14h8v4H8z", "M20 4v16", Blue, null, Blue),
			["AlignTop"] = Create("M6 8h4v12H6z M14 8h4v8h-4z", "M4 4h16", Blue, null, Blue),
			["AlignBottom"] = Create("M6 4h4v12H6z M14 8h4v8h-4z", "M4 20h16", Blue, null, Blue),
			["AlignCenterHorizontally"] = Create("M5 6h14v4H5z M7 14h10v4H7z", "M12 3v3 M12 10v4 M12 18v3", Blue, null, Blue),
			["AlignCenterVertically"] = Create("M6 5h4v14H6z M14 7h4v10h-4z", "M3 12h3 M10 12h4 M18 12h3", Blue, null, Blue),
			["MakeSameWidth"] = Create("M4 5h16v5H4z M4 14h16v5H4z", "M4 11.5h16", Blue, null, Blue),
			["MakeSameHeight"] = Create("M5 4h5v16H5z M14 4h5v16h-5z", "M11.5 4v16", Blue, null, Blue),
			["Wider"] = Create("M4 5h16v7H4z", "M3 17h18 M6 14l-3 3 3 3 M18 14l3 3-3 3", Blue, null, Blue),
			["Narrower"] = Create("M7 5h10v7H7z", "M2 17h6 M5 14l3 3-3 3 M22 17h-6 M19 14l-3 3 3 3", Amber, null, Blue),
			["Higher"] = Create("M4 8h10v12H4z", "M16 2l-4 4h3v9h2V6h3z", Green, null, Blue),
			["Lower"] = Create("M4 4h10v12H4z", "M16 22l4-4h-3V9h-2v9h-3z", Amber, null, Blue),
			["ElementWidth"] = Create("M4 5h16v7H4z", "M4 17h16 M7 14l-3 3 3 3 M17 14l3 3-3 3", Blue, null, Blue),
			["ElementHeight"] = Create("M5 4h7v16H5z", "M17 4v16 M14 7l3-3 3 3 M14 17l3 3 3-3", Blue, null, Blue),
			["DistributeHorizontally"] = Create("M3 6h4v12H3z M10 6h4v12h-4z M17 6h4v12h-4z", "M7 12h3 M14 12h3", Blue, null, Blue),
			["DistributeVertically"] = Create("M6 3h12v4H6z M6 10h12v4H6z M6 17h12v4H6z", "M12 7v3 M12 14v3", Blue, null, Blue),
			["AutoSize"] = Create("M8 8h8v8H8z", "M4 9V4h5 M15 4h5v5 M20 15v5h-5 M9 20H4v-5", Blue, null, Blue),
			["Grid"] = Create("M4 4h16v16H4z", "M4 9h16 M4 15h16 M9 4v16 M15 4v16", Blue, null, Blue),
			["SnapToGrid"] = Create("M4 4h16v16H4z M4 12h16 M12 4v16", "M8 8l4 4-4 4 M12 12H6", Amber, null, Blue),
			["SnapToAll"] = Create("M6 4v9a6 6 0 0 0 12 0V4h-4v9a2 2 0 0 1-4 0V4z", "M6 8h4 M14 8h4", Red, null, Blue),
			["PrintPreview"] = Create("M4 3h11l4 4v4 M4 3v18h8 M15 3v4h4", "M16 12a4 4 0 1 0 0 8 4 4 0 0 0 0-8z M19 19l3 3", Blue, null, Blue),
			["ShowAssociatedDiagrams"] = Create("M13 13h8v7h-8z M7 11v5h6", "M3 4h8v7H3z", Blue, null, Blue),
			["ShowMultipleUsageOfElement"] = Create("M13 14h8v6h-8z M13 4h8v6h-8z M7 10v7h6 M17 10v4", "M3 4h8v6H3z", Blue, null, Blue),
			["Aliases"] = Create("M3 5h8l8 8-7 7-9-9z M7 9h1", "M15 5h3l4 4", Amber, null, Blue),
			["AddLayer"] = Create("M3 9l9-5 9 5-9 5z M3 13l9 5 5-3", "M18 14v6 M15 17h6", Green, null, Blue),
			["DeleteLayer"] = Create("M3 9l9-5 9 5-9 5z M3 13l9 5 5-3", "M15 14l6 6 M21 14l-6 6", Red, null, Blue),
			["Layers"] = Create("M3 12l9 5 9-5 M3 16l9 5 9-5", "M3 8l9-5 9 5-9 5z", Blue, null, Blue),
			["MergeLayers"] = Create("M3 7l9-4 9 4-9 4z M3 16l9 5 9-5 M3 12l5 3 M21 12l-5 3", "M12 12v5 M9 14l3 3 3-3", Amber, null, Blue),
			["Show"] = Create("M2 12s4-6 10-6 10 6 10 6-4 6-10 6S2 12 2 12z", "M12 9a3 3 0 1 0 0 6 3 3 0 0 0 0-6z", Blue, null, Blue),
			["Hide"] = Create("M2 12s4-6 10-6 10 6 10 6-4 6-10 6S2 12 2 12z M12 9a3 3 0 1 0 0 6 3 3 0 0 0 0-6z", "M4 4l16 16", Red, null, Blue),
			["MoveUp"] = Create("M12 5v15", "M5 12l7-7 7 7", Blue, null, Blue),
			["MoveDown"] = Create("M12 4v15", "M5 12l7 7 7-7", Blue, null, Blue),
			["Unlock"] = Create("M7 10h10v10H7z M12 14v2", "M9 10V7a3 3 0 0 1 6 0", Green, null, Blue),
			["Commit"] = Create("M3 12h5 M16 12h5", "M12 8a4 4 0 1 0 0 8 4 4 0 0 0 0-8z", Blue, null, Blue),
			["Pull"] = Create("M4 15v5h16v-5", "M12 3v11 M8 10l4 4 4-4", Green, null, Blue),
			["Push"] = Create("M4 15v5h16v-5", "M12 14V3 M8 7l4-4 4 4", Blue, null, Blue),
			["ConnectDatabase"] = Create("M4 7v10c0 5 16 5 16 0V7 M4 12c0 5 16 5 16 0", "M4 7c0-5 16-5 16 0 0 5-16 5-16 0", Blue, null, Blue),
			["ConnectServer"] = Create("M4 4h16v7H4z M4 13h16v7H4z M11 7h6 M11 16h6", "M7 7h1.5 M7 16h1.5", Green, null, Blue),
			["DisconnectServerOrDatabase"] = Create("M4 7c0-4 14-4 14 0v9c0 3-8 4-11 2 M4 7c0 4 14 4 14 0 M4 11.5c0 3 8 4 11 2", "M15 15l6 6 M21 15l-6 6", Red, null, Blue),
			["PrintDiagram"] = Create("M6 8V3h12v5 M6 16H3V8h18v8h-3", "M6 13h12v8H6z M6 10h2", Blue, null, Blue),
			["ExportDiagram"] = Create("M10 5H4v15h16v-6", "M12 4h8v8 M20 4l-9 9", Blue, null, Blue),
			["SendByEmail"] = Create("M3 6h18v12H3z", "M3 6l9 7 9-7", Blue, null, Blue),
			["Help"] = Create("M12 3a9 9 0 1 0 0 18 9 9 0 0 0 0-18z", "M9.5 9a2.5 2.5 0 0 1 5 0c0 2-2.5 2-2.5 4 M12 17h.01", Blue, null, Blue),
			["Comparison"] = Create("M3 5h7v14H3z M14 5h7v14h-7z", "M12 3v18", Amber, null, Blue),
			["TrackChanges"] = Create("M3 12h4 M17 12h4", "M7 12l3-7 4 14 3-7", Blue, null, Blue),
			["HighlightChanges"] = Create("M13.5 4.5l6 6-8 8H5.5v-6z M11.5 6.5l6 6", "M4 20h16", Amber, null, Blue),
			["ShowChanges"] = Create("M4 4h16v16H4z M11 8.5h6 M11 12h6 M11 15.5h4", "M6.5 8.5h2 M7.5 7.5v2 M6.5 12h2 M6.5 15.5l1 1 2-2", Green, null, Blue),
			["AcceptChanges"] = CreateColor("M4 12.5l5 5L20 6.5", Green),
			["AcceptAllChanges"] = Create("M3 4h6v5H3z M12 4h6v5h-6z M3 12h6v5H3z", "M12.5 16.5l2.5 2.5 6-6.5", Green, null, Blue),
			["RejectChanges"] = CreateColor("M5 5l14 14 M19 5L5 19", Red),
			["RejectAllChanges"] = Create("M3 4h6v5H3z M12 4h6v5h-6z M3 12h6v5H3z", "M13.5 13l6.5 6.5 M20 13l-6.5 6.5", Red, null, Blue),
			["GenerateSourceCode"] = Create("M8 6l-5 6 5 6 M16 6l5 6-5 6", "M14 4l-4 16", Blue, null, Blue),
			["GenerateDocumentation"] = Create("M5 3h9l5 5v13H5z M14 3v5h5", "M8 12h8 M8 16h8", Blue, null, Blue),
			["GenerateInteractiveDocumentation"] = Create("M5 3h10l4 4v5 M15 3v4h4 M5 3v18h7", "M14 13l7 4-7 4z", Green, null, Blue),
			["GenerateHierarchyDiagram"] = Create("M9 3h6v4H9z M3 15h6v4H3z M15 15h6v4h-6z", "M12 7v4 M6 11h12 M6 11v4 M18 11v4", Blue, null, Blue),
			["GenerateUmlDiagram"] = Create("M3 4h8v7H3z M3 7h8 M13 13h8v7h-8z M13 16h8", "M15 4l3 2-3 2 M18 6h-5 M7 11v5h6", Blue, null, Blue),
			["GenerateProjectHierarchy"] = Create("M3 4h6l1.5 2H15v4H3z M4 15h6v5H4z M14 15h6v5h-6z", "M9 10v2.5 M7 12.5h10 M7 12.5V15 M17 12.5V15", Amber, null, Blue),
			["GenerateDiagramByAI"] = Create("M3 5h6v5H3z M10 13h6v5h-6z M6 10v5.5h4", "M17.5 3l1.1 2.6 2.6 1.1-2.6 1.1-1.1 2.6-1.1-2.6-2.6-1.1 2.6-1.1z M19.5 13.5l.8 1.7 1.7.8-1.7.8-.8 1.7-.8-1.7-1.7-.8 1.7-.8z", Amber, null, Blue),
			["AliasEditor"] = Create("M3 5h7l6 6-5 5-8-8z M6.5 8.5h.01", "M13.5 19.5L19 14l2 2-5.5 5.5H13.5z", Blue, null, Blue),
			["CreateNewTranslation"] = Create("M10.5 18.5 C6.08 18.5 2.5 14.92 2.5 10.5 C2.5 6.08 6.08 2.5 10.5 2.5 C14.92 2.5 18.5 6.08 18.5 10.5 C18.5 11.35 18.35 12.15 18.05 12.9 M10.5 18.5 C11.2 18.5 11.85 18.4 12.4 18.25 M2.5 10.5 H18.5 M4.2 6.5 H16.8 M4.2 14.5 H12.4 M10.5 2.5 C8.3 2.5 6.8 6.08 6.8 10.5 C6.8 14.92 8.3 18.5 10.5 18.5 M10.5 2.5 C12.7 2.5 14.2 6.08 14.2 10.5 C14.2 11.4 14.1 12.2 13.95 12.9", "M18 14v7 M14.5 17.5h7", Green, null, Blue),
			["Brainstorming"] = Create("M9 14c-1.5-1-2.5-2.8-2.5-4.8a5.5 5.5 0 1 1 11 0c0 2-1 3.8-2.5 4.8-.5.4-1 1-1 2h-5c0-1-.5-1.6-1-2z M9.5 18.5h5 M10.5 21h3", "M3 9h1.5 M19.5 9H21 M5 4l1 1 M19 4l-1 1 M12 1.5V3", Amber, null, Blue),
			["AutoSetTypes"] = Create("M3 5h11v14H3z M6 9h5 M8.5 9v6", "M17.5 3l1.1 2.5 2.5 1.1-2.5 1.1-1.1 2.5-1.1-2.5L13.9 6.6l2.5-1.1z M18 14.5l.8 1.8 1.8.8-1.8.8-.8 1.8-.8-1.8-1.8-.8 1.8-.8z", Blue, null, Blue),
			["AutoResolveRelationships"] = Create("M3 5h6v5H3z M15 14h6v5h-6z", "M9 7.5h4.5v9H15 M17.5 3.5l.9 2.1 2.1.9-2.1.9-.9 2.1-.9-2.1-2.1-.9 2.1-.9z", Green, null, Blue),
			["Generate"] = Create("M3 5h11v14H3z M6 9h5 M6 13h5", "M18 3l1.5 3.5L23 8l-3.5 1.5L18 13l-1.5-3.5L13 8l3.5-1.5z M19 15l1 2 2 1-2 1-1 2-1-2-2-1 2-1z", Amber, null, Blue),
			["ViewDraft"] = Create("M4 3h12l4 4v5 M4 3v18h7 M16 3v4h4", "M12 16s2.5-3 5-3 5 3 5 3-2.5 3-5 3-5-3-5-3z M17 15a1 1 0 1 0 0 2 1 1 0 0 0 0-2z", Blue, null, Blue),
			["StartRecordingMacro"] = Create("M12 4a8 8 0 1 0 0 16 8 8 0 0 0 0-16z", "M12 9a3 3 0 1 0 0 6 3 3 0 0 0 0-6z", Red, null, Blue),
			["StopRecordingMacro"] = CreateColor("M5 5h14v14H5z", Red),
			["ReplayMacro"] = CreateColor("M8 4l12 8-12 8z", Green),
			["PlayAll"] = Create("M4 5l8 7-8 7z", "M12 5l8 7-8 7z", Green, null, Blue),
			["Simulate"] = Create("M12 3a9 9 0 1 0 0 18 9 9 0 0 0 0-18z", "M10 8l7 4-7 4z", Green, null, Blue),
			["Break"] = CreateColor("M7 5h3v14H7z M14 5h3v14h-3z", Amber),
			["NextStep"] = Create("M6 5l9 7-9 7z", "M18 5v14", Blue, null, Blue),
			["GlobalTasks"] = Create("M6 4h12v16H6z M9 15h6", "M9 9l2 2 4-4", Green, null, Blue),
			["GlobalPersons"] = Create("M5 20v-2a7 5 0 0 1 14 0v2", "M12 4a4 4 0 1 0 0 8 4 4 0 0 0 0-8z", Blue, null, Blue),
			["Products"] = Create("M12 3l8 4.5v9L12 21l-8-4.5v-9z", "M4 7.5l8 4.5 8-4.5 M12 12v9", Amber, null, Blue),
			["Sprints"] = Create("M11.5 16a5.5 5.5 0 1 1 5.5-5.5", "M4 16h15 M16.5 13l3 3-3 3", Green, null, Blue),
			["Teams"] = Create("M3 20v-1.5a5 4 0 0 1 10 0V20 M8 4.5a3.5 3.5 0 1 0 0 7 3.5 3.5 0 0 0 0-7z", "M16 6a2.8 2.8 0 1 1 0 5.6 M15.5 14a4.5 3.5 0 0 1 5.5 3.5V20", Blue, null, Blue),
			["Macros"] = Create("M3 5h18v14H3z M3 9h18", "M10 12l5 2.5-5 2.5z", Green, null, Blue),
			["EditCurrentMacro"] = Create("M4 4h11v16H4z M7 8h5 M7 12h4", "M14 19l5-5 2 2-5 5h-2z", Amber, null, Blue),
			["SourceCodeReverseEngineering"] = Create("M3 5h8v14H3z M6 9l-1.5 2L6 13 M8 9l1.5 2L8 13", "M11 12h4 M13 9.5l2.5 2.5-2.5 2.5 M16 7h5v10h-5z M16 11h5", Blue, null, Blue),
			["DatabaseReverseEngineering"] = Create("M3 6.5c0-1.5 2.5-2.5 5.5-2.5S14 5 14 6.5s-2.5 2.5-5.5 2.5S3 8 3 6.5z M3 6.5v10c0 1.5 2.5 2.5 5.5 2.5s5.5-1 5.5-2.5v-10 M3 11.5c0 1.5 2.5 2.5 5.5 2.5s5.5-1 5.5-2.5", "M15 12h6 M18.5 9.5l2.5 2.5-2.5 2.5", Blue, null, Blue),
			["XsdReverseEngineering"] = Create("M4 4h11l5 5v11H4z M15 4v5h5", "M7.5 13l-2 2 2 2 M16.5 13l2 2-2 2 M13 12l-2 6", Amber, null, Blue),
			["WsdlReverseEngineering"] = Create("M4 5h16v14H4z M4 9h16", "M7.5 12l1.5 5 3-4 3 4 1.5-5", Blue, null, Blue),
			["OpenApiReverseEngineering"] = Create("M7 4C5 4 4 5 4 7v3c0 1-1 2-2 2 1 0 2 1 2 2v3c0 2 1 3 3 3 M17 4c2 0 3 1 3 3v3c0 1 1 2 2 2-1 0-2 1-2 2v3c0 2-1 3-3 3", "M9 12h6 M12.5 9.5L15 12l-2.5 2.5", Green, null, Blue),
			["JsonSchemaReverseEngineering"] = Create("M8 4C6 4 5 5 5 7v3c0 1-1 2-2 2 1 0 2 1 2 2v3c0 2 1 3 3 3 M16 4c2 0 3 1 3 3v3c0 1 1 2 2 2-1 0-2 1-2 2v3c0 2-1 3-3 3", "M9.5 9h5 M9.5 12.5h5 M9.5 16h3", Amber, null, Blue),
			["JsonReverseEngineering"] = Create("M8 4C6 4 5 5 5 7v3c0 1-1 2-2 2 1 0 2 1 2 2v3c0 2 1 3 3 3 M16 4c2 0 3 1 3 3v3c0 1 1 2 2 2-1 0-2 1-2 2v3c0 2-1 3-3 3", "M10.5 10.5h.01 M13.5 10.5h.01 M10.5 14h3", Blue, null, Blue),
			["NetFrameworkReverseEngineering"] = Create("M12 3l8 4.5v9L12 21l-8-4.5v-9z", "M9.5 9.5v5 M14.5 9.5v5 M8 11h8 M8 13.5h8", Blue, null, Blue),
			["EdmxReverseEngineering"] = Create("M4 4h7v16H4z M4 9h7 M14 14h6v6h-6z", "M11 12h6v2 M17 4v7 M14 7.5h6", Amber, null, Blue),
			["ImportXmi"] = Create("M11 4h9v16h-9z M13.5 9.5h4 M13.5 13.5h4", "M3 12h8 M8.5 9.5L11 12l-2.5 2.5", Green, null, Blue),
			["ImportBpmn"] = Create("M11 4h4v4h-4z M16 11h4v4h-4z M11 16h4v4h-4z M13 8v3h3", "M3 12h7 M7.5 9.5L10 12l-2.5 2.5", Blue, null, Blue),
			["ImportDrawio"] = Create("M11 4h9v8h-9z M13 15h7v5h-7z", "M3 12h7 M7.5 9.5L10 12l-2.5 2.5", Amber, null, Blue),
			["UpdateAllReverseEngineeredElements"] = Create("M8 8h8v8H8z", "M20 9a8 8 0 0 0-15-2 M5 4v3h3 M4 15a8 8 0 0 0 15 2 M19 20v-3h-3", Green, null, Blue),
			["DeployDatabase"] = Create("M3 6.5c0-1.7 2.9-3 6.5-3S16 4.8 16 6.5s-2.9 3-6.5 3S3 8.2 3 6.5z M3 6.5v10c0 1.7 2.9 3 6.5 3 1.2 0 2.3-.2 3.3-.5 M3 11.5c0 1.7 2.9 3 6.5 3 1.2 0 2.3-.2 3.3-.5", "M18 20v-8 M15 15l3-3 3 3", Green, null, Blue),
			["DocumentationTemplates"] = Create("M7 3h11l3 3v12H7z M18 3v3h3 M4 7v13h11", "M10 9h8 M10 13h5", Blue, null, Blue),
			["SourceCodeTemplates"] = Create("M7 3h13v14H7z M4 7v13h12", "M12 8l-2.5 2.5L12 13 M15 8l2.5 2.5L15 13", Amber, null, Blue),
			["CustomDiagramManager"] = Create("M3 4h8v7H3z M13 4h8v7h-8z M3 13h8v7H3z", "M14 16.5h6 M17 13.5v6", Blue, null, Blue),
			["CreateDesignPattern"] = Create("M3 5h7v6H3z M13 5h7v6h-7z M3 14h7v6H3z M10 8h3 M6.5 11v3", "M17 14v6 M14 17h6", Green, null, Blue),
			["InsertDesignPattern"] = Create("M3 4h7v6H3z M13 4h7v6h-7z M10 7h3 M3 14h7v6H3z", "M17 13v7 M14.5 17.5L17 20l2.5-2.5", Blue, null, Blue),
			["CreateDiagramTemplate"] = Create("M3 4h15v13H3z M6 7h4v3H6z M11 11h4v3h-4z", "M18 14v6 M15 17h6", Green, null, Blue),
			["DiagramTemplates"] = Create("M6 4h14v13H6z M9 7h4v3H9z M13 11h4v3h-4z M3 8v12h13", "M9 14h3", Blue, null, Blue),
			["Graphics"] = Create("M4 15a3.5 3.5 0 1 0 7 0 3.5 3.5 0 0 0-7 0z M13.5 12h7v7h-7z", "M12 3l4 6.5H8z", Amber, null, Blue),
			["ModelNavigator"] = Create("M12 3a9 9 0 1 0 0 18 9 9 0 0 0 0-18z", "M15.5 8.5l-2 5-5 2 2-5z", Blue, null, Blue),
			["Reports"] = Create("M5 3h14v18H5z M8 8h8", "M9 17v-4 M12 17v-6 M15 17v-3", Blue, null, Blue),
			["DiagramsGrid"] = Create("M3 4h18v16H3z M3 9h18 M9 9v11 M15 9v11 M3 14.5h18", "M5 6.5h6", Blue, null, Blue),
			["StereotypesGrid"] = Create("M3 4h18v16H3z M3 9h18 M9 9v11", "M12 13l-2 2 2 2 M16 13l2 2-2 2", Amber, null, Blue),
			["TaggedValuesGrid"] = Create("M3 4h14v14H3z M3 9h14 M9 9v9", "M14 13h4l3 3-3 3h-4z", Amber, null, Blue),
			["RelationshipGrid"] = Create("M3 4h18v16H3z M3 9h18 M9 4v16", "M12 13l6 4 M16 13h2v2", Green, null, Blue),
			["PinContainerHeaders"] = Create("M3 6h18v14H3z M3 11h18", "M14 2l3 3-2 2v3l-2-2-2 2V7l-1-1z", Blue, null, Blue),
			["ObjectMarqueeForInvisibleObjects"] = Create("M4 5h3 M10.5 5h3 M17 5h3 M4 19h3 M10.5 19h3 M17 19h3 M4 9v6 M20 9v6", "M9 9h6v6H9z", Amber, null, Blue),
			["Rulers"] = Create("M3 4h18v5H3z M3 4v16h5V4", "M8 4v2 M12 4v3 M16 4v2 M3 12h2 M3 16h3", Amber, null, Blue),
			["Toolbox"] = Create("M3 8h18v12H3z M8 8V5h8v3", "M3 13h18 M10 13v2h4v-2", Amber, null, Blue),
			["StatusBar"] = Create("M3 4h18v16H3z", "M3 16h18 M6 18h4 M15 18h3", Blue, null, Blue),
			["TabBar"] = Create("M3 4h18v16H3z M3 9h18", "M8 4v5 M14 4v5 M5 6.5h2", Blue, null, Blue),
			["StandardBar"] = Create("M3 4h18v16H3z M3 9h18", "M6 6.5h2 M10 6.5h2 M14 6.5h2", Blue, null, Blue),
			["LayoutBar"] = Create("M3 4h18v16H3z M3 9h18", "M6 6.5h4 M12 6.5h5", Amber, null, Blue),
			["NewHorizontalTabGroup"] = Create("M3 4h18v16H3z", "M3 12h18", Blue, null, Blue),
			["NewVerticalTabGroup"] = Create("M3 4h18v16H3z", "M12 4v16", Blue, null, Blue),
			["MoveToNextTabGroup"] = Create("M3 4h18v16H3z M12 4v16", "M5.5 12h5 M8.5 9.5l2.5 2.5-2.5 2.5", Green, null, Blue),
			["MoveToPreviousTabGroup"] = Create("M3 4h18v16H3z M12 4v16", "M18.5 12h-5 M15.5 9.5L13 12l2.5 2.5", Blue, null, Blue),
			["StartPage"] = Create("M4 10.5L12 4l8 6.5 M6 9.5V20h12V9.5", "M10 20v-5h4v5", Blue, null, Blue),
			["ToggleAntiAliasing"] = Create("M3 15c3-8 6-8 9 0s6 8 9 0", "M7 6l-2.5 2.5 M12 5l-2.5 2.5 M17 6l-2.5 2.5", Blue, null, Blue),
			["AddPerson"] = Create("M10 4a4 4 0 1 0 0 8 4 4 0 0 0 0-8z M3 20v-2a7 5 0 0 1 12-2", "M19 13v6 M16 16h6", Green, null, Blue),
			["SetBold"] = Create("M7 5h5.5a3.5 3.5 0 0 1 0 7H7z M7 12h6.5a3.5 3.5 0 0 1 0 7H7z", null, Amber, null, Blue),
			["SetItalic"] = Create("M10 5h9 M5 19h9 M14.5 5L9.5 19", null, Amber, null, Blue),
			["SetUnderline"] = Create("M6 5v6.5a6 6 0 0 0 12 0V5", "M5 20h14", Blue, null, Blue),
			["SetStrikeout"] = Create("M16.5 6.5c-2.5-3.5-9-2.5-9 2 0 4.5 9 2 9 7 0 4.5-6.5 5-9 1.5", "M4 12h16", Red, null, Blue),
			["IncreaseFontSize"] = Create("M3 19L8 7l5 12 M5 15h6", "M18 14V5 M15 8l3-3 3 3", Green, null, Blue),
			["DecreaseFontSize"] = Create("M3 19L8 7l5 12 M5 15h6", "M18 5v9 M15 11l3 3 3-3", Amber, null, Blue),
			["TextAlignLeft"] = Create("M4 5.5h16 M4 10h11 M4 14.5h16 M4 19h11", null, Amber, null, Blue),
			["TextAlignCenter"] = Create("M4 5.5h16 M7 10h10 M4 14.5h16 M7 19h10", null, Amber, null, Blue),
			["TextAlignRight"] = Create("M4 5.5h16 M9 10h11 M4 14.5h16 M9 19h11", null, Amber, null, Blue),
			["TextAlignJustified"] = Create("M4 5.5h16 M4 10h16 M4 14.5h16 M4 19h16", null, Amber, null, Blue),
			["SetTextColor"] = Create("M6 16l6-12 6 12", "M8 12h8", Blue, null, Blue),
			["SetElementBorderColor"] = Create("M4 3h11v11H4z", "M13 12l5-5 2.5 2.5-5 5-3.5 1z", Amber, null, Blue),
			["SetElementBackgroundColor"] = Create("M5 8.5l5.5-5.5 6.5 6.5-6.5 6.5-5.5-5.5a1 1 0 0 1 0-2z M8 2l4.5 4.5 M5 10.5h11", "M19.5 11l2 3a2 2 0 0 1-4 0z", Blue, null, Blue),
			["SetElementBackgroundColor2"] = Create("M5 8.5l5.5-5.5 6.5 6.5-6.5 6.5-5.5-5.5a1 1 0 0 1 0-2z M8 2l4.5 4.5 M5 10.5h11", "M19.5 11l2 3a2 2 0 0 1-4 0z", Amber, null, Blue),
			["SetElementBorderWidth"] = Create("M4 5h16 M4 10h16 M4 11.5h16", "M4 16h16 M4 17.5h16 M4 19h16", Blue, null, Blue),
			["ContainerLayout"] = Create("M3 4h18v16H3z M6 7h5v5H6z M6 14h5v3H6z", "M13 7h5v10h-5z", Blue, null, Blue),
			["CollapsedContainer"] = Create("M3 4h18v16H3z M3 9h18", "M9 13l3 3 3-3", Amber, null, Blue),
			["Dock"] = Create("M3 4h18v16H3z", "M3 4h6v16H3z M12 12h6 M15 9l-3 3 3 3", Blue, null, Blue),
			["LeftAnchor"] = Create("M4 4v16 M12 8h8v8h-8z", "M4 12h8 M7 9l-3 3 3 3", Blue, null, Blue),
			["RightAnchor"] = Create("M20 4v16 M4 8h8v8H4z", "M12 12h8 M17 9l3 3-3 3", Blue, null, Blue),
			["TopAnchor"] = Create("M4 4h16 M8 12h8v8H8z", "M12 4v8 M9 7l3-3 3 3", Blue, null, Blue),
			["BottomAnchor"] = Create("M4 20h16 M8 4h8v8H8z", "M12 12v8 M9 17l3 3 3-3", Blue, null, Blue),
			["FieldProperties"] = Create("M3 5h18v14H3z M3 10h18 M8 10v9", "M11 13h7 M11 16h5", Blue, null, Blue),
			["RunGuiSimulation"] = Create("M3 4h18v16H3z M3 8h18", "M10 10l5 3-5 3z", Green, null, Blue),
			["StartPresentation"] = Create("M3 4h18v13H3z M12 17v4 M8 21h8", "M10 7l5 3-5 3z", Green, null, Blue),
			["Recalculate"] = Create("M4 5h10 M4 9h6 M8 13l-4 6h8", "M17 11a4 4 0 1 1-3 6 M19 8v4h-4", Green, null, Blue),
			["RecalculateAll"] = Create("M3 5h12 M3 9h8 M3 13h6 M3 17h5", "M19 10a5 5 0 1 1-5 7 M20 7v4h-4", Green, null, Blue),
			["ZoomIn"] = Create("M10.5 4a6.5 6.5 0 1 0 0 13 6.5 6.5 0 0 0 0-13z M15.2 15.2L20 20", "M10.5 8v5 M8 10.5h5", Green, null, Blue),
			["ZoomOut"] = Create("M10.5 4a6.5 6.5 0 1 0 0 13 6.5 6.5 0 0 0 0-13z M15.2 15.2L20 20", "M8 10.5h5", Amber, null, Blue),
			["Zoom100"] = Create("M10.5 4a6.5 6.5 0 1 0 0 13 6.5 6.5 0 0 0 0-13z M15.2 15.2L20 20", "M8.5 8.5v4 M12.5 8.5v4", Blue, null, Blue),
			["FitToWindow"] = Create("M3 4h18v16H3z", "M6 10V7h3 M15 7h3v3 M18 14v3h-3 M9 17H6v-3", Blue, null, Blue),
			["FitToWidth"] = Create("M3 4h18v16H3z", "M6 12h12 M9 9l-3 3 3 3 M15 9l3 3-3 3", Blue, null, Blue),
			["FitToHeight"] = Create("M3 4h18v16H3z", "M12 7v10 M9 10l3-3 3 3 M9 14l3 3 3-3", Blue, null, Blue),
			["UseCases"] = Create("M12 6a8 5 0 1 0 0 10 8 5 0 0 0 0-10z", "M8 11h8", Blue, null, Blue),
			["UserStories"] = Create("M4 4h16v13H9l-5 4z", "M8 9h8 M8 13h5", Blue, null, Blue),
			["SysMLRequirements"] = Create("M4 4h16v16H4z M4 9h16", "M8 13h8 M8 16h5", Blue, null, Blue),
			["ModelVersionManager"] = Create("M6 4v16 M18 8v12", "M6 6a2 2 0 1 0 0-4 2 2 0 0 0 0 4z M18 8a2 2 0 1 0 0-4 2 2 0 0 0 0 4z M6 10c6 0 6 4 12 4", Blue, null, Blue),
			["ToolSelection"] = CreateCursor(Blue),
			["ToolPan"] = Create("M12 2v20 M2 12h20", "M8 5l4-3 4 3 M8 19l4 3 4-3 M5 8l-3 4 3 4 M19 8l3 4-3 4 M10 12a2 2 0 1 0 4 0 2 2 0 0 0-4 0", Blue, null, Blue),
			["ToolZoom"] = Create("M10.5 3.5a7 7 0 1 0 0 14 7 7 0 0 0 0-14z M15.5 15.5L21 21", "M10.5 7.5v6 M7.5 10.5h6", Blue, null, Blue),
			["ToolFreehandPath"] = Create("M4 17c3-8 5-11 8-11s4 8 8 8", "M3.5 17a1.5 1.5 0 1 0 0-3 1.5 1.5 0 0 0 0 3z M19.5 14a1.5 1.5 0 1 0 0-3 1.5 1.5 0 0 0 0 3z M11 6a1.5 1.5 0 1 0 0-3 1.5 1.5 0 0 0 0 3z", Blue, null, Blue),
			["ToolMove"] = Create("M3 5h18 M3 19h18", "M12 5v12 M8.5 13.5L12 17l3.5-3.5", Amber, null, Blue),
			["ToolComment"] = Create("M4 4h10l6 6v10H4z M14 4v6h6", "M8 10h4 M8 14h8 M8 17h5", Amber, null, Blue),
			["ToolCommentConnector"] = Create("M7 17l10-10", "M3 17h4v4H3z M17 3h4v4h-4z", Amber, null, Blue),
			["ToolConstraint"] = Create("M7 4C5 4 4 5 4 8c0 2-1 3-2 3 1 0 2 1 2 3 0 3 1 4 3 4 M17 4c2 0 3 1 3 4 0 2 1 3 2 3-1 0-2 1-2 3 0 3-1 4-3 4", "M9 12h6 M12 9v6", Blue, null, Blue),
			["ToolConstraintConnector"] = Create("M7 17l10-10", "M3 17h4v4H3z M17 3h4v4h-4z", Blue, null, Blue),
			["ToolElementDetail"] = Create("M9 3h6v4H9z M12 7v3 M4 10h16v10H4z", "M7 13.5h10 M7 16.5h7", Blue, null, Blue),
			["ToolDiagramDescription"] = Create("M4 4h16v16H4z", "M7 8h6 M7 12h10 M7 15.5h10", Blue, null, Blue),
			["ToolPackage"] = Create("M3 7h18v13H3z", "M3 7V4h8l2 3 M7 12h10", Amber, null, Blue),
			["ToolFrame"] = Create("M3 4h18v16H3z", "M3 9h7l2-2V4 M7 6.5h3", Blue, null, Blue),
			["ToolDiagramReference"] = Create("M3 4h18v16H3z M6 7h6v5H6z M12 13h6v5h-6z", "M9 12v3h3", Blue, null, Blue),
			["ToolUmlClass"] = Create("M3 3h18v18H3z M3 8h18 M8 5.5h8", "M14.2 11.8a3.2 3.2 0 1 0 0 5.4", Blue, null, Blue),
			["ToolUmlInterface"] = Create("M3 3h18v18H3z M3 8h18 M8 5.5h8", "M7.5 12.5L5.5 14.5l2 2 M16.5 12.5l2 2-2 2 M12 11.5v6 M10.5 11.5h3 M10.5 17.5h3", Blue, null, Blue),
			["ToolUmlDataType"] = Create("M3 3h18v18H3z M3 8h18 M8 5.5h8", "M7.5 12.5L5.5 14.5l2 2 M16.5 12.5l2 2-2 2 M10.2 11.5h2a3 3 0 0 1 0 6h-2z", Blue, null, Blue),
			["ToolUmlEnumeration"] = Create("M3 3h18v18H3z M3 8h18 M8 5.5h8", "M7.5 12.5L5.5 14.5l2 2 M16.5 12.5l2 2-2 2 M13.8 11.5h-3.5v6h3.5 M10.3 14.5h2.8", Amber, null, Blue),
			["ToolUmlStructure"] = Create("M3 3h18v18H3z M3 8h18 M8 5.5h8", "M7.5 12.5L5.5 14.5l2 2 M16.5 12.5l2 2-2 2 M13.8 12.2c-.5-.6-1.3-.8-2.2-.7-1 .1-1.6.7-1.6 1.4 0 1.8 4 1.2 4 3.1 0 .9-.8 1.5-2 1.5-.9 0-1.7-.3-2.2-.8", Blue, null, Blue),
			["ToolUmlTable"] = Create("M3 3h18v18H3z M3 8h18 M8 5.5h8", "M7.5 12.5L5.5 14.5l2 2 M16.5 12.5l2 2-2 2 M9.8 11.5h4.4 M12 11.5v6", Amber, null, Blue),
			["ToolUmlSignal"] = Create("M3 3h18v18H3z M3 8h18 M8 5.5h8", "M7.5 12.5L5.5 14.5l2 2 M16.5 12.5l2 2-2 2 M12.8 11.2l-2.6 3.3h3.2L10.8 17.8", Amber, null, Blue),
			["DiagramSize"] = Create("M5 3h14v18H5z", "M8 7h8 M10 5.5L8 7l2 1.5 M14 5.5l2 1.5-2 1.5 M7 10v7 M5.5 12L7 10l1.5 2 M5.5 15L7 17l1.5-2", Blue, null, Blue),
			["DiagramOrientation"] = Create("M4 6h7v13H4z", "M9 11h11v7H9z M16 4a5 5 0 0 1 4 4 M20 4v4h-4", Amber, null, Blue),
			["AutoExpandInAllDirections"] = Create("M8 8h8v8H8z", "M12 5V2 M10 4l2-2 2 2 M12 19v3 M10 20l2 2 2-2 M5 12H2 M4 10l-2 2 2 2 M19 12h3 M20 10l2 2-2 2", Green, null, Blue),
			["AutoExpandRightDown"] = Create("M4 4h11v11H4z", "M17 9h5 M20 6l3 3-3 3 M9 17v5 M6 20l3 3 3-3 M17 17l4 4 M18 21h3v-3", Green, null, Blue),
			["Types"] = Create("M4 4h16v16H4z M4 9h16", "M7 6.5h3 M7 12.5h5 M7 16.5h7 M15 12l2 2 4-4", Blue, null, Blue),
			["DefaultNames"] = Create("M4 5h16v14H4z", "M7 15l2.5-6 2.5 6 M8 13h3 M15 10l2 2 3-3", Green, null, Blue),
			["ConnectionStrings"] = Create("M3 6.5c0-1.4 2.7-2.5 6-2.5s6 1.1 6 2.5-2.7 2.5-6 2.5-6-1.1-6-2.5z M3 6.5v11c0 1.4 2.7 2.5 6 2.5s6-1.1 6-2.5v-11 M3 12c0 1.4 2.7 2.5 6 2.5s6-1.1 6-2.5", "M15 12h2.5 M17.5 9v6 M21 10.5h-3.5 M21 13.5h-3.5", Amber, null, Blue),
			["InsertDiagramDescription"] = Create("M3 3h18v18H3z", "M10 11h11v10H10z M13 14.5h5 M13 17.5h3", Blue, null, Blue),
			["AddAttribute"] = Create("M3 6h4v4H3z M10 8h11 M3 14h4v4H3z M10 16h5", "M18 13v6 M15 16h6", Green, null, Blue),
			["AddOperation"] = Create("M5 6c-2.5 3.5-2.5 8.5 0 12 M13 6c2.5 3.5 2.5 8.5 0 12 M8 12h2", "M18 13v6 M15 16h6", Green, null, Blue),
			["AddConstructor"] = Create("M5 8v6 M2.5 9.5l5 3 M2.5 12.5l5-3 M9 7c-1.5 3-1.5 7 0 10 M14 7c1.5 3 1.5 7 0 10", "M18 13v6 M15 16h6", Green, null, Blue),
			["AddTemplateParameter"] = Create("M5 8l-3 4 3 4 M14 8l3 4-3 4 M7.5 9h4 M9.5 9v6", "M18 13v6 M15 16h6", Green, null, Blue),
			["Visibility"] = Create("M3 3h18v18H3z M3 12h18 M12 3v18", "M6 7.5h3 M7.5 6v3 M14.5 7.5c.6-.8 1.2-.8 1.8 0s1.2 .8 1.8 0 M5.5 15.5h4 M5.5 17.5h4 M6.5 14.5v4 M8.5 14.5v4 M15 16.5h3", Blue, null, Blue),
			["ElementModifiers"] = Create("M3 5h5v5H3z M11 7.5h10 M3 14h5v5H3z M11 16.5h10", "M4.5 7.5l1.5 1.5 3-3 M4.5 16.5l1.5 1.5 3-3", Amber, null, Blue),
			["ProjectDocumentation"] = Create("M5 3h13a2 2 0 0 1 2 2v15H7a2 2 0 0 1-2-2V3z M5 18a2 2 0 0 1 2-2h13", "M9 8h7 M9 11.5h5", Blue, null, Blue),
			["ShowDocumentationIndicator"] = Create("M11 16H3V4h13v5 M3 8h13", "M11 10h6l4 4v7H11z M17 10v4h4 M13.5 16h5 M13.5 18.5h3.5", Blue, null, Blue),
			["ShowCommentsIndicator"] = Create("M10 16H3V4h13v6 M3 8h13", "M10 11h11v7h-6l-3 3v-3h-2z", Amber, null, Blue),
			["ShowIndicators"] = Create("M11 17H3V4h14v6 M3 8h14", "M16 12a5 5 0 1 0 0 10 5 5 0 0 0 0-10z M16 15v3 M16 13.5h.01", Blue, null, Blue),
			["ElementModelVersions"] = Create("M6 13H3V3h10v3 M9 16H6V6h10v3", "M9 9h12v11H9z M9 13h12 M13 16.5h4", Blue, null, Blue),
			["ElementBrowser"] = Create("M8 6h8v9H8z M8 9h8 M2 8h3v5H2z M19 8h3v5h-3z M7 20h10", "M6 6.5V4h2.5 M15.5 4H18v2.5 M18 14.5V17h-2.5 M8.5 17H6v-2.5", Blue, null, Blue),
			["FieldBrowser"] = Create("M6 4h12 M6 6.5h9 M6 17.5h12 M6 20h9", "M6 10h12v4H6z M3 10V8h3 M18 8h3v2 M21 14v2h-3 M6 16H3v-2", Amber, null, Blue),
			["OverviewZoom"] = Create("M3 4h18v16H3z M5 7h4v3H5z M14 13h5v4h-5z M7 10v4h7", "M9 6h10v8H9z", Amber, null, Blue),
			["Sidebars"] = Create("M3 4h18v16H3z", "M3 4h5v16H3z M16 4h5v16h-5z", Blue, null, Blue),
			["Windows"] = Create("M8 15H3V4h13v5 M3 7.5h13", "M8 9h13v11H8z M8 13h13", Blue, null, Blue),
			["RenderingQuality"] = Create("M12 4a8 8 0 0 0 0 16 M12 2v20", "M12 4h3v2h3v3h2v6h-2v3h-3v2h-3", Amber, null, Blue),
			["SnapLines"] = Create("M4 8h5v8H4z M15 11h5v8h-5z", "M2 5h20 M6.5 5v3 M17.5 5v6", Amber, null, Blue),
			["ShowCreatorsAndParticipants"] = Create("M8 7a3 3 0 1 0 0-6 3 3 0 0 0 0 6z M2 18v-2a6 4 0 0 1 12 0v2", "M16 8a2.5 2.5 0 1 0 0-5 2.5 2.5 0 0 0 0 5z M15 18v-1.5a5 3.5 0 0 1 7 0V18", Blue, null, Blue),
			["PropTabGeneral"] = Create("M4 10.5L12 4l8 6.5 M6 9.5V20h12V9.5", "M10 20v-5h4v5", Blue, null, Blue),
			["PropTabAttributes"] = Create("M9 7h11 M9 12h11 M9 17h11", "M4 5.5h3v3H4z M4 10.5h3v3H4z M4 15.5h3v3H4z", Blue, null, Blue),
			["PropTabOperations"] = Create("M4 7h6 M4 12h6 M4 17h6", "M14 6c-2 2-2 10 0 12 M18 6c2 2 2 10 0 12", Amber, null, Blue),
			["PropTabEnumerationItems"] = Create("M10 7h10 M10 12h10 M10 17h10", "M4 6h2v3 M4 11h3l-3 3h3 M4 16h3v3H4", Blue, null, Blue),
			["PropTabRules"] = Create("M12 3l8 3.5v5.5c0 5-3.5 8-8 9.5-4.5-1.5-8-4.5-8-9.5V6.5z", "M8.5 12l2.5 2.5 4.5-5", Green, null, Blue),
			["PropTabReceptions"] = Create("M3 6h14v12H3z M3 6l7 6 7-6", "M19 4l-3 5h4l-3 5", Amber, null, Blue),
			["PropTabTemplateParameters"] = Create("M7 7l-4 5 4 5 M17 7l4 5-4 5", "M9.5 8h5 M12 8v8", Blue, null, Blue),
			["PropTabCooperation"] = Create("M9 5a3 3 0 1 0 0 6 3 3 0 0 0 0-6z M3 19v-1.5a5 4 0 0 1 12 0V19", "M16 6a2.5 2.5 0 1 1 0 5 M17 14a4 3.5 0 0 1 4 3.5V19", Blue, null, Blue),
			["PropTabAssociatedDiagrams"] = Create("M3 4h9v7H3z M12 13h9v7h-9z", "M7.5 11v5.5H12 M12 7.5h4.5V13", Blue, null, Blue),
			["PropTabSourceCode"] = Create("M8 7l-5 5 5 5 M16 7l5 5-5 5", "M13.5 5l-3 14", Blue, null, Blue),
			["PropTabStyle"] = Create("M12 3a9 9 0 0 0 0 18c1.5 0 2.5-1 2.5-2.2 0-.6-.2-1.1-.6-1.5-.4-.4-.6-.9-.6-1.5 0-1.2 1-2.3 2.3-2.3H17a4 4 0 0 0 4-4c0-3.6-4-6.5-9-6.5z", "M7.5 10.5h.01 M10.5 7.5h.01 M14.5 7.5h.01 M7.5 14.5h.01", Amber, null, Blue),
			["PropTabDocumentation"] = Create("M5 3h9l5 5v13H5z M14 3v5h5", "M8 11h8 M8 15h8 M8 19h5", Blue, null, Blue),
			["PropTabTaggedValues"] = Create("M4 4h8l8 8-8 8-8-8z", "M8.5 8.5h.01 M11 11l4 4", Amber, null, Blue),
			["PropTabRelatedElements"] = Create("M3 9h5v6H3z M16 4h5v5h-5z M16 15h5v5h-5z", "M8 12h4 M12 6.5v11 M12 6.5h4 M12 17.5h4", Blue, null, Blue),
			["PropTabParts"] = Create("M9 5h11v14H9z M9 10h11 M9 15h11", "M4 6l1.5 1.5L8 5 M4 12l1.5 1.5L8 11 M4 17.5h3", Green, null, Blue),
		};

		// Adds a converted image for each sidebar entry using the indexer. A sidebar name that
		// also existed as a command key would therefore replace the command image rather than
		// throw. This copy is what lets Get("LayersSidebar") succeed through the fallback arm, and
		// lets Get("PersonSidebar") resolve through its alias to "PersonsSidebar".
		foreach (KeyValuePair<string, byte[]> icon in sidebarIcons)
			icons[icon.Key] = FromOutlineBytes(icon.Value);
	}

	/// <summary>
	/// Looks only in sidebarIcons. A command key such as "Copy" therefore returns null here even
	/// though Get("Copy") returns an image.
	/// </summary>
	public static AnyImage CreateSidebarIcon(string name)
	{
		// The null test is needed because Dictionary.TryGetValue throws ArgumentNullException for
		// a null key, so a null name yields null instead. An unknown name also yields null. On a
		// hit the bytes are run through FromOutlineBytes again, so the result is not the instance
		// stored in icons under the same name.
		return name != null && sidebarIcons.TryGetValue(name, out byte[] bytes)
			? FromOutlineBytes(bytes)
			: null;
	}

	/// <summary>
	/// Tells images produced by this class's factories apart from other AnyImage values, based only
	/// on the name stamped by FromOutlineBytes.
	/// </summary>
	public static bool IsOutlineIcon(AnyImage image)
	{
		// The null-conditional chain makes a null image, or an image with no SvgIcon, compare null
		// with the marker and return false. An image returns true whenever its SvgIcon.Name equals
		// the marker, whatever produced it. An icon whose FromBytes result had no SvgIcon never
		// received the name, so it also returns false.
		return image?.SvgIcon?.Name == OutlineMarker;
	}

	/// <summary>
	/// Resolves a command name in two steps: the switch maps it to a canonical icon key, and that
	/// key is then looked up in icons.
	/// </summary>
	public static AnyImage Get(string command)
	{
		// Constant string patterns match by ordinal, case-sensitive equality, and so does the
		// dictionary's default string comparer. "saveas" therefore misses the "SaveAs" arm, falls
		// through, and returns null. A null command matches no constant arm and reaches the
		// discard arm, so key becomes null. Example: "ExportDiagramToPdf" maps to "ExportDiagram",
		// whose entry exists, so the same image as Get("ExportDiagram") is returned. "Foo" maps to
		// "Foo", finds nothing, and returns null. Any new arm must target an existing key or the
		// method returns null for it.
		string key = command switch
		{
			"NewProject" or "NewStyleSet" => "New",
			"NewDocument" => "AddDocument",
			"NewResourceItem" or "AddResource" => "AddResourceItem",
			"NewGlossary" => "AddGlossary",
			"NewDiagram" or "AddDiagrams" => "AddNewDiagram",
			"AddExistingLocalDiagram" or "AddExistingServerDiagram" => "AddExistingDiagram",
			"NewFolder" => "AddFolder",
			"AddElements" or "CreateNewElementVersion" => "AddElement",
			"CreateNewDiagramVersion" => "AddNewDiagram",
			"ChangeDiagramVersion" => "Edit",
			"OpenProject" or "OpenStyleSet" or "LoadStyleSet" or "OpenExampleProject" => "Open",
			"SaveAs" or "SaveStyleSet" => "Save",
			"CloseProject" or "Exit" or "CloseAll" or "CloseMore" => "Close",
			"Print" => "PrintDiagram",
			"Export" or "ExportResults" or "ExportDiagramToImage" or "ExportDiagramToPdf" or "ExportDocumentation" => "ExportDiagram",
			"Update" => "Pull",
			"Options" or "ContainerLayoutSettings" => "Settings",
			"Fullscreen" => "Expand",
			"ShowAndSnapToGrid" or "AlignToGrid" => "SnapToGrid",
			"CurrentAlias" or "AliasManager" or "CreateNewAlias" => "Aliases",
			"ShowHideLayer" or "ShowAllLayers" => "Show",
			"HideLayer" or "DisableLayer" => "Hide",
			"MergeAllLayers" => "MergeLayers",
			"Accept" => "AcceptChanges",
			"Reject" => "RejectChanges",
			"DeletePattern" or "Remove" or "DeleteFromProject" or "DeleteStyle" or "DeleteContext" or "DeletePerson" or "DeleteToDo" or "DeleteSet" => "Delete",
			"DeleteSeparateDiagramElementStyle" or "RemoveAllCustomStyles" => "RemoveAllElementStyles",
			"StyleSetsManager" => "StyleSetManager",
			"StyleSetsMore" or "DocumentThemes" or "SetPresentationStyle" or "SetDefaultStyleSet" => "StyleSets",
			"EditCurrentStyleSet" => "StyleSetEditor",
			"SetDefaultStyleBySelectedElement" or "SetDefaultStereotypeStyleBySelectedElement" => "SetElementStyleAsDefault",
			"LockElement" or "LockLayer" or "LockDiagram" or "LockFolder" => "Lock",
			"UnlockElement" or "UnlockDiagram" or "UnlockFolder" or "ReleaseLock" => "Unlock",
			"AddToProject" => "InsertToProject",
			"AddDataSource" or "AddDataBinding" or "CreateNewPattern" or "CreateGitRepository" or "AddStyle" or "NewStyle" or "AddFixed" or "AddSet" or "AddToShapeLibrary" or "AddToDo" => "Add",
			"EditStyle" or "EditContext" or "EditToDo" => "Edit",
			"Process" or "Play" => "ReplayMacro",
			"ProcessAll" => "PlayAll",
			"Stop" or "Cancel" => "StopRecordingMacro",
			"ProjectProperties" or "DiagramProperties" or "ElementProperties" or "FolderProperties" => "Properties",
			"ShowPartsInDiagram" or "ShowElementParts" => "ShowElementParts",
			"CreateDiagramWithMapping" or "DuplicateDiagram" => "DuplicateDiagram",
			"CopyDiagramAsBitmap" or "CopyDiagramAsMetafile" or "CopyDiagram" => "CopyDiagram",
			"AddAllRelationshipByModel" or "AddAllRelationships" or "AddAllRelationshipsByModel" or "AddAllModelRelationshipsToDiagram" => "AddAllModelRelationshipsToDiagram",
			"CreateNewDiagramBySelection" => "NewDiagramBySelection",
			"CancelFilter" => "ShowAllElements",
			"ExternalProjects" => "ExternalProjectReferences",
			"ConvertElement" => "ConvertElement",
			"ReplaceElementModel" => "ReplaceElementModel",
			"MakeIndependentModel" => "MakeIndependentModel",
			"ConvertToEntityRelationshipDiagram" or "ConvertToUmlClassDiagram" or "ConvertChenErdToErd" or "BuildDataVaultFromErd" => "ConvertDiagram",
			"FilterManager" => "Filters",
			"GroupMore" => "Group",
			"MakeSameBoth" => "AutoSize",
			"HorizontalSameSpace" or "ShowDistributeDialog" or "Distribute" => "DistributeHorizontally",
			"VerticalSameSpace" => "DistributeVertically",
			"Transpose" => "Transpose",
			"DiagramSize" => "DiagramSize",
			"DiagramOrientation" or "SetPortraitOrientation" or "SetLandscapeOrientation" or "SetVerticalOrientation" or "SetHorizontalOrientation" => "DiagramOrientation",
			"AutoExpandInAllDirection" or "AutoExpandInAllDirections" => "AutoExpandInAllDirections",
			"AutoExpandRightDown" => "AutoExpandRightDown",
			"SnapLines" => "SnapLines",
			"DefaultNames" => "DefaultNames",
			"ConnectionStrings" => "ConnectionStrings",
			"InsertDiagramDescription" or "InsertDynamicDiagramDescription" or "DiagramDescription" => "InsertDiagramDescription",
			"AddAttribute" or "AddErdAttribute" or "Attribute" => "AddAttribute",
			"AddOperation" or "Operation" => "AddOperation",
			"AddConstructor" or "Constructor" => "AddConstructor",
			"AddTemplateParameter" or "TemplateParameter" => "AddTemplateParameter",
			"AddStereotype" or "ElementStereotypes" or "FieldStereotypes" => "Stereotypes",
			"Visibility" => "Visibility",
			"ElementModifiers" or "Modifiers" => "ElementModifiers",
			"ProjectDocumentation" or "Documentation" or "ElementDocumentation" => "ProjectDocumentation",
			"ShowDocumentationIndicator" => "ShowDocumentationIndicator",
			"ShowCommentsIndicator" => "ShowCommentsIndicator",
			"ShowIndicators" => "ShowIndicators",
			"NavigateToElementModelVersion" or "ElementModelVersions" => "ElementModelVersions",
			"ElementBrowser" => "ElementBrowser",
			"FieldBrowser" => "FieldBrowser",
			"OverviewZoom" => "OverviewZoom",
			"Sidebars" => "Sidebars",
			"Windows" or "OpenWindows" or "AllOpenWindows" => "Windows",
			"RenderingQuality" or "DraftRenderingQuality" or "NormalRenderingQuality" or "BestRenderingQuality" => "RenderingQuality",
			"ShowCreatorsAndParticipants" or "CreatorsAndParticipants" => "ShowCreatorsAndParticipants",
			"Types" or "TypesManager" => "Types",
			"Move" => "ToolMove",
			"MoveLeft" or "MoveStartToZero" => "PreviousSelection",
			"MoveRight" => "NextSelection",
			"RotateBy" => "Refresh",
			"ResetRotation" => "Undo",
			"HarmonizeLayout" => "SmartLayout",
			"SetBoldFont" => "SetBold",
			"SetItalicFont" => "SetItalic",
			"SetUnderlineFont" => "SetUnderline",
			"SetStrikeoutFont" => "SetStrikeout",
			"IncreaseTextFontSize" => "IncreaseFontSize",
			"DecreaseTextFontSize" => "DecreaseFontSize",
			"SetFormattedTextColor" => "SetTextColor",
			"SetBorderColor" or "SetTableBorderColor" => "SetElementBorderColor",
			"SetParagraphBackgroundColor" or "SetTextBackgroundColor" or "SetCellBackgroundColor" => "SetElementBackgroundColor",
			"SetBorderWidth" or "SetTableBorderWidth" => "SetElementBorderWidth",
			"ParagraphAlignLeft" => "TextAlignLeft",
			"ParagraphAlignCenter" => "TextAlignCenter",
			"ParagraphAlignRight" => "TextAlignRight",
			"ParagraphAlignJustified" => "TextAlignJustified",
			"OnlineHelp" or "About" or "WhatsNew" => "Help",
			"Tasks" => "GlobalTasks",
			"Persons" => "GlobalPersons",
			"PersonSidebar" => "PersonsSidebar",
			"GlobalProducts" => "Products",
			"GlobalSprints" => "Sprints",
			"GlobalTeams" => "Teams",
			"DiagramTemplateManager" => "DiagramTemplates",
			"ReportManager" => "Reports",
			_ => command,
		};

		// The null guard covers a null command, because TryGetValue would throw on a null key. A
		// missing key also yields null rather than an exception. A hit returns the single stored
		// instance, which is shared by every alias that maps to the same key.
		return key != null && icons.TryGetValue(key, out AnyImage icon) ? icon : null;
	}

	/// <summary>
	/// Produces the pointer icon used for Select and ToolSelection, from a fixed outline path plus
	/// one accent stroke. It builds its own SVG string instead of calling CreateSvgBytes, but
	/// repeats the same root element and group attributes.
	/// </summary>
	private static AnyImage CreateCursor(string color)
	{
		// The first path is a closed arrow outline drawn in Primary. The second path, "M10.5 13l3
		// 6.5", traces part of the arrow's tail line again in the given colour and is painted on
		// top of it because it comes later in the document. The result is passed through
		// FromOutlineBytes, so it carries the marker like every other icon.
		return FromOutlineBytes(Encoding.UTF8.GetBytes($"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24\" height=\"24\" viewBox=\"0 0 24 24\"><g fill=\"none\" stroke-width=\"1.65\" stroke-linecap=\"round\" stroke-linejoin=\"round\"><path d=\"M4 3l11 10h-4.5l3 6.5-2.3 1-3-6.5L4 18V3z\" stroke=\"{Primary}\"/><path d=\"M10.5 13l3 6.5\" stroke=\"{color}\"/></g></svg>"));
	}

	/// <summary>
	/// Builds a single-path icon whose only stroke uses the given colour instead of Primary, so the
	/// whole glyph takes that colour.
	/// </summary>
	private static AnyImage CreateColor(string path, string color)
	{
		// Uses the same 24-by-24 viewBox, no fill, 1.65 stroke width and round caps and joins as
		// CreateSvgBytes. That keeps these icons visually consistent with the others at any
		// rendered size.
		return FromOutlineBytes(Encoding.UTF8.GetBytes($"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24\" height=\"24\" viewBox=\"0 0 24 24\"><g fill=\"none\" stroke-width=\"1.65\" stroke-linecap=\"round\" stroke-linejoin=\"round\"><path d=\"{path}\" stroke=\"{color}\"/></g></svg>"));
	}

	/// <summary>
	/// Convenience form that renders the SVG and wraps it in one call, for entries stored directly
	/// as images. Its defaults match CreateSvgBytes, so omitted arguments behave the same in both.
	/// </summary>
	private static AnyImage Create(string path, string accentPath = null, string accentColor = Amber, string thirdPath = null, string thirdColor = Blue)
	{
		// Passes every argument through unchanged. The only difference from storing the bytes is
		// that parsing and marker tagging happen immediately.
		return FromOutlineBytes(CreateSvgBytes(path, accentPath, accentColor, thirdPath, thirdColor));
	}

	/// <summary>
	/// Assembles one icon document: the primary path in Primary, followed by an optional accent
	/// path and an optional third path. Paths are painted in document order, so the accent is drawn
	/// over the primary and the third over both. Path text is inserted into the d attribute as-is,
	/// so each path must be SVG path data with no double quote.
	/// </summary>
	private static byte[] CreateSvgBytes(string path, string accentPath = null, string accentColor = Amber, string thirdPath = null, string thirdColor = Blue)
	{
		// A null accent path gives an empty string, so no element at all is emitted. In that case
		// the accent colour is ignored, as for SetBold and the TextAlign entries.
		string accent = accentPath == null ? "" : $"<path d=\"{accentPath}\" stroke=\"{accentColor}\"/>";
		// Same rule for the third path. Among the shown entries only SymbolsSidebar and
		// SmartDesignerSidebar pass a non-null third path; every other call passes null with Blue,
		// and that Blue never reaches the output.
		string third = thirdPath == null ? "" : $"<path d=\"{thirdPath}\" stroke=\"{thirdColor}\"/>";
		// Encodes the finished string as UTF-8 bytes, which is the form FromOutlineBytes and
		// SvgIcon.FromBytes accept. The group sets fill to none, so closed paths such as "M4
		// 4h16v16H4z" show only their outline. With a 1.65 stroke width and round joins, a 24-unit
		// icon keeps strokes of the same relative weight at any scale.
		return Encoding.UTF8.GetBytes($"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"24\" height=\"24\" viewBox=\"0 0 24 24\"><g fill=\"none\" stroke-width=\"1.65\" stroke-linecap=\"round\" stroke-linejoin=\"round\"><path d=\"{path}\" stroke=\"{Primary}\"/>{accent}{third}</g></svg>");
	}

	/// <summary>
	/// Every image in this class passes through here, so this is the single point where the outline
	/// marker is applied.
	/// </summary>
	private static AnyImage FromOutlineBytes(byte[] bytes)
	{
		// The result may be null, or may lack an SvgIcon, and the following lines allow for both
		// cases.
		AnyImage image = SvgIcon.FromBytes(bytes);
		// The name is set only when an SvgIcon exists. An image without one is returned untagged,
		// and IsOutlineIcon reports false for it.
		if (image?.SvgIcon != null)
			image.SvgIcon.Name = OutlineMarker;
		// Returns the image as built, which may be null. The static constructor stores that value
		// as-is, so a null here ends up as a null entry, and Get would return null for that key
		// even though the key is present.
		return image;
	}
}
