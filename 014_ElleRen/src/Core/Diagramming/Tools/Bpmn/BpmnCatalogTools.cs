// The tools that BpmnToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Diagramming.Tools.Bpmn;

/// <summary>
/// Primary-constructor class that forwards its three arguments unchanged to ModelRelationTool. It
/// adds a factory that builds a BpmnAssociation from the project and name it is handed, paired with
/// ConcreteBpmnAssociation.
/// </summary>
public class AssociationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteBpmnAssociation, BpmnAssociation>(canvas, definition, parameters, (project, name) => new BpmnAssociation(project, name))
{
	/// <summary>
	/// Returns true unconditionally, so an association reports itself symmetric. No other tool in
	/// this file overrides IsSymmetric.
	/// </summary>
	public override bool IsSymmetric() => true;
}

/// <summary>
/// Like each entity tool below, it adds only the factory. Each call of that lambda constructs a new
/// model object, so placed elements never share one.
/// </summary>
public class CallConversationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBpmnCallConversation, BpmnCallConversation>(canvas, definition, parameters, (project, name) => new BpmnCallConversation(project, name));

/// <summary>
/// CallChoreography has its own model and concrete types; the factory passes nothing beyond project
/// and name.
/// </summary>
public class CallChoreographyTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBpmnCallChoreography, BpmnCallChoreography>(canvas, definition, parameters, (project, name) => new BpmnCallChoreography(project, name));

/// <summary>
/// ConversationTool, CallConversationTool and SubConversationTool each pair their own model and
/// concrete types, so the three produce distinct element kinds.
/// </summary>
public class ConversationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBpmnConversation, BpmnConversation>(canvas, definition, parameters, (project, name) => new BpmnConversation(project, name));

/// <summary>
/// DataObjectReference and DataStoreReferenceTool's DataStoreReference are separate types, each
/// with its own concrete counterpart.
/// </summary>
public class DataObjectReferenceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBpmnDataObjectReference, BpmnDataObjectReference>(canvas, definition, parameters, (project, name) => new BpmnDataObjectReference(project, name));

public class DataStoreReferenceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBpmnDataStoreReference, BpmnDataStoreReference>(canvas, definition, parameters, (project, name) => new BpmnDataStoreReference(project, name));

/// <summary>
/// SubProcess is built like every other entity here: no property is set beyond what its constructor
/// receives.
/// </summary>
public class SubProcessTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBpmnSubProcess, BpmnSubProcess>(canvas, definition, parameters, (project, name) => new BpmnSubProcess(project, name));

public class GroupTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBpmnGroup, BpmnGroup>(canvas, definition, parameters, (project, name) => new BpmnGroup(project, name));

public class SubConversationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBpmnSubConversation, BpmnSubConversation>(canvas, definition, parameters, (project, name) => new BpmnSubConversation(project, name));

/// <summary>
/// BpmnTextAnnotation is a BPMN-specific type, separate from the CMMN TextAnnotation that
/// CmmnToolCatalog builds.
/// </summary>
public class TextAnnotationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBpmnTextAnnotation, BpmnTextAnnotation>(canvas, definition, parameters, (project, name) => new BpmnTextAnnotation(project, name));

public class ParticipantTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBpmnParticipant, BpmnParticipant>(canvas, definition, parameters, (project, name) => new BpmnParticipant(project, name));

/// <summary>
/// Like ParticipantTool and GroupTool above, it forwards to ModelEntityTool with nothing extra.
/// </summary>
public class BoundaryEventTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBpmnBoundaryEvent, BpmnBoundaryEvent>(canvas, definition, parameters, (project, name) => new BpmnBoundaryEvent(project, name));
