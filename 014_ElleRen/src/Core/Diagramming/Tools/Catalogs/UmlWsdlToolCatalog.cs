/*
 * Registers three box tools in the shared Default catalog that all place the same UmlClass model
 * and ConcreteUmlClass view. Each tool tags its class with one stereotype passed through
 * ToolParameters, so the WSDL parts differ only by key, stereotype and the trailing ordering
 * value. Each factory builds a ModelEntityTool that creates the UmlClass from the project and name
 * it is given.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the WSDL diagram, with keys prefixed "UmlWsdl.": UML classes with the stereotype of the WSDL part they stand for.
/// </summary>
public class UmlWsdlToolCatalog : ToolCatalog
{
    /// <summary>
    /// The factory lambda reads ElementTool only when it is invoked, which is after the field has
    /// been assigned, so the tool receives its own definition; invoking it during static
    /// initialization would pass null instead. The string is turned into a Stereotype by an
    /// explicit cast.
    /// </summary>
    public static readonly ToolDefinition ElementTool = new(Default, "UmlWsdl.Element", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, ElementTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"element" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 1000);

    /// <summary>
    /// Same construction as ElementTool, with the stereotype "message" and a last argument ten
    /// lower.
    /// </summary>
    public static readonly ToolDefinition MessageTool = new(Default, "UmlWsdl.Message", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, MessageTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"message" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 990);

    /// <summary>
    /// Same again with "portType", ending the descending sequence 1000, 990, 980.
    /// </summary>
    public static readonly ToolDefinition PortTypeTool = new(Default, "UmlWsdl.PortType", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, PortTypeTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"portType" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 980);
}
