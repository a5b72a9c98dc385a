/*
 * Draws a sensor-actuator component as a component box whose icon is an arc with a dot and an
 * arrowed line. The base component class supplies the icon rectangle and calls DrawIcon.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Localization;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Autosar
{
    [Serializable]
    public class ConcreteAsSensorActuatorComponent : ConcreteAsComponent<AsSensorActuatorComponent>
    {
        public ConcreteAsSensorActuatorComponent()
        { }

        public ConcreteAsSensorActuatorComponent(AsSensorActuatorComponent item)
            : base(item)
        { }

        public ConcreteAsSensorActuatorComponent(AsSensorActuatorComponent item, RectangleF bounds)
            : base(item, bounds)
        { }

        protected override void DrawIcon(DiagramDrawer drawer, DrawingParameters param, RectangleF iconBounds)
        {
            var style = param.GetStyle(Style);
            // The ellipse rectangle is twice the icon's width and height and is centered on the
            // icon's bottom-left corner, so the 90-degree sweep from 270 traces a quarter arc of
            // radius width by height around that corner.
            drawer.DrawArc(style, new RectangleF(iconBounds.X - iconBounds.Width, iconBounds.Y, iconBounds.Width * 2, iconBounds.Height * 2), 270, 90);

            PointF first = new PointF(iconBounds.X, iconBounds.Bottom);
            // The second point is the icon width minus 4 from the corner, at 135 degrees as
            // computed by RotatePoint. The line is built from it toward the corner, where the dot
            // of radius 4 and the filled triangle are drawn.
            var second = DrawingUtils.RotatePoint(first, 135, iconBounds.Width - 4);
            var line = new Line(second, first);

            drawer.DrawLine(style, first, second);
            drawer.FillCircle(style.Border.GetBrush(), first, 4);
            RelationshipCaps.DrawFilledTriangle(drawer, param, style, line, 0, 0.25f);
        }

    }
}
