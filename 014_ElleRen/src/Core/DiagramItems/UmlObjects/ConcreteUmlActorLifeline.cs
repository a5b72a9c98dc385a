/*
 * Draws an actor's lifeline as a stick figure inside an 80-unit-high header, with its text, and a
 * dashed vertical line from the header's bottom centre down to the bottom of the bounds.
 * CalculateLayout fixes the header rectangle, lets the standard bottom layout place the text
 * fields inside it, and then fits the figure into the space left above them. The selection and
 * hover highlights trace the header and the lifeline, not the whole bounds.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlActorLifeline : ConcreteUmlBaseLifeline<UmlActor>
    {
        #region Variables
        /// <summary>
        /// objectBounds is the header rectangle and actorBounds is the area for the figure. Both
        /// are computed in CalculateLayout and read by DrawElement, so they are only valid after a
        /// layout pass.
        /// </summary>
        private RectangleF objectBounds;
        private RectangleF actorBounds;
        #endregion

        #region Constructors
        protected ConcreteUmlActorLifeline() { }

        public ConcreteUmlActorLifeline(UmlActor actor) : base(actor) { }

        public ConcreteUmlActorLifeline(UmlActor actor, RectangleF bounds) : base(actor, bounds) { }
        #endregion

        #region Drawing
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);

            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, objectBounds);
                // The highlight follows the same centre line as the dashed lifeline drawn at the
                // end of the method.
                drawer.DrawLine(drawer.SelectionPen, objectBounds.X + objectBounds.Width / 2, objectBounds.Bottom, objectBounds.X + objectBounds.Width / 2, Bounds.Bottom);
            }
            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, objectBounds);
                drawer.DrawLine(drawer.HoverPen, objectBounds.X + objectBounds.Width / 2, objectBounds.Bottom, objectBounds.X + objectBounds.Width / 2, Bounds.Bottom);
            }

            Shapes.DrawStickMan(drawer, param, this, Style, actorBounds);

            DrawStereotypes(drawer, param);
            var name = Name;

            // The name is drawn directly, centred in NameBounds, instead of through DrawName.
            drawer.DrawString(name, Style.NameStyle, NameBounds, DiagramDrawer.CenterAlignmentFormat);
            DrawTaggedValues(drawer, param);

            var p = new Pen(Style.Border.BorderColor, Style.Border.BorderWidth);
            p.DashStyle = DashStyle.Custom;
            // GDI+ scales dash pattern lengths by the pen width. With a border width of 2, this
            // gives 20-unit dashes and 20-unit gaps.
            p.DashPattern = new float[] {10.0f, 10.0f};
            drawer.DrawLine(p, objectBounds.X + objectBounds.Width / 2, objectBounds.Bottom, objectBounds.X + objectBounds.Width / 2, Bounds.Bottom);
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            // The header is always 80 high, whatever the lifeline's total height.
            objectBounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, 80);

            CalculateStandardBottomLayout(drawer, objectBounds);

            // tvSpace is the total height of text under the figure. For example, a 15-high name
            // plus two 12-high stereotypes gives 39, leaving the figure 80 - 39 = 41 in height.
            float tvSpace = NameBounds.Height;
            if (AreStereotypesDisplayed)
                tvSpace += Fields.AsParallel().Where(x => x.Field is StereotypeField).Sum(field => field.Bounds.Height);
            if (AreTaggedValuesDisplayed)
                tvSpace += Fields.AsParallel().Where(x => x.Field is TaggedValueField).Sum(field => field.Bounds.Height);

            // The figure is at most half the header height wide, which is 40, and never wider than
            // the bounds. It is then centred horizontally in the header.
            float boundWidth = (float)Math.Min(objectBounds.Height / 2, bounds.Width);

            //Actor bounds
            actorBounds = new RectangleF((objectBounds.X + (objectBounds.Width - boundWidth) / 2), objectBounds.Y, boundWidth, objectBounds.Height - tvSpace);
            // The figure is widened so its width is at least half its height. With bounds 15 wide
            // and a figure height of 41, the width grows from 15 to 20.5.
            if (actorBounds.Width < actorBounds.Height / 2)
                actorBounds.Width = actorBounds.Height / 2;
        }
        #endregion

        #region XML related
        protected override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        #endregion

        #region Implements abstract methods
        protected override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
    }
}
