// The tools that ObjectRoleMappingToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Orm;

namespace ElleRen.Core.Diagramming.Tools.Orm;

/// <summary>
/// One of five ModelRelationTool subclasses in this file; the other thirteen tools derive from
/// ModelEntityTool. The factory itself only constructs the model element.
/// </summary>
public class OrmConstraintConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteOrmConstraintConnector, OrmConstraintConnector>(canvas, definition, parameters, (project, name) => new OrmConstraintConnector(project, name));

/// <summary>
/// The disjunctive mandatory constraint is made through ModelEntityTool, not as a relation. The
/// plain mandatory constraint below has its own model type.
/// </summary>
public class OrmDisjunctiveMandatoryConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmDisjunctiveMandatoryConstraint, OrmDisjunctiveMandatoryConstraint>(canvas, definition, parameters, (project, name) => new OrmDisjunctiveMandatoryConstraint(project, name));

/// <summary>
/// The OrmEntity factory returns a new entity for the given project and name.
/// </summary>
public class OrmEntityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmEntity, OrmEntity>(canvas, definition, parameters, (project, name) => new OrmEntity(project, name));

/// <summary>
/// The equality constraint here is a relation tool. The external equality constraint further down
/// is a separate model type made through ModelEntityTool.
/// </summary>
public class OrmEqualityConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteOrmEqualityConstraint, OrmEqualityConstraint>(canvas, definition, parameters, (project, name) => new OrmEqualityConstraint(project, name));

/// <summary>
/// The exclusion constraint derives from ModelEntityTool, unlike the equality, subset and subtype
/// constraints in this file.
/// </summary>
public class OrmExclusionConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmExclusionConstraint, OrmExclusionConstraint>(canvas, definition, parameters, (project, name) => new OrmExclusionConstraint(project, name));

/// <summary>
/// The mandatory constraint is an entity tool, separate from the disjunctive one above.
/// </summary>
public class OrmMandatoryConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmMandatoryConstraint, OrmMandatoryConstraint>(canvas, definition, parameters, (project, name) => new OrmMandatoryConstraint(project, name));

/// <summary>
/// The OrmPredicate factory constructs the model element only.
/// </summary>
public class OrmPredicateTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmPredicate, OrmPredicate>(canvas, definition, parameters, (project, name) => new OrmPredicate(project, name));

/// <summary>
/// The role connector is a relation tool with its own model type, distinct from
/// OrmConstraintConnector.
/// </summary>
public class OrmRoleConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteOrmRoleConnector, OrmRoleConnector>(canvas, definition, parameters, (project, name) => new OrmRoleConnector(project, name));

/// <summary>
/// The subset constraint is built through ModelRelationTool. OrmExternalSubsetConstraint, further
/// down, is a different type placed through ModelEntityTool.
/// </summary>
public class OrmSubsetConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteOrmSubsetConstraint, OrmSubsetConstraint>(canvas, definition, parameters, (project, name) => new OrmSubsetConstraint(project, name));

/// <summary>
/// The subtype constraint is a relation tool, and it is the last of the five in this file.
/// </summary>
public class OrmSubtypeConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteOrmSubtypeConstraint, OrmSubtypeConstraint>(canvas, definition, parameters, (project, name) => new OrmSubtypeConstraint(project, name));

/// <summary>
/// The OrmValue factory returns a new value for the given project and name.
/// </summary>
public class OrmValueTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmValue, OrmValue>(canvas, definition, parameters, (project, name) => new OrmValue(project, name));

/// <summary>
/// The xor constraint is placed through ModelEntityTool, like the exclusion and mandatory
/// constraints.
/// </summary>
public class OrmXorConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmXorConstraint, OrmXorConstraint>(canvas, definition, parameters, (project, name) => new OrmXorConstraint(project, name));

/// <summary>
/// The OrmObjectifier tool adds nothing beyond its factory.
/// </summary>
public class OrmObjectifierTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmObjectifier, OrmObjectifier>(canvas, definition, parameters, (project, name) => new OrmObjectifier(project, name));

/// <summary>
/// The index annotation is an entity tool with no extra setup.
/// </summary>
public class OrmIndexAnnotationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmIndexAnnotation, OrmIndexAnnotation>(canvas, definition, parameters, (project, name) => new OrmIndexAnnotation(project, name));

/// <summary>
/// The first of four external constraint tools, all derived from ModelEntityTool, each with its own
/// concrete and model types.
/// </summary>
public class OrmExternalEqualityConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmExternalEqualityConstraint, OrmExternalEqualityConstraint>(canvas, definition, parameters, (project, name) => new OrmExternalEqualityConstraint(project, name));

/// <summary>
/// The external primary constraint has no internal counterpart in this file.
/// </summary>
public class OrmExternalPrimaryConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmExternalPrimaryConstraint, OrmExternalPrimaryConstraint>(canvas, definition, parameters, (project, name) => new OrmExternalPrimaryConstraint(project, name));

/// <summary>
/// The external uniqueness constraint has no internal counterpart in this file either.
/// </summary>
public class OrmExternalUniquenessConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmExternalUniquenessConstraint, OrmExternalUniquenessConstraint>(canvas, definition, parameters, (project, name) => new OrmExternalUniquenessConstraint(project, name));

/// <summary>
/// The external subset constraint is separate from the relation-based OrmSubsetConstraintTool
/// above.
/// </summary>
public class OrmExternalSubsetConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrmExternalSubsetConstraint, OrmExternalSubsetConstraint>(canvas, definition, parameters, (project, name) => new OrmExternalSubsetConstraint(project, name));
