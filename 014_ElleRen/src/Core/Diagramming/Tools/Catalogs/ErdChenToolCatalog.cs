/*
 * Registers one static tool definition per Chen diagram element kind. Each definition carries a
 * factory that builds the shared tool class for its family with a fixed kind parameter, the
 * concrete item type it produces, a predicate over an element's model element and a number. Tools
 * in one family share a concrete type, so only the predicate's kind check separates them. For
 * example, an attribute whose type is Key matches KeyAttributeTool alone among the five attribute
 * tools.
 */
using ElleRen.Core.Diagramming.Tools.ErdChen;
using ElleRen.Core.DiagramItems.ErdChen;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the Chen entity relationship diagram, with keys prefixed "ErdChen.". The kinds of
/// entity, relationship, attribute and participation share one tool each and differ by their
/// parameters; the recognizers tell the created elements apart by the same kinds.
/// </summary>
public class ErdChenToolCatalog : ToolCatalog
{
    /// <summary>
    /// The factory lambda refers to the field it initializes; this works because the lambda reads
    /// the field only when invoked, after static initialization has assigned it. A model element
    /// that is null or not an ErdChenEntity fails the pattern, so the predicate returns false.
    /// </summary>
    public static readonly ToolDefinition StandardEntityTool = new(Default, "ErdChen.StandardEntity", ToolType.Box,
        x => new ErdChenEntityTool(x, StandardEntityTool, new ErdChenEntityToolParameters(ErdChenEntityType.Standard)),
        typeof(ConcreteErdChenEntity), x => x.ModelElement is ErdChenEntity { EntityType: ErdChenEntityType.Standard }, 1000);

    /// <summary>
    /// Same concrete type as StandardEntityTool; only the Weak kind in both the parameters and the
    /// predicate tells the two apart.
    /// </summary>
    public static readonly ToolDefinition WeakEntityTool = new(Default, "ErdChen.WeakEntity", ToolType.Box,
        x => new ErdChenEntityTool(x, WeakEntityTool, new ErdChenEntityToolParameters(ErdChenEntityType.Weak)),
        typeof(ConcreteErdChenEntity), x => x.ModelElement is ErdChenEntity { EntityType: ErdChenEntityType.Weak }, 980);

    /// <summary>
    /// Relationship tools share one tool class and one concrete type across the next three fields,
    /// each pinned to a different relationship kind.
    /// </summary>
    public static readonly ToolDefinition StandardRelationshipTool = new(Default, "ErdChen.StandardRelationship", ToolType.Box,
        x => new ErdChenRelationshipTool(x, StandardRelationshipTool, new ErdChenRelationshipToolParameters(ErdChenRelationshipType.Standard)),
        typeof(ConcreteErdChenRelationship), x => x.ModelElement is ErdChenRelationship { RelationshipType: ErdChenRelationshipType.Standard }, 960);

    public static readonly ToolDefinition WeakRelationshipTool = new(Default, "ErdChen.WeakRelationship", ToolType.Box,
        x => new ErdChenRelationshipTool(x, WeakRelationshipTool, new ErdChenRelationshipToolParameters(ErdChenRelationshipType.Weak)),
        typeof(ConcreteErdChenRelationship), x => x.ModelElement is ErdChenRelationship { RelationshipType: ErdChenRelationshipType.Weak }, 940);

    /// <summary>
    /// Although keyed as an associative entity, this builds a relationship tool and recognizes a
    /// relationship element whose kind is AssociativeEntity, not an entity.
    /// </summary>
    public static readonly ToolDefinition AssociativeEntityRelationshipTool = new(Default, "ErdChen.AssociativeEntity", ToolType.Box,
        x => new ErdChenRelationshipTool(x, AssociativeEntityRelationshipTool, new ErdChenRelationshipToolParameters(ErdChenRelationshipType.AssociativeEntity)),
        typeof(ConcreteErdChenRelationship), x => x.ModelElement is ErdChenRelationship { RelationshipType: ErdChenRelationshipType.AssociativeEntity }, 920);

    /// <summary>
    /// The five attribute tools below differ only in the attribute kind passed to the parameters
    /// and tested by the predicate; adding a kind means adding a matching pair in both places.
    /// </summary>
    public static readonly ToolDefinition StandardAttributeTool = new(Default, "ErdChen.StandardAttribute", ToolType.Box,
        x => new ErdChenAttributeTool(x, StandardAttributeTool, new ErdChenAttributeToolParameters(ErdChenAttributeType.Standard)),
        typeof(ConcreteErdChenAttribute), x => x.ModelElement is ErdChenAttribute { AttributeType: ErdChenAttributeType.Standard }, 900);

