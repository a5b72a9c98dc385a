/*
 * Draws a sequence-diagram lifeline for a UML actor. It has a fixed-height header holding a stick
 * figure, the name, stereotypes and tagged values, with a dashed line running from the header down
 * to the bottom of the bounds. CalculateLayoutInternal must run before drawing, outline or hit
 * tests, because it computes the header and figure rectangles that those methods read. The
 * figure's height is what remains of the header after the name and any displayed stereotype and
 * tagged-value fields. No element-specific XML details are stored.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;

using GarreTix.Common.Drawing;

using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

// ReSharper disable once CheckNamespace
namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlActorLifeline : ConcreteUmlBaseLifeline<UmlActor>
    {
        /// <summary>
        /// This is the stick figure's rectangle inside the header. It is computed in
        /// CalculateLayoutInternal and used for drawing and for the main-area hit test.
        /// </summary>
        private RectangleF actorBounds;

        /// <summary>
        /// The header (figure, name, stereotypes and tagged values) above the dashed line; set
        /// with actorBounds.
        /// </summary>
        private RectangleF objectBounds;

        protected ConcreteUmlActorLifeline()
        {
        }

        public ConcreteUmlActorLifeline(UmlActor actor)
            : base(actor)
        {
        }

        public ConcreteUmlActorLifeline(UmlActor actor, RectangleF bounds)
            : base(actor, bounds)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);

            Shapes.DrawStickMan(drawer, param, this, style, actorBounds);

            DrawStereotypes(drawer, param, false);

            var name = Name;

            drawer.DrawString(name, style.NameStyle, NameBounds, DiagramDrawer.CenterAlignmentFormat);
            DrawTaggedValues(drawer, param, false);

            using (var p = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                // The lifeline's dash pattern is 10 on and 10 off, passed through
                // DrawingUtils.FixDashPattern with the border width.
                p.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, 
                    DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 10, 10 }));
                // The lifeline starts at the header's bottom centre and ends at the element's
                // bottom edge.
                drawer.DrawLine(p, objectBounds.X + (objectBounds.Width) / 2, objectBounds.Bottom,
                    objectBounds.X + (objectBounds.Width) / 2, Bounds.Bottom);
            }
        }

        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            var path = new GraphicsPath();

            // The outline is the header rectangle plus the vertical lifeline, so the empty space
            // beside the line is not part of the shape.
            path.AddRectangle(objectBounds);
            path.AddLine(objectBounds.X + (objectBounds.Width) / 2, objectBounds.Bottom,
                objectBounds.X + (objectBounds.Width) / 2, Bounds.Bottom);
            return path;
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            var r = Bounds;
            // The header is always 80 high and spans the full element width.
            objectBounds = new RectangleF(r.X, r.Y, r.Width, 80);

            CalculateStandardBottomLayout(drawer, objectBounds);

            // The name and every displayed stereotype or tagged-value field take height away from
            // the figure.
            var heightOffset = NameBounds.Height;

            if (AreStereotypesDisplayed)
            {
                heightOffset += Fields.AsParallel().Where(x => x.Field is StereotypeField).
                                       Sum(field => field.Bounds.Height);
            }

            if (AreTaggedValuesDisplayed)
            {
                heightOffset += Fields.AsParallel().Where(x => x.Field is TaggedValueField).
                                       Sum(field => field.Bounds.Height);
            }

            // The figure's width is capped at half the header height and at the element width. For
            // example, with width 100 and an offset of 20, the width is min(40, 100) = 40, x is X
            // + 30, and the height is 80 - 20 = 60.
            var idealActorBounds = System.Math.Min(objectBounds.Height / 2, r.Width);
            actorBounds = new RectangleF(objectBounds.X + (objectBounds.Width - idealActorBounds) / 2, objectBounds.Y,
                idealActorBounds, objectBounds.Height - heightOffset);

            // A narrow element is widened to half the figure's height, while X stays where it was
            // computed. For example, with width 20 and height 60, the width becomes 30.
            if (actorBounds.Width < actorBounds.Height / 2)
            {
                actorBounds.Width = actorBounds.Height / 2;
            }

            return new LayoutCalculationInfo
            {
            };
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        protected override bool IsInContainerMainAreaInternal(PointF location)
        {
            // Points on the stick figure are outside the container's main area; every other point
            // counts as inside.
            return actorBounds.Contains(location) ? false : true;
        }
    }
}
