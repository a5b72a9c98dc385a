/*
 * Creates a component entity: an ArchComponent named by the project's default naming for its type,
 * turned into its typed concrete element and given its default size before being returned.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
    public class ArchComponentTool : EntityTool<ConcreteArchComponent>
    {
        public ArchComponentTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }
                
        public override ConcreteArchComponent CreateNewEntity()
        {
            ConcreteArchComponent element = new ArchComponent(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchComponent))).CreateTypedDiagramElement();
            // The element gets its size here, as no bounds are passed on creation.
            element.SetDefaultSize();
            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchComponent);
        }

        public override Type GetElementType()
        {
            return typeof(ArchComponent);
        }
    }
}
