/*
 * Declares twenty-five static ToolDefinition fields keyed "UmlOpenApi.", each pairing a ToolType
 * with a factory lambda and a concrete type. Two are Relationship entries that build a
 * ModelRelationTool over UmlAssociation; the other twenty-three are Box entries built by
 * ModelEntityTool. Every lambda passes on x, its own field's definition, a ToolParameters with one
 * stereotype, and a (p, n) creator of a UmlComponent, UmlActivity, UmlActivityParameterNode,
 * UmlPort, UmlClass or UmlAssociation. Because each lambda reads its own field, it must run only
 * after static initialization has assigned it. Several stereotype strings repeat across fields, so
 * only the key and element type together tell those tools apart.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the OpenAPI diagram, with keys prefixed "UmlOpenApi.": UML classes, activities, parameters, ports, components and associations that carry the OpenAPI stereotype of what they stand for.
/// </summary>
public class UmlOpenApiToolCatalog : ToolCatalog
{
    /// <summary>
    /// Component boxes build a UmlComponent through ModelEntityTool with ConcreteUmlComponent as
    /// concrete type, differing only in key, stereotype and last argument. This one carries
    /// "callback" and the highest last argument, 1000; later fields each drop by 10 in ordinal
    /// order of their field names.
    /// </summary>
    public static readonly ToolDefinition CallbackComponentTool = new(Default, "UmlOpenApi.CallbackComponent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent, global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent>(x, CallbackComponentTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"callback" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent), 1000);

    /// <summary>
    /// All eight method tools (delete, get, head, options, patch, post, put, trace) build a
    /// UmlActivity with ConcreteUmlActivity as concrete type, and differ only in key, stereotype
    /// and last argument. PathTool shares the same element type.
    /// </summary>
    public static readonly ToolDefinition DeleteOperationTool = new(Default, "UmlOpenApi.DeleteOperation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity, global::ElleRen.Core.DiagramItems.Uml.UmlActivity>(x, DeleteOperationTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"delete" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlActivity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity), 990);

    /// <summary>
    /// Component box stereotyped "example", last argument 980.
    /// </summary>
    public static readonly ToolDefinition ExampleComponentTool = new(Default, "UmlOpenApi.ExampleComponent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent, global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent>(x, ExampleComponentTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"example" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent), 980);

    /// <summary>
    /// Activity box stereotyped "get", last argument 970.
    /// </summary>
    public static readonly ToolDefinition GetOperationTool = new(Default, "UmlOpenApi.GetOperation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity, global::ElleRen.Core.DiagramItems.Uml.UmlActivity>(x, GetOperationTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"get" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlActivity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity), 970);

    /// <summary>
    /// Sits before HeaderComponentTool because ordinal comparison puts 'O' (79) before 'e' (101) at
    /// the fifth character. Its 960 keeps the falling sequence in that position.
    /// </summary>
    public static readonly ToolDefinition HeadOperationTool = new(Default, "UmlOpenApi.HeadOperation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity, global::ElleRen.Core.DiagramItems.Uml.UmlActivity>(x, HeadOperationTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"head" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlActivity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity), 960);

    /// <summary>
    /// Component box stereotyped "header", last argument 950.
    /// </summary>
    public static readonly ToolDefinition HeaderComponentTool = new(Default, "UmlOpenApi.HeaderComponent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent, global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent>(x, HeaderComponentTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"header" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent), 950);

    /// <summary>
    /// Component box stereotyped "link", last argument 940.
    /// </summary>
    public static readonly ToolDefinition LinkComponentTool = new(Default, "UmlOpenApi.LinkComponent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent, global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent>(x, LinkComponentTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"link" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent), 940);

    /// <summary>
    /// Activity box stereotyped "options", last argument 930.
    /// </summary>
    public static readonly ToolDefinition OptionsOperationTool = new(Default, "UmlOpenApi.OptionsOperation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity, global::ElleRen.Core.DiagramItems.Uml.UmlActivity>(x, OptionsOperationTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"options" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlActivity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity), 930);

    /// <summary>
    /// Shares the stereotype "parameter" with ParameterTool but builds a UmlComponent, so the
    /// stereotype alone does not identify which tool made an element. It comes first because field
    /// names compare 'C' before 'T'.
    /// </summary>
    public static readonly ToolDefinition ParameterComponentTool = new(Default, "UmlOpenApi.ParameterComponent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent, global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent>(x, ParameterComponentTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"parameter" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent), 920);

    /// <summary>
    /// Builds a UmlActivityParameterNode, with ConcreteUmlActivityParameterNode as concrete type,
    /// under the same "parameter" stereotype as ParameterComponentTool. It is the only field in
    /// these catalogs with this element type.
    /// </summary>
    public static readonly ToolDefinition ParameterTool = new(Default, "UmlOpenApi.Parameter", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlActivityParameterNode, global::ElleRen.Core.DiagramItems.UmlObjects.UmlActivityParameterNode>(x, ParameterTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"parameter" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlActivityParameterNode(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlActivityParameterNode), 910);

    /// <summary>
    /// Activity box stereotyped "patch", last argument 900.
    /// </summary>
    public static readonly ToolDefinition PatchOperationTool = new(Default, "UmlOpenApi.PatchOperation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity, global::ElleRen.Core.DiagramItems.Uml.UmlActivity>(x, PatchOperationTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"patch" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlActivity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity), 900);

    /// <summary>
    /// Uses the same UmlActivity element and ConcreteUmlActivity type as the method tools, but with
    /// stereotype "path". The element type alone does not separate a path from an operation.
    /// </summary>
    public static readonly ToolDefinition PathTool = new(Default, "UmlOpenApi.Path", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity, global::ElleRen.Core.DiagramItems.Uml.UmlActivity>(x, PathTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"path" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlActivity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity), 890);

    /// <summary>
    /// Activity box stereotyped "post", last argument 880.
    /// </summary>
    public static readonly ToolDefinition PostOperationTool = new(Default, "UmlOpenApi.PostOperation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity, global::ElleRen.Core.DiagramItems.Uml.UmlActivity>(x, PostOperationTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"post" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlActivity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity), 880);

    /// <summary>
    /// Activity box stereotyped "put", last argument 870.
    /// </summary>
    public static readonly ToolDefinition PutOperationTool = new(Default, "UmlOpenApi.PutOperation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity, global::ElleRen.Core.DiagramItems.Uml.UmlActivity>(x, PutOperationTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"put" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlActivity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity), 870);

    /// <summary>
    /// Component box stereotyped "requestBody", the same string that RequestBodyTool puts on an
    /// association.
    /// </summary>
    public static readonly ToolDefinition RequestBodyComponentTool = new(Default, "UmlOpenApi.RequestBodyComponent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent, global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent>(x, RequestBodyComponentTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"requestBody" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent), 860);

    /// <summary>
    /// One of the two Relationship entries here. Its creator builds a plain UmlAssociation without
    /// setting RelationType, unlike ContainsTool and ItemsTool in the JSON Schema catalog.
    /// </summary>
    public static readonly ToolDefinition RequestBodyTool = new(Default, "UmlOpenApi.RequestBody", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, RequestBodyTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"requestBody" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 850);

    /// <summary>
    /// The concrete type ConcreteUmlPort comes from the Uml namespace while the created UmlPort
    /// comes from UmlObjects. The typeof argument must repeat the Uml one so that it matches the
    /// first type argument.
    /// </summary>
    public static readonly ToolDefinition RequestPortTool = new(Default, "UmlOpenApi.RequestPort", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlPort, global::ElleRen.Core.DiagramItems.UmlObjects.UmlPort>(x, RequestPortTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"request" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlPort(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlPort), 840);

    /// <summary>
    /// One of three fields stereotyped "response", here on a UmlComponent. ResponsePortTool and
    /// ResponseTool use the same string on a port and an association.
    /// </summary>
    public static readonly ToolDefinition ResponseComponentTool = new(Default, "UmlOpenApi.ResponseComponent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent, global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent>(x, ResponseComponentTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"response" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent), 830);

    /// <summary>
    /// Port box with the same type pairing as RequestPortTool, stereotyped "response", last
    /// argument 820.
    /// </summary>
    public static readonly ToolDefinition ResponsePortTool = new(Default, "UmlOpenApi.ResponsePort", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlPort, global::ElleRen.Core.DiagramItems.UmlObjects.UmlPort>(x, ResponsePortTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"response" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlPort(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlPort), 820);

    /// <summary>
    /// The second Relationship entry: a plain UmlAssociation stereotyped "response", last argument
    /// 810.
    /// </summary>
    public static readonly ToolDefinition ResponseTool = new(Default, "UmlOpenApi.Response", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, ResponseTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"response" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 810);

    /// <summary>
    /// Shares "schema" with SchemaTool but builds a UmlComponent instead of a UmlClass.
    /// </summary>
    public static readonly ToolDefinition SchemaComponentTool = new(Default, "UmlOpenApi.SchemaComponent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent, global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent>(x, SchemaComponentTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"schema" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent), 800);

    /// <summary>
    /// Class box stereotyped "schema". It is one of two fields here, with ServerTool, that create a
    /// UmlClass.
    /// </summary>
    public static readonly ToolDefinition SchemaTool = new(Default, "UmlOpenApi.Schema", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, SchemaTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"schema" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 790);

    /// <summary>
    /// The stereotype string is "securitySchema" exactly as written; the key ends with the same
    /// word.
    /// </summary>
    public static readonly ToolDefinition SecuritySchemaComponentTool = new(Default, "UmlOpenApi.SecuritySchemaComponent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent, global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent>(x, SecuritySchemaComponentTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"securitySchema" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlComponent(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlComponent), 780);

    /// <summary>
    /// Class box stereotyped "server", last argument 770.
    /// </summary>
    public static readonly ToolDefinition ServerTool = new(Default, "UmlOpenApi.Server", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, ServerTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"server" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 770);

    /// <summary>
    /// Last field in ordinal order, with the lowest last argument, 760. It follows the same
    /// UmlActivity shape as the other method tools.
    /// </summary>
    public static readonly ToolDefinition TraceOperationTool = new(Default, "UmlOpenApi.TraceOperation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity, global::ElleRen.Core.DiagramItems.Uml.UmlActivity>(x, TraceOperationTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"trace" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlActivity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity), 760);
}
