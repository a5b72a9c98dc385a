/*
 * Draws a component as a plain rectangle with a small component symbol in its top-right corner,
 * using a top-aligned layout that is recalculated when invalid or when its hash changes. Before
 * the background, border, symbol and text are painted, the graphics clip is set to the item's
 * screen rectangle, so nothing spills outside the box. The clip is reset at the end so that later
 * items draw unclipped. The save and load overrides are empty, so no component-specific data is
 * written or read here.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using System.Xml;
using ElleRen.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Visualisation;
using ElleRen.Core;
using ElleRen.Utils;
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlComponent : ConcreteEntity
    {
        #region Constructor

        protected ConcreteUmlComponent()
            : base()
        {
        }

        public ConcreteUmlComponent(UmlComponent umlComponent)
            : base(umlComponent)
        {
        }

        public ConcreteUmlComponent(UmlComponent umlComponent, RectangleF bounds)
            : base(umlComponent, bounds)
        {
        }

        #endregion

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, System.Drawing.Rectangle.Round(Bounds));
            }
            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, System.Drawing.Rectangle.Round(Bounds));
            }

            drawer.DrawRectangleShadow(this, Style, this.bounds);

            // CombineMode.Replace discards any earlier clip. The screen rectangle is passed
            // through InflateRectangle with 1, so the border on the edge is not cut off. Shadow
            // and outlines are drawn before this line and are therefore not clipped.
            drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 1), CombineMode.Replace);
            drawer.DrawRectangleBackground(Style, this.bounds);
            drawer.DrawRectangleBorder(Style, this.bounds);

            // The symbol body is a 10 by 15 box placed 18 in from the right edge and 8 down. For
            // example, with Right 200 and Y 50 it spans x 182 to 192 and y 58 to 73.
            var componentImageBounds = new RectangleF(Bounds.Right - 18, Bounds.Y + 8, 10, 15);
            drawer.FillRectangle(Brushes.White, componentImageBounds);
            drawer.DrawRectangle(Pens.Black, componentImageBounds);

            // Two 6 by 4 tabs are drawn after the body, at x 180 to 186, so they cover its left
            // edge at 182. With Y 50 they sit at y 60 and y 66.
            componentImageBounds = new RectangleF(Bounds.Right - 20, Bounds.Y + 10, 6, 4);
            drawer.FillRectangle(Brushes.White, componentImageBounds);
            drawer.DrawRectangle(Pens.Black, componentImageBounds);

            componentImageBounds = new RectangleF(Bounds.Right - 20, Bounds.Y + 16, 6, 4);
            drawer.FillRectangle(Brushes.White, componentImageBounds);
            drawer.DrawRectangle(Pens.Black, componentImageBounds);

            var centerFormat = new StringFormat();
            centerFormat.Alignment = StringAlignment.Center;
            centerFormat.LineAlignment = StringAlignment.Center;

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);

            // Removes the clip so that the next item drawn on this Graphics is not confined to
            // this box.
            drawer.Graphics.ResetClip();
        }

        private void CalculateLayout(DiagramDrawer drawer)
        {
            // Components lay out their text from the top, unlike the centred layout used by
            // activities.
            CalculateStandardTopLayout(drawer);
        }

        #region Load and Save

        protected override void SaveDetails(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        protected override void LoadItemDetails(XElement elem)
        {
        }

        #endregion
    }
}
