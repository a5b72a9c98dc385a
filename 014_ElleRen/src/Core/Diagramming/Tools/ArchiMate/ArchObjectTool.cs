/*
 * Canvas tool that creates object elements. It falls back to a "business" stereotype when the
 * parameters give no stereotype name. CreateNewEntity creates the model element under the
 * project's default name, converts it to a ConcreteArchObject, sizes it and applies stereotypes.
 * The type methods report which concrete and model types this tool stands for.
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
    public class ArchObjectTool : EntityTool<ConcreteArchObject>
    {
        public ArchObjectTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : 
            base(canvas, definition, parameters)
        {
            // Any stereotype whose Name is null or empty is treated like a missing one, so
            // "business" is added.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                Stereotypes.Add("business");
            }
        }

        public override CreationResult<ConcreteArchObject> CreateNewEntity()
        {
            // A new model element is created on each call. The cast throws InvalidCastException on
            // a mismatched diagram element type.
            var concrete = (ConcreteArchObject)new ArchObject(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ArchObject))).CreateTypedDiagramElement();
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchObject>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchObject);
        }

        /// <summary>
        /// This matches the type passed to GetDefaultName above.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(ArchObject);
        }
    }
}
