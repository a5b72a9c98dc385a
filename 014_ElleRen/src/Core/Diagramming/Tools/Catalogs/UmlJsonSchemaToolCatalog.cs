/*
 * Declares seventeen static ToolDefinition fields, each pairing a "UmlJsonSchema." key and a
 * ToolType with a factory lambda and a concrete type. Nine are Relationship entries whose lambda
 * builds a ModelRelationTool over UmlAssociation, and eight are Box entries whose lambda builds a
 * ModelEntityTool. When a lambda is called with x, it passes on x, its own field's definition, a
 * ToolParameters holding at most one stereotype, and a (p, n) creator of the model element. Each
 * lambda reads its own field, so it must run only after static initialization has assigned that
 * field. Fields appear in ordinal order of their names, and the last argument falls by 10 per
 * field, from 1000 to 840.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the JSON Schema diagram, with keys prefixed "UmlJsonSchema.": UML classes for the schemas and associations for the keywords that join them, each with the stereotype of its JSON Schema kind or keyword.
/// </summary>
public class UmlJsonSchemaToolCatalog : ToolCatalog
{
    /// <summary>
    /// Calling this lambda with some x yields a ModelRelationTool whose definition is AllOfTool and
    /// whose parameters hold one stereotype, made by Stereotype's explicit conversion from the
    /// string "allOf". The (p, n) creator builds a plain UmlAssociation whose RelationType is left
    /// at its default. The typeof argument repeats the first type argument, as it does in every
    /// field here; 1000 is the highest last argument in this catalog.
    /// </summary>
    public static readonly ToolDefinition AllOfTool = new(Default, "UmlJsonSchema.AllOf", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, AllOfTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"allOf" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 1000);

    /// <summary>
    /// Differs from AllOfTool only in key, the stereotype string "anyOf" and the last argument 990.
    /// </summary>
    public static readonly ToolDefinition AnyOfTool = new(Default, "UmlJsonSchema.AnyOf", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, AnyOfTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"anyOf" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 990);

    /// <summary>
    /// Seven box fields (array, boolean, null, number, object, root, string) share this shape: a
    /// ModelEntityTool with ConcreteUmlClass as concrete type and a creator of UmlClass. Only the
    /// key, the stereotype and the last argument tell them apart.
    /// </summary>
    public static readonly ToolDefinition ArraySchemaTool = new(Default, "UmlJsonSchema.ArraySchema", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, ArraySchemaTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"array" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 980);

    /// <summary>
    /// Same class-box shape as ArraySchemaTool, with stereotype "boolean" and last argument 970.
    /// </summary>
    public static readonly ToolDefinition BooleanSchemaTool = new(Default, "UmlJsonSchema.BooleanSchema", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, BooleanSchemaTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"boolean" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 970);

    /// <summary>
    /// The object initializer sets RelationType to Aggregation after UmlAssociation's constructor
    /// runs, so this association differs from the plain ones. Only ContainsTool and ItemsTool set
    /// it in this catalog.
    /// </summary>
    public static readonly ToolDefinition ContainsTool = new(Default, "UmlJsonSchema.Contains", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, ContainsTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"contains" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n) { RelationType = global::ElleRen.Core.DiagramItems.Uml.UmlRelationType.Aggregation }), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 960);

    /// <summary>
    /// A plain association stereotyped "else". The if, then and else tools are three independent
    /// definitions, and nothing in this catalog links them to one another.
    /// </summary>
    public static readonly ToolDefinition ElseTool = new(Default, "UmlJsonSchema.Else", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, ElseTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"else" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 950);

    /// <summary>
    /// A plain association stereotyped "if", at 940 in the falling sequence.
    /// </summary>
    public static readonly ToolDefinition IfTool = new(Default, "UmlJsonSchema.If", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, IfTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"if" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 940);

    /// <summary>
    /// Like ContainsTool, this sets RelationType to Aggregation in the creator, here with
    /// stereotype "items" and last argument 930.
    /// </summary>
    public static readonly ToolDefinition ItemsTool = new(Default, "UmlJsonSchema.Items", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, ItemsTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"items" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n) { RelationType = global::ElleRen.Core.DiagramItems.Uml.UmlRelationType.Aggregation }), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 930);

    /// <summary>
    /// The only field here with an empty ToolParameters, so its element gets no stereotype. It is a
    /// Box, yet its creator builds a UmlNaryAssociation with ConcreteUmlNaryAssociation as concrete
    /// type, rather than a UmlClass or UmlAssociation.
    /// </summary>
    public static readonly ToolDefinition NaryTool = new(Default, "UmlJsonSchema.Nary", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlNaryAssociation, global::ElleRen.Core.DiagramItems.Uml.UmlNaryAssociation>(x, NaryTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlNaryAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlNaryAssociation), 920);

    /// <summary>
    /// A plain association stereotyped "not", last argument 910.
    /// </summary>
    public static readonly ToolDefinition NotTool = new(Default, "UmlJsonSchema.Not", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, NotTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"not" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 910);

    /// <summary>
    /// The stereotype is the four-letter string "null" cast to Stereotype, not a null reference.
    /// The box is a UmlClass like the other schema boxes.
    /// </summary>
    public static readonly ToolDefinition NullSchemaTool = new(Default, "UmlJsonSchema.NullSchema", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, NullSchemaTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"null" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 900);

    /// <summary>
    /// Class box stereotyped "number", last argument 890.
    /// </summary>
    public static readonly ToolDefinition NumberSchemaTool = new(Default, "UmlJsonSchema.NumberSchema", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, NumberSchemaTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"number" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 890);

    /// <summary>
    /// Class box stereotyped "object", last argument 880.
    /// </summary>
    public static readonly ToolDefinition ObjectSchemaTool = new(Default, "UmlJsonSchema.ObjectSchema", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, ObjectSchemaTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"object" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 880);

    /// <summary>
    /// A plain association stereotyped "oneOf", last argument 870.
    /// </summary>
    public static readonly ToolDefinition OneOfTool = new(Default, "UmlJsonSchema.OneOf", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, OneOfTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"oneOf" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 870);

    /// <summary>
    /// Class box stereotyped "root". Nothing in this catalog stops more than one element from
    /// carrying it.
    /// </summary>
    public static readonly ToolDefinition RootSchemaTool = new(Default, "UmlJsonSchema.RootSchema", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, RootSchemaTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"root" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 860);

    /// <summary>
    /// Class box stereotyped "string", last argument 850.
    /// </summary>
    public static readonly ToolDefinition StringSchemaTool = new(Default, "UmlJsonSchema.StringSchema", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, StringSchemaTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"string" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 850);

    /// <summary>
    /// Last field in ordinal order, with the lowest last argument, 840. A new field keeps the
    /// pattern only if its name and value fit between its neighbours.
    /// </summary>
    public static readonly ToolDefinition ThenTool = new(Default, "UmlJsonSchema.Then", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, ThenTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"then" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 840);
}
