using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// A BPMN transaction: the sub-process shape, drawn as a rounded rectangle with a double border.
    /// </summary>
    [Serializable]
    public class ConcreteBpmnTransaction : ConcreteBpmnSubProcess
    {
        /// <summary>Corner radius of the outer border; the inner one keeps the same gap all round.</summary>
        private const float roundWidth = 10;

        /// <summary>Distance between the two borders.</summary>
        private const float borderGap = 3;

        protected ConcreteBpmnTransaction()
        {
        }

        public ConcreteBpmnTransaction(BpmnTransaction item)
            : base(item)
        {
        }

        public ConcreteBpmnTransaction(BpmnTransaction item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 110, 70);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawRectangle(drawer, param, Bounds, roundWidth, true);

            RectangleF inner = Bounds;
            inner.Inflate(-borderGap, -borderGap);
            DrawRectangle(drawer, param, inner, roundWidth - borderGap, false);

            DrawStereotypes(drawer, param, false);
            DrawName(drawer, param);
        }
    }
}
