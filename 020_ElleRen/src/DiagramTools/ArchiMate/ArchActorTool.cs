using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
    /// <summary>
    /// Places an actor element at its default size.
    /// </summary>
    public class ArchActorTool : EntityTool<ConcreteArchActor>
    {
        public ArchActorTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }
                
        public override ConcreteArchActor CreateNewEntity()
        {
            // The new actor takes the project's default name for its type, so repeated placements
            // are named by the project.
            ConcreteArchActor element = new ArchActor(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchActor))).CreateTypedDiagramElement();
            element.SetDefaultSize();
            return element;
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
