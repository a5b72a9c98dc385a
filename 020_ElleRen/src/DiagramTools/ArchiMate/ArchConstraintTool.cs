/*
 * Creates a constraint entity: an ArchConstraint named by the project's default naming for its
 * type, turned into its typed concrete element and given its default size before being returned.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
    public class ArchConstraintTool : EntityTool<ConcreteArchConstraint>
    {
        public ArchConstraintTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }
                
        public override ConcreteArchConstraint CreateNewEntity()
        {
            ConcreteArchConstraint element = new ArchConstraint(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchConstraint))).CreateTypedDiagramElement();
            // The element gets its size here, as no bounds are passed on creation.
            element.SetDefaultSize();
            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchConstraint);
        }

        public override Type GetElementType()
        {
            return typeof(ArchConstraint);
        }
    }
}
