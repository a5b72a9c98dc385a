using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Orm;
using ElleRen.Core.DiagramItems.Orm;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
///     Contains a predefined set of tools for Object-Role Mapping (ORM) diagrams.
/// </summary>
public class ObjectRoleMappingToolCatalog : ToolCatalog
{
    /// <summary>
    ///     Identifies the constraint connector tool.
    /// </summary>
    public static readonly ToolDefinition ConstraintConnectorTool = new(
        Default,
        "Orm.ConstraintConnector",
        ToolType.Relationship,
        x => new OrmConstraintConnectorTool(x, ConstraintConnectorTool, new()),
        typeof(ConcreteOrmConstraintConnector),
        820
    );

    /// <summary>
    ///     Identifies the disjunctive mandatory constraint tool.
    /// </summary>
    public static readonly ToolDefinition DisjunctiveMandatoryConstraintTool = new(
        Default,
        "Orm.DisjunctiveMandatoryConstraint",
        ToolType.Box,
        x => new OrmDisjunctiveMandatoryConstraintTool(x, DisjunctiveMandatoryConstraintTool, new()),
        typeof(ConcreteOrmMandatoryConstraint),
        760
    );

    /// <summary>
    ///     Identifies the entity tool.
    /// </summary>
    public static readonly ToolDefinition EntityTool = new(
        Default,
        "Orm.Entity",
        ToolType.Box,
        x => new OrmEntityTool(x, EntityTool, new()),
        typeof(ConcreteOrmEntity),
        1000
    );

    /// <summary>
    ///     Identifies the equality constraint tool.
    /// </summary>
    public static readonly ToolDefinition EqualityConstraintTool = new(
        Default,
        "Orm.EqualityConstraint",
        ToolType.Relationship,
        x => new OrmEqualityConstraintTool(x, EqualityConstraintTool, new()),
        typeof(ConcreteOrmEqualityConstraint),
        780
    );

    /// <summary>
    ///     Identifies the exclusion constraint tool.
    /// </summary>
    public static readonly ToolDefinition ExclusionConstraintTool = new(
        Default,
        "Orm.ExclusionConstraint",
        ToolType.Box,
        x => new OrmExclusionConstraintTool(x, ExclusionConstraintTool, new()),
        typeof(ConcreteOrmExclusionConstraint),
        740
    );

    /// <summary>
    ///     Identifies the mandatory constraint tool.
    /// </summary>
    public static readonly ToolDefinition MandatoryConstraintTool = new(
        Default,
        "Orm.MandatoryConstraint",
        ToolType.Box,
        x => new OrmMandatoryConstraintTool(x, MandatoryConstraintTool, new()),
        typeof(ConcreteOrmMandatoryConstraint),
        900
    );

    /// <summary>
    ///     Identifies the predicate tool.
    /// </summary>
    public static readonly ToolDefinition PredicateTool = new(
        Default,
        "Orm.Predicate",
        ToolType.Box,
        x => new OrmPredicateTool(x, PredicateTool, new()),
        typeof(ConcreteOrmPredicate),
        980
    );

    /// <summary>
    ///     Identifies the role connector tool.
    /// </summary>
    public static readonly ToolDefinition RoleConnectorTool = new(
        Default,
        "Orm.RoleConnector",
        ToolType.Relationship,
        x => new OrmRoleConnectorTool(x, RoleConnectorTool, new()),
        typeof(ConcreteOrmRoleConnector),
        960
    );

    /// <summary>
    ///     Identifies the subset constraint tool.
    /// </summary>
    public static readonly ToolDefinition SubsetConstraintTool = new(
        Default,
        "Orm.SubsetConstraint",
        ToolType.Relationship,
        x => new OrmSubsetConstraintTool(x, SubsetConstraintTool, new()),
        typeof(ConcreteOrmSubsetConstraint),
        800
    );

    /// <summary>
    ///     Identifies the subtype constraint tool.
    /// </summary>
    public static readonly ToolDefinition SubtypeConstraintTool = new(
        Default,
        "Orm.SubtypeConstraint",
        ToolType.Relationship,
        x => new OrmSubtypeConstraintTool(x, SubtypeConstraintTool, new()),
        typeof(ConcreteOrmSubtypeConstraint),
        860
    );

    /// <summary>
    ///     Identifies the value tool.
    /// </summary>
    public static readonly ToolDefinition ValueTool = new(
        Default,
        "Orm.Value",
        ToolType.Box,
        x => new OrmValueTool(x, ValueTool, new()),
        typeof(ConcreteOrmValue),
        940
    );

    /// <summary>
    ///     Identifies the xor constraint tool.
    /// </summary>
    public static readonly ToolDefinition XorConstraintTool = new(
        Default,
        "Orm.XorConstraint",
        ToolType.Box,
        x => new OrmXorConstraintTool(x, XorConstraintTool, new()),
        typeof(ConcreteOrmXorConstraint),
        720
    );

    /// <summary>
    ///     Identifies the objectifier tool.
    /// </summary>
    public static readonly ToolDefinition ObjectifierTool = new(
        Default,
        "Orm.Objectifier",
        ToolType.Box,
        x => new OrmObjectifierTool(x, ObjectifierTool, new()),
        typeof(ConcreteOrmObjectifier),
        840
    );

    /// <summary>
    ///     Identifies the index annotation tool.
    /// </summary>
    public static readonly ToolDefinition IndexAnnotationTool = new(
        Default,
        "Orm.IndexAnnotation",
        ToolType.Box,
        x => new OrmIndexAnnotationTool(x, IndexAnnotationTool, new()),
        typeof(ConcreteOrmIndexAnnotation),
        700
    );

    /// <summary>
    ///     Identifies the external equality constraint tool.
    /// </summary>
    public static readonly ToolDefinition ExternalEqualityConstraintTool = new(
        Default,
        "Orm.ExternalEqualityConstraint",
        ToolType.Box,
        x => new OrmExternalEqualityConstraintTool(x, ExternalEqualityConstraintTool, new()),
        typeof(ConcreteOrmExternalEqualityConstraint),
        660
    );

    /// <summary>
    ///     Identifies the external primary constraint tool.
    /// </summary>
    public static readonly ToolDefinition ExternalPrimaryConstraintTool = new(
        Default,
        "Orm.ExternalPrimaryConstraint",
        ToolType.Box,
        x => new OrmExternalPrimaryConstraintTool(x, ExternalPrimaryConstraintTool, new()),
        typeof(ConcreteOrmExternalPrimaryConstraint),
        680
    );

    /// <summary>
    ///     Identifies the external uniqueness constraint tool.
    /// </summary>
    public static readonly ToolDefinition ExternalUniquenessConstraintTool = new(
        Default,
        "Orm.ExternalUniquenessConstraint",
        ToolType.Box,
        x => new OrmExternalUniquenessConstraintTool(x, ExternalUniquenessConstraintTool, new()),
        typeof(ConcreteOrmExternalUniquenessConstraint),
        670
    );

    /// <summary>
    ///     Identifies the external subset constraint tool.
    /// </summary>
    public static readonly ToolDefinition ExternalSubsetConstraintTool = new(
        Default,
        "Orm.ExternalSubsetConstraint",
        ToolType.Box,
        x => new OrmExternalSubsetConstraintTool(x, ExternalSubsetConstraintTool, new()),
        typeof(ConcreteOrmExternalSubsetConstraint),
        650
    );
}