    public static readonly ToolDefinition KeyAttributeTool = new(Default, "ErdChen.KeyAttribute", ToolType.Box,
        x => new ErdChenAttributeTool(x, KeyAttributeTool, new ErdChenAttributeToolParameters(ErdChenAttributeType.Key)),
        typeof(ConcreteErdChenAttribute), x => x.ModelElement is ErdChenAttribute { AttributeType: ErdChenAttributeType.Key }, 880);

    public static readonly ToolDefinition WeakKeyAttributeTool = new(Default, "ErdChen.WeakKeyAttribute", ToolType.Box,
        x => new ErdChenAttributeTool(x, WeakKeyAttributeTool, new ErdChenAttributeToolParameters(ErdChenAttributeType.WeakKey)),
        typeof(ConcreteErdChenAttribute), x => x.ModelElement is ErdChenAttribute { AttributeType: ErdChenAttributeType.WeakKey }, 860);

    public static readonly ToolDefinition DerivedAttributeTool = new(Default, "ErdChen.DerivedAttribute", ToolType.Box,
        x => new ErdChenAttributeTool(x, DerivedAttributeTool, new ErdChenAttributeToolParameters(ErdChenAttributeType.Derived)),
        typeof(ConcreteErdChenAttribute), x => x.ModelElement is ErdChenAttribute { AttributeType: ErdChenAttributeType.Derived }, 840);

    public static readonly ToolDefinition MultiValueAttributeTool = new(Default, "ErdChen.MultiValueAttribute", ToolType.Box,
        x => new ErdChenAttributeTool(x, MultiValueAttributeTool, new ErdChenAttributeToolParameters(ErdChenAttributeType.MultiValue)),
        typeof(ConcreteErdChenAttribute), x => x.ModelElement is ErdChenAttribute { AttributeType: ErdChenAttributeType.MultiValue }, 820);

    /// <summary>
    /// Unlike every other definition, this one passes no model element predicate and uses plain
    /// ToolParameters, since the connector has no kinds to separate.
    /// </summary>
    public static readonly ToolDefinition AttributeConnectorTool = new(Default, "ErdChen.AttributeConnector", ToolType.Relationship,
        x => new ErdChenAttributeConnectorTool(x, AttributeConnectorTool, new ToolParameters()),
        typeof(ConcreteErdChenAttributeConnector), 800);

    /// <summary>
    /// The key says Standard while the parameter and predicate use the Mandatory participation
    /// kind; elements are matched by Mandatory.
    /// </summary>
    public static readonly ToolDefinition StandardParticipationTool = new(Default, "ErdChen.StandardParticipation", ToolType.Relationship,
        x => new ErdChenParticipationTool(x, StandardParticipationTool, new ErdChenParticipationToolParameters(ErdChenParticipationType.Mandatory)),
        typeof(ConcreteErdChenParticipation), x => x.ModelElement is ErdChenParticipation { ParticipationType: ErdChenParticipationType.Mandatory }, 780);

    /// <summary>
    /// Matches only participations whose kind is Optional, so it never claims an element created by
    /// the Mandatory or Total tools.
    /// </summary>
    public static readonly ToolDefinition OptionalParticipationTool = new(Default, "ErdChen.OptionalParticipation", ToolType.Relationship,
        x => new ErdChenParticipationTool(x, OptionalParticipationTool, new ErdChenParticipationToolParameters(ErdChenParticipationType.Optional)),
        typeof(ConcreteErdChenParticipation), x => x.ModelElement is ErdChenParticipation { ParticipationType: ErdChenParticipationType.Optional }, 760);

    /// <summary>
    /// Last of the three participation definitions sharing ConcreteErdChenParticipation, matching
    /// only the Total kind.
    /// </summary>
    public static readonly ToolDefinition TotalParticipationTool = new(Default, "ErdChen.TotalParticipation", ToolType.Relationship,
        x => new ErdChenParticipationTool(x, TotalParticipationTool, new ErdChenParticipationToolParameters(ErdChenParticipationType.Total)),
        typeof(ConcreteErdChenParticipation), x => x.ModelElement is ErdChenParticipation { ParticipationType: ErdChenParticipationType.Total }, 740);
}
