/*
 * Canvas tool that creates location elements. CreateNewEntity builds the model element with the
 * project's default name for its type, converts it to its typed diagram element, gives it a
 * default size and applies stereotypes. Unlike most sibling tools, the constructor adds no
 * fallback stereotype, so only what the base class takes from the parameters is applied.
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
    public class ArchLocationTool : EntityTool<ConcreteArchLocation>
    {
        public ArchLocationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : 
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteArchLocation> CreateNewEntity()
        {
            // Each call makes a fresh model element. The cast throws InvalidCastException if the
            // typed diagram element is not a ConcreteArchLocation.
            var concrete = (ConcreteArchLocation)new ArchLocation(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ArchLocation))).CreateTypedDiagramElement();
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchLocation>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchLocation);
        }

        public override Type GetElementType()
        {
            return typeof(ArchLocation);
        }
    }
}
