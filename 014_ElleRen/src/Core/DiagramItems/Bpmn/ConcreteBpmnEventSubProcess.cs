/*
 * Draws a BPMN event sub-process as a rounded rectangle with a dotted border. After refreshing the
 * layout with CalculateStandardCenterLayout, DrawElement does several steps. It draws the
 * selection and hover outlines, then the shadow and background of the rounded path, then the
 * dotted border. It then clips to the bounds and draws the stereotypes, the centred name, the
 * markers and the task types. No element-specific data is saved or loaded.
 */
using System;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Utils;
using System.Drawing.Drawing2D;
using System.Drawing;
using ElleRen.ProjectXml;
using ElleRen.Core.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    [Serializable]
    public class ConcreteBpmnEventSubProcess : ConcreteBpmnActivity<BpmnEventSubProcess>
    {
        /// <summary>
        /// The highlight outlines and the shape path share this corner radius, so they line up.
        /// </summary>
        const int roundRectangleRadius = 15;

        #region constructors
        protected ConcreteBpmnEventSubProcess()
        {
        }

        public ConcreteBpmnEventSubProcess(BpmnEventSubProcess item)
            : base(item)
        {

        }

        public ConcreteBpmnEventSubProcess(BpmnEventSubProcess item, RectangleF bounds)
            : base(item, bounds)
        {

        }
        #endregion

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
			    drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, roundRectangleRadius);
            }
            if (param.IsHover)
            {
                drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, roundRectangleRadius);
            }

			GraphicsPath path = DrawingUtils.GetRoundRectPath(bounds, roundRectangleRadius);

			drawer.DrawPathShadow(Style, path, bounds);

            drawer.DrawPathBackground(Style, path, bounds);

            // DashPattern entries are multiples of the pen width. With a border width of 2 this
            // gives 2-unit dots separated by 10-unit gaps.
            using (Pen dashPen = new Pen(Style.Border.BorderColor, Style.Border.BorderWidth))
            {
                dashPen.DashStyle = DashStyle.Custom;
                dashPen.DashPattern = new float[] { 1, 5 };
                drawer.DrawPath(dashPen, path, null);
            }

            // The clip is the element's screen rectangle grown by 2, so the name, markers and task
            // types are cut off just outside the shape. ResetClip at the end must stay paired with
            // this call.
            drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(
                new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));

            DrawStereotypes(drawer, param);

            StringFormat sf = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            // The name is centred both ways inside NameBounds, rounded to whole pixels.
            drawer.DrawString(Name, Style.NameStyle, Rectangle.Round(NameBounds), sf);

            DrawMarkers(drawer, param);

            DrawTaskTypes(drawer, param);

            drawer.Graphics.ResetClip();
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardCenterLayout(drawer);
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
    }
}
