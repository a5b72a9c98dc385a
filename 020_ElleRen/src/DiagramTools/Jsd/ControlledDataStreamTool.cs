/*
 * Entity tool that places JSD controlled data stream shapes. It creates the model element under
 * the project's default name for its type and returns the typed diagram element, already sized to
 * its default.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;

namespace ElleRen.DiagramTools.Jsd
{
    public class ControlledDataStreamTool : DiagramTools.Base.EntityTool<ConcreteControlledDataStream>
    {
        public ControlledDataStreamTool(CanvasProcessor canvas)
            : base(canvas)
        {

        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteControlledDataStream);
        }

        public override Type GetElementType()
        {
            return typeof(ControlledDataStream);
        }

        /// <summary>
        /// The element is created with RectangleF.Empty, so SetDefaultSize gives it its starting
        /// dimensions before it is returned.
        /// </summary>
        public override ConcreteControlledDataStream CreateNewEntity()
        {
            var element = new ControlledDataStream(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ControlledDataStream))).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return element;
        }
    }
}
