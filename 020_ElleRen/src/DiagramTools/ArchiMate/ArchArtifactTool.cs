/*
 * Creates an artifact entity: an ArchArtifact named by the project's default naming for its type,
 * converted to a concrete element with empty bounds, given its default size and wrapped in a
 * CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchArtifactTool : EntityTool<ConcreteArchArtifact>
    {
        public ArchArtifactTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }
                
        public override CreationResult<ConcreteArchArtifact> CreateNewEntity()
        {
            ConcreteArchArtifact element = new ArchArtifact(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchArtifact))).CreateTypedDiagramElement(RectangleF.Empty);
            // The element is created with empty bounds, so this call is what gives it a usable
            // size.
            element.SetDefaultSize();
            return new CreationResult<ConcreteArchArtifact>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchArtifact);
        }

        public override Type GetElementType()
        {
            return typeof(ArchArtifact);
        }
    }
}
