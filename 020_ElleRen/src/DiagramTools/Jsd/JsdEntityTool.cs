/*
 * Entity tool that places JSD entity shapes. The model type is the Entity class from the JSD
 * namespace, shown on the canvas as a ConcreteJsdEntity.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;

namespace ElleRen.DiagramTools.Jsd
{
    public class JsdEntityTool : DiagramTools.Base.EntityTool<ConcreteJsdEntity>
    {
        public JsdEntityTool(CanvasProcessor canvas)
            : base(canvas)
        {

        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteJsdEntity);
        }

        public override Type GetElementType()
        {
            return typeof(Entity);
        }

        /// <summary>
        /// Uses the project's default name for Entity. The element is created at RectangleF.Empty
        /// and then given its default size.
        /// </summary>
        public override ConcreteJsdEntity CreateNewEntity()
        {
            var element = new Entity(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(Entity))).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return element;
        }
    }
}
