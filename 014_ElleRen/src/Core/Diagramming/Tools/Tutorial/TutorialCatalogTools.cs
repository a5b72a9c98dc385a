// The tools that TutorialToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Tutorials;

namespace ElleRen.Core.Diagramming.Tools.Tutorial;

/// <summary>
/// Adds no members, so all behaviour comes from ModelEntityTool; the factory spells the model Label
/// with global:: so the short name can only bind to the Tutorials type.
/// </summary>
public class LabelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteLabel, global::ElleRen.Core.DiagramItems.Tutorials.Label>(canvas, definition, parameters, (project, name) => new global::ElleRen.Core.DiagramItems.Tutorials.Label(project, name));

/// <summary>
/// Built on ModelRelationTool, the same base SequenceActionTool extends, so this tool draws a
/// connector; the factory forwards project and name to ConnectedLabel unchanged.
/// </summary>
public class ConnectedLabelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteConnectedLabel, ConnectedLabel>(canvas, definition, parameters, (project, name) => new ConnectedLabel(project, name));

/// <summary>
/// The factory hands its project and name straight to the Selection constructor; ConcreteSelection
/// is the canvas type paired with it.
/// </summary>
public class SelectionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSelection, Selection>(canvas, definition, parameters, (project, name) => new Selection(project, name));

/// <summary>
/// Like LabelTool, it spells the model Cursor with global:: so the short name cannot bind to
/// another Cursor type in scope.
/// </summary>
public class CursorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteCursor, global::ElleRen.Core.DiagramItems.Tutorials.Cursor>(canvas, definition, parameters, (project, name) => new global::ElleRen.Core.DiagramItems.Tutorials.Cursor(project, name));

/// <summary>
/// The model type is ShortcutKey and its canvas type ConcreteShortcutKey, so neither name follows
/// the tool's name.
/// </summary>
public class KeyTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteShortcutKey, ShortcutKey>(canvas, definition, parameters, (project, name) => new ShortcutKey(project, name));

/// <summary>
/// Pairs the model Hand with the canvas type ConcreteHand and overrides nothing.
/// </summary>
public class HandTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteHand, Hand>(canvas, definition, parameters, (project, name) => new Hand(project, name));

/// <summary>
/// Pairs Wait with ConcreteWait; the factory passes the name through untouched.
/// </summary>
public class WaitTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteWait, Wait>(canvas, definition, parameters, (project, name) => new Wait(project, name));

/// <summary>
/// Pairs Stylus with ConcreteStylus; no behaviour of its own.
/// </summary>
public class StylusTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteStylus, Stylus>(canvas, definition, parameters, (project, name) => new Stylus(project, name));

/// <summary>
/// Pairs Tag with ConcreteTag; the factory passes the name through untouched.
/// </summary>
public class TagTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteTag, Tag>(canvas, definition, parameters, (project, name) => new Tag(project, name));

/// <summary>
/// Pairs Picture with ConcretePicture; no behaviour of its own.
/// </summary>
public class PictureTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcretePicture, Picture>(canvas, definition, parameters, (project, name) => new Picture(project, name));

/// <summary>
/// The second connector tool in this file, built on ModelRelationTool like ConnectedLabelTool; its
/// factory makes a RibbonConnector.
/// </summary>
public class RibbonConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteRibbonConnector, RibbonConnector>(canvas, definition, parameters, (project, name) => new RibbonConnector(project, name));
