// The tools that SysML2ToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2;

/// <summary>
/// The first type argument is the diagram element shown on the canvas, the second the model element
/// behind it, and the lambda builds that model element from the project and name it receives. Here
/// both are SysML metadata kinds, with SysMLMetadataUsage as the model side.
/// </summary>
public class MetadataTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLMetadata, SysMLMetadataUsage>(canvas, definition, parameters, (project, name) => new SysMLMetadataUsage(project, name));

/// <summary>
/// A placed element, not a connector: the base is ModelEntityTool, so no source and target are
/// involved.
/// </summary>
public class TextualRepresentationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLTextualRepresentation, SysMLTextualRepresentation>(canvas, definition, parameters, (project, name) => new SysMLTextualRepresentation(project, name));

/// <summary>
/// Pairs ConcreteSysMLLoopAction with SysMLLoopActionUsage; the concrete type and the model type
/// need not share a name, so a change to either must keep the pair in step.
/// </summary>
public class LoopActionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLLoopAction, SysMLLoopActionUsage>(canvas, definition, parameters, (project, name) => new SysMLLoopActionUsage(project, name));

/// <summary>
/// Pairs ConcreteSysMLSendAction with SysMLSendActionUsage, like the loop action tool above.
/// </summary>
public class SendActionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLSendAction, SysMLSendActionUsage>(canvas, definition, parameters, (project, name) => new SysMLSendActionUsage(project, name));

public class ItemTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLItem, SysMLItemUsage>(canvas, definition, parameters, (project, name) => new SysMLItemUsage(project, name));

/// <summary>
/// The only tool in this group with a body: it adds a Prepare override and passes its parameters on
/// to the base unchanged.
/// </summary>
public class OccurrenceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLOccurrence, SysMLOccurrenceUsage>(canvas, definition, parameters, (project, name) => new SysMLOccurrenceUsage(project, name))
{
	/// <summary>
	/// Receives the SysMLOccurrenceUsage of this tool; nothing else in the class differs from the
	/// plain entity tools around it.
	/// </summary>
	protected override void Prepare(SysMLOccurrenceUsage item)
	{
		// The pattern match reads the Parameters property of Tool, so null or a plain
		// ToolParameters fails the test, and the item keeps whatever PortionKind its constructor
		// gave it.
		if (Parameters is OccurrenceToolParameters p)
		{
			// The one value taken over from OccurrenceToolParameters; stereotypes reach the
			// element separately, through Tool.Stereotypes.
			item.PortionKind = p.PortionKind;
		}
	}
}

/// <summary>
/// The definition counterpart of OccurrenceTool, with no Prepare override, so it ignores any
/// PortionKind in its parameters.
/// </summary>
public class OccurrenceDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLOccurrenceDefinition, SysMLOccurrenceDefinition>(canvas, definition, parameters, (project, name) => new SysMLOccurrenceDefinition(project, name));

public class PackageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLPackage, SysMLPackage>(canvas, definition, parameters, (project, name) => new SysMLPackage(project, name));

/// <summary>
/// Makes a SysMLParameter; despite the name, this is a diagram element and not the ToolParameters
/// object every tool receives.
/// </summary>
public class ParameterTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLParameter, SysMLParameter>(canvas, definition, parameters, (project, name) => new SysMLParameter(project, name));

/// <summary>
/// Usage and definition kinds get separate tools, as PortTool and PortDefinitionTool do, each with
/// its own concrete and model type.
/// </summary>
public class PortTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLPort, SysMLPortUsage>(canvas, definition, parameters, (project, name) => new SysMLPortUsage(project, name));

public class PortDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLPortDefinition, SysMLPortDefinition>(canvas, definition, parameters, (project, name) => new SysMLPortDefinition(project, name));

public class PartTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLPart, SysMLPartUsage>(canvas, definition, parameters, (project, name) => new SysMLPartUsage(project, name));

public class PartDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLPartDefinition, SysMLPartDefinition>(canvas, definition, parameters, (project, name) => new SysMLPartDefinition(project, name));

public class RequirementTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLRequirement, SysMLRequirementUsage>(canvas, definition, parameters, (project, name) => new SysMLRequirementUsage(project, name));

public class RequirementDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLRequirementDefinition, SysMLRequirementDefinition>(canvas, definition, parameters, (project, name) => new SysMLRequirementDefinition(project, name));

/// <summary>
/// The model type is SysMLStakeholderMembership, yet it is placed as an entity through
/// ModelEntityTool and not drawn as a connector.
/// </summary>
public class StakeholderTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLStakeholder, SysMLStakeholderMembership>(canvas, definition, parameters, (project, name) => new SysMLStakeholderMembership(project, name));

public class StateTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLStateUsage, SysMLStateUsage>(canvas, definition, parameters, (project, name) => new SysMLStateUsage(project, name));

/// <summary>
/// The base switches to ModelRelationTool here, so the element is drawn between two elements, with
/// SysMLSuccessionAsUsage as the model type.
/// </summary>
public class SuccessionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteSysMLSuccession, SysMLSuccessionAsUsage>(canvas, definition, parameters, (project, name) => new SysMLSuccessionAsUsage(project, name));

