/*
 * Declares the tools that create entity relationship diagram elements: one ToolDefinition for
 * entity boxes and ten for relations. Each holds a key, a ToolType, a factory lambda, the concrete
 * item type and an integer that falls by 10 from 1000. Every relation factory builds a
 * ModelRelationTool around an ErdRelation. All of them except RelationTool preset
 * StartMultiplicity and EndMultiplicity through an object initializer, so the choice of tool sets
 * the multiplicities a new relation starts with. Each factory passes its own field to the tool and
 * reads that field only when the factory runs.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the entity relationship diagram, with keys prefixed "Erd.".
/// </summary>
public class ErdToolCatalog : ToolCatalog
{
    /// <summary>
    /// The entity factory hands p and n to the ErdEntity constructor unchanged. EntityTool refers
    /// to itself inside the lambda, which is valid because the field is read only when the lambda
    /// is invoked after static initialization.
    /// </summary>
    public static readonly ToolDefinition EntityTool = new(Default, "Erd.Entity", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Erd.ConcreteErdEntity, global::ElleRen.Core.DiagramItems.Erd.ErdEntity>(x, EntityTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Erd.ErdEntity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Erd.ConcreteErdEntity), 1000);

    /// <summary>
    /// Sets no multiplicity, so these relations keep whatever StartMultiplicity and EndMultiplicity
    /// the ErdRelation constructor gives them.
    /// </summary>
    public static readonly ToolDefinition RelationTool = new(Default, "Erd.Relation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation, global::ElleRen.Core.DiagramItems.Erd.ErdRelation>(x, RelationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Erd.ErdRelation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation), 990);

    /// <summary>
    /// The initializer runs after the constructor, so Many at both ends replaces the constructor's
    /// values. Start and End follow the word order of the key; for example, AutoOneToManyRelation
    /// below sets Start to One and End to Many.
    /// </summary>
    public static readonly ToolDefinition AutoManyToManyRelation = new(Default, "Erd.AutoManyToManyRelation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation, global::ElleRen.Core.DiagramItems.Erd.ErdRelation>(x, AutoManyToManyRelation, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Erd.ErdRelation(p, n) { StartMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.Many, EndMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.Many }), typeof(global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation), 980);

    public static readonly ToolDefinition AutoOneToManyRelation = new(Default, "Erd.AutoOneToManyRelation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation, global::ElleRen.Core.DiagramItems.Erd.ErdRelation>(x, AutoOneToManyRelation, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Erd.ErdRelation(p, n) { StartMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.One, EndMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.Many }), typeof(global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation), 970);

    /// <summary>
    /// AutoOneToOneRelation and OneToOneRelationTool set the same One/One pair, so their objects
    /// differ only in the definition and key passed with them.
    /// </summary>
    public static readonly ToolDefinition AutoOneToOneRelation = new(Default, "Erd.AutoOneToOneRelation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation, global::ElleRen.Core.DiagramItems.Erd.ErdRelation>(x, AutoOneToOneRelation, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Erd.ErdRelation(p, n) { StartMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.One, EndMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.One }), typeof(global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation), 960);

    /// <summary>
    /// OneOrMore at both ends. From this field on the names carry the Tool suffix, while the Auto
    /// fields above do not.
    /// </summary>
    public static readonly ToolDefinition OneOrMoreToOneOrMoreRelationTool = new(Default, "Erd.OneOrMoreToOneOrMoreRelation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation, global::ElleRen.Core.DiagramItems.Erd.ErdRelation>(x, OneOrMoreToOneOrMoreRelationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Erd.ErdRelation(p, n) { StartMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.OneOrMore, EndMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.OneOrMore }), typeof(global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation), 950);

    /// <summary>
    /// Differs from OneToZeroOrMoreRelationTool only in the end multiplicity: OneOrMore here,
    /// ZeroOrMore there.
    /// </summary>
    public static readonly ToolDefinition OneToOneOrMoreRelationTool = new(Default, "Erd.OneToOneOrMoreRelation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation, global::ElleRen.Core.DiagramItems.Erd.ErdRelation>(x, OneToOneOrMoreRelationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Erd.ErdRelation(p, n) { StartMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.One, EndMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.OneOrMore }), typeof(global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation), 940);

    public static readonly ToolDefinition OneToOneRelationTool = new(Default, "Erd.OneToOneRelation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation, global::ElleRen.Core.DiagramItems.Erd.ErdRelation>(x, OneToOneRelationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Erd.ErdRelation(p, n) { StartMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.One, EndMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.One }), typeof(global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation), 930);

    public static readonly ToolDefinition OneToZeroOrMoreRelationTool = new(Default, "Erd.OneToZeroOrMoreRelation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation, global::ElleRen.Core.DiagramItems.Erd.ErdRelation>(x, OneToZeroOrMoreRelationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Erd.ErdRelation(p, n) { StartMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.One, EndMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.ZeroOrMore }), typeof(global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation), 920);

    /// <summary>
    /// One at the start and ZeroOrOne at the end; this is the only tool here that uses ZeroOrOne.
    /// </summary>
    public static readonly ToolDefinition OneToZeroOrOneRelationTool = new(Default, "Erd.OneToZeroOrOneRelation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation, global::ElleRen.Core.DiagramItems.Erd.ErdRelation>(x, OneToZeroOrOneRelationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Erd.ErdRelation(p, n) { StartMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.One, EndMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.ZeroOrOne }), typeof(global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation), 910);

    /// <summary>
    /// ZeroOrMore at both ends. At 900 it holds the last value of the descending sequence.
    /// </summary>
    public static readonly ToolDefinition ZeroOrMoreToZeroOrMoreRelationTool = new(Default, "Erd.ZeroOrMoreToZeroOrMoreRelation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation, global::ElleRen.Core.DiagramItems.Erd.ErdRelation>(x, ZeroOrMoreToZeroOrMoreRelationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Erd.ErdRelation(p, n) { StartMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.ZeroOrMore, EndMultiplicity = global::ElleRen.Core.DiagramItems.Erd.ErdRelationMultiplicities.ZeroOrMore }), typeof(global::ElleRen.Core.DiagramItems.Erd.ConcreteErdRelation), 900);
}
