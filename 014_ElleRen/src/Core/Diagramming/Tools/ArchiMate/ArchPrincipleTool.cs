/*
 * Canvas tool that creates principle elements. When no stereotype name is supplied it defaults to
 * "motivation", matching the meaning tool. CreateNewEntity builds a default-named model element,
 * converts it to a ConcreteArchPrinciple, sizes it, applies the stereotypes, and wraps the result
 * in a CreationResult. The two type methods expose the concrete and model types.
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
    public class ArchPrincipleTool : EntityTool<ConcreteArchPrinciple>
    {
        public ArchPrincipleTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : 
            base(canvas, definition, parameters)
        {
            // The fallback applies when Stereotype is null or its Name is null or empty.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                Stereotypes.Add("motivation");
            }
        }

        public override CreationResult<ConcreteArchPrinciple> CreateNewEntity()
        {
            // The name is requested with the model type. The cast throws InvalidCastException if a
            // different diagram element comes back.
            var concrete = (ConcreteArchPrinciple)new ArchPrinciple(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ArchPrinciple))).CreateTypedDiagramElement();
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchPrinciple>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchPrinciple);
        }

        /// <summary>
        /// The model type returned here is the same type passed to GetDefaultName in
        /// CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(ArchPrinciple);
        }
    }
}
