/*
 * Declares the C4 diagram tools as static ToolDefinition fields on a ToolCatalog subclass. Each
 * definition pairs a string key and a ToolType with a factory lambda that builds the matching
 * tool. It also names the concrete C4 item type that the tool corresponds to. Only the
 * relationship definition uses ToolType.Relationship; the other five are boxes.
 */
#region "Imports"

using ElleRen.Core.DiagramItems.C4;
using ElleRen.Core.Diagramming.Tools.C4;

#endregion

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

public class C4ToolCatalog : ToolCatalog
{
    #region Constructors

    /// <summary>
    /// Does nothing; every definition lives in a static field, so none depends on an instance.
    /// </summary>
    public C4ToolCatalog() { }

    #endregion

    #region Static Members

    #region Fields

    /// <summary>
    /// The factory refers to ComponentTool inside its own initializer. The lambda reads the static
    /// field only when it runs, so by then the field already holds this definition. Each call also
    /// gets a fresh ToolParameters.
    /// </summary>
    public static readonly ToolDefinition ComponentTool =
        new(Default, "C4.Component", ToolType.Box, x => new ComponentTool(x, ComponentTool, new ToolParameters()),
            typeof(ConcreteC4Component), null, 900);

    public static readonly ToolDefinition RelationshipTool = new(Default, "C4.Relationship", ToolType.Relationship,
        x => new RelationshipTool(x, RelationshipTool, new ToolParameters()), typeof(ConcreteC4Relationship), null,
        1000);

    public static readonly ToolDefinition PersonTool =
        new(Default, "C4.Person", ToolType.Box, x => new PersonTool(x, PersonTool, new ToolParameters()),
            typeof(ConcreteC4Person), null, 850);

    public static readonly ToolDefinition SoftwareSystemTool = new(Default, "C4.SoftwareSystem", ToolType.Box,
        x => new SoftwareSystemTool(x, SoftwareSystemTool, new ToolParameters()), typeof(ConcreteC4SoftwareSystem),
        null, 950);

    public static readonly ToolDefinition ContainerTool =
        new(Default, "C4.Container", ToolType.Box, x => new ContainerTool(x, ContainerTool, new ToolParameters()),
            typeof(ConcreteC4Container), null, 920);

    public static readonly ToolDefinition DeploymentNodeTool = new(Default, "C4.DeploymentNode", ToolType.Box,
        x => new DeploymentNodeTool(x, DeploymentNodeTool, new ToolParameters()), typeof(ConcreteC4DeploymentNode),
        null, 700);

    #endregion

    #endregion
}
