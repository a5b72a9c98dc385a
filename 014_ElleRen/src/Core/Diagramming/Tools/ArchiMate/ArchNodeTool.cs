/*
 * Canvas tool that creates node elements. The default stereotype is "technology", the same one the
 * network tool uses, and it applies when no stereotype name is given. CreateNewEntity names a new
 * model element, converts it to its typed diagram element, sizes it, and applies stereotypes
 * before returning it in a CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Physical.Ecosystem;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchNodeTool : EntityTool<ConcreteArchNode>
    {
        public ArchNodeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : 
            base(canvas, definition, parameters)
        {
            // The fallback is used when Stereotype is null or its Name is null or empty.
            // parameters must itself be non-null.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                Stereotypes.Add("technology");
            }
        }

        public override CreationResult<ConcreteArchNode> CreateNewEntity()
        {
            // The project default name is requested for ArchNode. The cast throws if the diagram
            // element has another type.
            var concrete = (ConcreteArchNode)new ArchNode(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ArchNode))).CreateTypedDiagramElement();
            concrete.SetDefaultSize();
            // Stereotypes are applied to the already sized concrete node.
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchNode>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchNode);
        }

        public override Type GetElementType()
        {
            return typeof(ArchNode);
        }
    }
}
