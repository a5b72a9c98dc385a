using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
    /// <summary>
    /// Places an artifact element at its default size.
    /// </summary>
    public class ArchArtifactTool : EntityTool<ConcreteArchArtifact>
    {
        public ArchArtifactTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }
                
        public override ConcreteArchArtifact CreateNewEntity()
        {
            // The new artifact takes the project's default name for its type, so repeated
            // placements are named by the project.
            ConcreteArchArtifact element = new ArchArtifact(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchArtifact))).CreateTypedDiagramElement();
            element.SetDefaultSize();
            return element;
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