/// <summary>
/// Same simple name as the Petri net TransitionTool; only the namespace tells them apart, so
/// references need the right namespace in scope.
/// </summary>
public class TransitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteSysMLTransition, SysMLTransitionUsage>(canvas, definition, parameters, (project, name) => new SysMLTransitionUsage(project, name));

public class UseCaseTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLUseCase, SysMLUseCaseUsage>(canvas, definition, parameters, (project, name) => new SysMLUseCaseUsage(project, name));

public class UseCaseDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLUseCaseDefinition, SysMLUseCaseDefinition>(canvas, definition, parameters, (project, name) => new SysMLUseCaseDefinition(project, name));

public class VerificationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLVerification, SysMLVerificationCaseUsage>(canvas, definition, parameters, (project, name) => new SysMLVerificationCaseUsage(project, name));

public class VerificationDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLVerificationDefinition, SysMLVerificationCaseDefinition>(canvas, definition, parameters, (project, name) => new SysMLVerificationCaseDefinition(project, name));

public class ViewTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLViewUsage, SysMLViewUsage>(canvas, definition, parameters, (project, name) => new SysMLViewUsage(project, name));

public class ViewDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLViewDefinition, SysMLViewDefinition>(canvas, definition, parameters, (project, name) => new SysMLViewDefinition(project, name));

/// <summary>
/// Pairs ConcreteSysMLViewpoint with SysMLViewpointUsage, though the class name spells "ViewPoint".
/// </summary>
public class ViewPointTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLViewpoint, SysMLViewpointUsage>(canvas, definition, parameters, (project, name) => new SysMLViewpointUsage(project, name));

public class ViewPointDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLViewpointDefinition, SysMLViewpointDefinition>(canvas, definition, parameters, (project, name) => new SysMLViewpointDefinition(project, name));

/// <summary>
/// A relation tool making SysMLMembership, unlike StakeholderTool, whose membership type is placed
/// as an entity.
/// </summary>
public class MembershipTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteSysMLMembership, SysMLMembership>(canvas, definition, parameters, (project, name) => new SysMLMembership(project, name));

/// <summary>
/// Relation tool for SysMLPortionRelationship; it does not read OccurrenceToolParameters and sets
/// no portion kind.
/// </summary>
public class PortionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteSysMLPortionRelationship, SysMLPortionRelationship>(canvas, definition, parameters, (project, name) => new SysMLPortionRelationship(project, name));

public class SubclassificationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteSysMLSubclassification, SysMLSubclassification>(canvas, definition, parameters, (project, name) => new SysMLSubclassification(project, name));

/// <summary>
/// Redefinition, subsetting and reference subsetting each have their own relation tool and model
/// type, with nothing shared beyond the base.
/// </summary>
public class RedefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteSysMLRedefinition, SysMLRedefinition>(canvas, definition, parameters, (project, name) => new SysMLRedefinition(project, name));

public class SubsettingTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteSysMLSubsetting, SysMLSubsetting>(canvas, definition, parameters, (project, name) => new SysMLSubsetting(project, name));

public class ReferenceSubsettingTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteSysMLReferenceSubsetting, SysMLReferenceSubsetting>(canvas, definition, parameters, (project, name) => new SysMLReferenceSubsetting(project, name));

/// <summary>
/// Relation tool for SysMLVerify, separate from the VerificationTool entity that places
/// SysMLVerificationCaseUsage.
/// </summary>
public class VerifyTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteSysMLVerify, SysMLVerify>(canvas, definition, parameters, (project, name) => new SysMLVerify(project, name));

/// <summary>
/// Places a SysMLNaryDot as an entity through ModelEntityTool, not as a connector, even though the
/// other tools in this group that connect elements derive from ModelRelationTool.
/// </summary>
public class NaryTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLNaryDot, SysMLNaryDot>(canvas, definition, parameters, (project, name) => new SysMLNaryDot(project, name));

/// <summary>
/// Relation tool whose model type is SysMLUsageRelationship, not one of the *Usage entity types
/// placed by the tools above.
/// </summary>
public class UsageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteSysMLUsageRelationship, SysMLUsageRelationship>(canvas, definition, parameters, (project, name) => new SysMLUsageRelationship(project, name));

/// <summary>
/// Merge, join and start nodes are placed as entities, each with a concrete and model type of the
/// same name.
/// </summary>
public class MergeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLMergeNode, SysMLMergeNode>(canvas, definition, parameters, (project, name) => new SysMLMergeNode(project, name));

public class JoinTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLJoinNode, SysMLJoinNode>(canvas, definition, parameters, (project, name) => new SysMLJoinNode(project, name));

/// <summary>
/// The last tool of the group; a new SysML tool follows the same shape, a primary constructor
/// passing the three arguments and a factory lambda to the base.
/// </summary>
public class StartTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteSysMLStartNode, SysMLStartNode>(canvas, definition, parameters, (project, name) => new SysMLStartNode(project, name));
