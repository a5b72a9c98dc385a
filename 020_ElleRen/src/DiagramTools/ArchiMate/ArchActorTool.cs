/*
 * Creates an actor entity for the canvas: an ArchActor named by the project's default naming for
 * that type, turned into its concrete element with empty bounds, sized to its default, given the
 * tool's stereotypes and wrapped in a CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchActorTool : EntityTool<ConcreteArchActor>
    {
        public ArchActorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }
                
        public override CreationResult<ConcreteArchActor> CreateNewEntity()
        {
            // Empty bounds are passed here, so the element's size comes only from SetDefaultSize
            // on the next line.
            ConcreteArchActor element = new ArchActor(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchActor))).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            // The tool's stereotypes (the business actor's, say) go onto the element.
            AddStereotypeTo(element);
            return new CreationResult<ConcreteArchActor>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchActor);
        }

        public override Type GetElementType()
        {
            return typeof(ArchActor);
        }
    }
}
