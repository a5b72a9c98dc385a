/*
 * Declares the tools that create IDEF1X diagram elements, one static ToolDefinition per tool, all
 * built the same way. Each definition gets Default, its string key, a ToolType for box or
 * relationship, a factory lambda, the concrete item type and an integer. The integers drop by 10
 * from 1000 in declaration order. The lambda takes x and wraps it in a ModelEntityTool or
 * ModelRelationTool, together with the definition itself and a second lambda that builds the model
 * object from p and n.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the IDEF1X entity relationship diagram, with keys prefixed "ErdIdef1x.".
/// </summary>
public class ErdIdef1xToolCatalog : ToolCatalog
{
    /// <summary>
    /// The factory refers back to CategoryDiscriminatorTool while that field is being initialized.
    /// This works because a lambda reads a static field when it is invoked, not when it is created,
    /// so the factory must only run after the class's static fields are set; before that it would
    /// pass null. Box tools use ModelEntityTool with the concrete type first and the model type
    /// second, and typeof names that same concrete type.
    /// </summary>
    public static readonly ToolDefinition CategoryDiscriminatorTool = new(Default, "ErdIdef1x.CategoryDiscriminator", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xCategoryDiscriminator, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xCategoryDiscriminator>(x, CategoryDiscriminatorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xCategoryDiscriminator(p, n)), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xCategoryDiscriminator), 1000);

    /// <summary>
    /// The inner (p, n) lambda passes both values unchanged to the Idef1xEntity constructor and
    /// presets nothing.
    /// </summary>
    public static readonly ToolDefinition EntityTool = new(Default, "ErdIdef1x.Entity", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xEntity, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xEntity>(x, EntityTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xEntity(p, n)), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xEntity), 990);

    /// <summary>
    /// Unlike its neighbours, this field name has no Tool suffix. Relationship tools use
    /// ModelRelationTool, and this one produces an Idef1xConnector rather than an
    /// Idef1xRelationship.
    /// </summary>
    public static readonly ToolDefinition CategoryConnector = new(Default, "ErdIdef1x.CategoryConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xConnector, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xConnector>(x, CategoryConnector, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xConnector(p, n)), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xConnector), 980);

    /// <summary>
    /// Identifying tools set IsIdentifying = true in an object initializer, which runs after the
    /// Idef1xRelationship constructor and so replaces whatever value the constructor left. No
    /// cardinality property is set, so "ManyToMany" in the key is not reflected in the created
    /// object.
    /// </summary>
    public static readonly ToolDefinition IdentifyingManyToManyRelationshipTool = new(Default, "ErdIdef1x.IdentifyingManyToManyRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(x, IdentifyingManyToManyRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship(p, n) { IsIdentifying = true }), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship), 970);

    /// <summary>
    /// Builds exactly the same object as IdentifyingManyToManyRelationshipTool; only the key, the
    /// field passed to the tool and the integer 960 differ.
    /// </summary>
    public static readonly ToolDefinition IdentifyingOneToManyRelationshipTool = new(Default, "ErdIdef1x.IdentifyingOneToManyRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(x, IdentifyingOneToManyRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship(p, n) { IsIdentifying = true }), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship), 960);

    /// <summary>
    /// Same factory body as the other identifying tools; it differs only by key, field and the
    /// integer 950.
    /// </summary>
    public static readonly ToolDefinition IdentifyingOneToOneOrMoreRelationshipTool = new(Default, "ErdIdef1x.IdentifyingOneToOneOrMoreRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(x, IdentifyingOneToOneOrMoreRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship(p, n) { IsIdentifying = true }), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship), 950);

    public static readonly ToolDefinition IdentifyingOneToZeroOrOneRelationshipTool = new(Default, "ErdIdef1x.IdentifyingOneToZeroOrOneRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(x, IdentifyingOneToZeroOrOneRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship(p, n) { IsIdentifying = true }), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship), 940);

    /// <summary>
    /// The plain identifying tool also sets only IsIdentifying, so it creates the same object as
    /// the four cardinality-named identifying tools above.
    /// </summary>
    public static readonly ToolDefinition IdentifyingRelationshipTool = new(Default, "ErdIdef1x.IdentifyingRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(x, IdentifyingRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship(p, n) { IsIdentifying = true }), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship), 930);

    /// <summary>
    /// Non-identifying tools have no initializer, so IsIdentifying keeps the value the
    /// Idef1xRelationship constructor gives it.
    /// </summary>
    public static readonly ToolDefinition NonIdentifyingManyToManyRelationshipTool = new(Default, "ErdIdef1x.NonIdentifyingManyToManyRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(x, NonIdentifyingManyToManyRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship(p, n)), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship), 920);

    public static readonly ToolDefinition NonIdentifyingOneToManyRelationshipTool = new(Default, "ErdIdef1x.NonIdentifyingOneToManyRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(x, NonIdentifyingOneToManyRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship(p, n)), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship), 910);

    public static readonly ToolDefinition NonIdentifyingOneToOneOrMoreRelationshipTool = new(Default, "ErdIdef1x.NonIdentifyingOneToOneOrMoreRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(x, NonIdentifyingOneToOneOrMoreRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship(p, n)), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship), 900);

    /// <summary>
    /// Like the other non-identifying tools, this one builds an unmodified Idef1xRelationship; the
    /// cardinality appears only in its key and field name.
    /// </summary>
    public static readonly ToolDefinition NonIdentifyingOneToZeroOrOneRelationshipTool = new(Default, "ErdIdef1x.NonIdentifyingOneToZeroOrOneRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(x, NonIdentifyingOneToZeroOrOneRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship(p, n)), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship), 890);

    /// <summary>
    /// Builds the same object as the non-identifying tools. At 880 it takes the last value of the
    /// descending sequence.
    /// </summary>
    public static readonly ToolDefinition OptionalRelationshipTool = new(Default, "ErdIdef1x.OptionalRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship, global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(x, OptionalRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ErdIDEF1X.Idef1xRelationship(p, n)), typeof(global::ElleRen.Core.DiagramItems.ErdIDEF1X.ConcreteIdef1xRelationship), 880);
}
