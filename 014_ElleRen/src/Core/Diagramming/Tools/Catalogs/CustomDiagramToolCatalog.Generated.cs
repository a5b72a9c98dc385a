/*
 * Declares six tool definitions for custom diagrams as static read-only fields. Each pairs a
 * "Custom." identifier and a ToolType with a factory lambda that builds the matching CustomDiagram
 * tool from its argument x. The factory hands the tool the very definition that created it, and
 * every tool here gets null where the other catalogs pass ToolParameters.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Catalogs
{
    public class CustomDiagramToolCatalog : ToolCatalog
    {

        /// <summary>
        /// The lambda reads BorderBoxTool when it is invoked, not when it is created, so the tool
        /// receives this definition once the static field has been assigned.
        /// </summary>
        public static readonly ToolDefinition BorderBoxTool = new ToolDefinition(Default,
                    "Custom.BorderBox",
                    ToolType.Box,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.CustomDiagram.BorderBoxTool(x, BorderBoxTool, null); },
                    null,
                    null, 860);

        public static readonly ToolDefinition BoxTool = new ToolDefinition(Default,
                    "Custom.Box",
                    ToolType.Box,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.CustomDiagram.BoxTool(x, BoxTool, null); },
                    null,
                    null, 1000);

        public static readonly ToolDefinition DerivedEntityTool = new ToolDefinition(Default,
                    "Custom.DerivedEntity",
                    ToolType.Box,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.CustomDiagram.DerivedEntityTool(x, DerivedEntityTool, null); },
                    null,
                    null, 760);

        /// <summary>
        /// DerivedRelationshipTool and RelationshipTool are the only Relationship-type entries in
        /// this class; the other four are Box.
        /// </summary>
        public static readonly ToolDefinition DerivedRelationshipTool = new ToolDefinition(Default,
                    "Custom.DerivedRelationship",
                    ToolType.Relationship,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.CustomDiagram.DerivedRelationshipTool(x, DerivedRelationshipTool, null); },
                    null,
                    null, 740);

        public static readonly ToolDefinition LabeledBoxTool = new ToolDefinition(Default,
                    "Custom.LabeledBox",
                    ToolType.Box,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.CustomDiagram.LabeledBoxTool(x, LabeledBoxTool, null); },
                    null,
                    null, 920);

        /// <summary>
        /// As in every entry, the third tool argument is null rather than a ToolParameters object.
        /// </summary>
        public static readonly ToolDefinition RelationshipTool = new ToolDefinition(Default,
                    "Custom.Relationship",
                    ToolType.Relationship,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.CustomDiagram.RelationshipTool(x, RelationshipTool, null); },
                    null,
                    null, 980);

    }
}
