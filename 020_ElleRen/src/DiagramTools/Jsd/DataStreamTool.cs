/*
 * Entity tool for JSD data stream shapes. It names the new model element with the project default
 * for DataStream and returns its diagram element with the default size applied.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;

namespace ElleRen.DiagramTools.Jsd
{
    public class DataStreamTool : DiagramTools.Base.EntityTool<ConcreteDataStream>
    {
        public DataStreamTool(CanvasProcessor canvas)
            : base(canvas)
        {

        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteDataStream);
        }

        public override Type GetElementType()
        {
            return typeof(DataStream);
        }

        /// <summary>
        /// Starts from an empty rectangle, so the element has no usable size until SetDefaultSize
        /// runs.
        /// </summary>
        public override ConcreteDataStream CreateNewEntity()
        {
            var element = new DataStream(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(DataStream))).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return element;
        }
    }
}
