/*
 * Canvas tool that creates product elements. Like the interface, object and process tools, it
 * falls back to a "business" stereotype when none is named. CreateNewEntity names a new model
 * element by the project's default for its type, converts it to a ConcreteArchProduct, sizes it
 * and applies stereotypes.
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
    public class ArchProductTool : EntityTool<ConcreteArchProduct>
    {
        public ArchProductTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : 
            base(canvas, definition, parameters)
        {
            // Stereotype being null, or its Name being null or empty, triggers the fallback.
            // parameters must not be null.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                Stereotypes.Add("business");
            }
        }

        public override CreationResult<ConcreteArchProduct> CreateNewEntity()
        {
            // The default name comes from the model type. The cast throws InvalidCastException on
            // any other diagram element type.
            var concrete = (ConcreteArchProduct)new ArchProduct(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ArchProduct))).CreateTypedDiagramElement();
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchProduct>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchProduct);
        }

        /// <summary>
        /// This is the same model type used for the default name above.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(ArchProduct);
        }
    }
}
