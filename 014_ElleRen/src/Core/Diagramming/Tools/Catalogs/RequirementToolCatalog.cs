using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Requirements;
using ElleRen.Core.Diagramming.Tools.Uml;
using ElleRen.Core.DiagramItems.Requirements;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
///     Contains a predefined set of tools for Requirement Analysis diagrams.
/// </summary>
public class RequirementToolCatalog : ToolCatalog
{
    /// <summary>
    ///     Identifies the requirement tool.
    /// </summary>
    public static readonly ToolDefinition RequirementTool = new(
        Default,
        "Requirement.Requirement",
        ToolType.Box,
        x => new RequirementTool(x, RequirementTool, new()),
        typeof(ConcreteRequirementElement),
        1000
    );

    /// <summary>
    ///     Identifies the model tool.
    /// </summary>
    public static readonly ToolDefinition ModelTool = new(
        Default,
        "Requirement.Model",
        ToolType.Box,
        x => new ClassTool(x, ModelTool,
            new() { Stereotype = (Stereotype)"model" }),
        typeof(ConcreteUmlClass),
        x => ((IStereotypable)x).ContainsStereotypeWithName("model"),
        800
    );

    /// <summary>
    ///     Identifies the test case tool.
    /// </summary>
    public static readonly ToolDefinition TestCaseTool = new(
        Default,
        "Requirement.TestCase",
        ToolType.Box,
        x => new ClassTool(x, TestCaseTool,
            new() { Stereotype = (Stereotype)"testCase" }),
        typeof(ConcreteUmlClass),
        x => ((IStereotypable)x).ContainsStereotypeWithName("testCase"),
        900
    );
}
