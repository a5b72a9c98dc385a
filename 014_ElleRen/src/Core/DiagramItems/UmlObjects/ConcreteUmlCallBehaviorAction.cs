/*
 * Represents a UML call behavior action on a diagram as a rounded rectangle. Drawing first
 * refreshes the layout if needed, then paints the selection and hover outlines, the shape, the
 * clipped text and a rake icon in the lower-right corner. Name editing goes through a multi-line
 * text field placed at the computed name bounds. The three persistence overrides are empty, so
 * this type writes and reads nothing beyond what its base handles.
 */
namespace ElleRen.Core.DiagramItems.UmlObjects
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using ElleRen.Core.DiagramItems.Concrete;
    using ElleRen.Core.DiagramRendering;
    using ElleRen.Core.Projecting;
    using ElleRen.Core.Utils;
    using ElleRen.ProjectXml;
    using System.Xml.Linq;

    [Serializable]
    public class ConcreteUmlCallBehaviorAction : ConcreteEntity<UmlCallBehaviorAction>
    {
        protected ConcreteUmlCallBehaviorAction()
        {
        }

        public ConcreteUmlCallBehaviorAction(
            UmlCallBehaviorAction element)
            : base(element)
        {
        }

        public ConcreteUmlCallBehaviorAction(
            UmlCallBehaviorAction element, 
            RectangleF bounds)
            : base(element, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // The default size is 100 by 50, placed at the origin.
            return new RectangleF(0f, 0f, 100f, 50f);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Layout is redone when it is flagged invalid or when the current layout hash differs
            // from the cached one, such as after the name or style changes.
            if (this.LayoutInvalidated || this.cachedLayoutHash != this.GetLayoutHash())
            {
                this.CalculateLayout(drawer);
            }

            // The outlines use radius 10, the same as the shape path, so they follow its corners.
            // Both outlines can be drawn on the same call.
            if (param.IsSelected)
            {
                drawer.DrawRoundRectangle(drawer.SelectionPen, this.Bounds, 10);
            }

            if (param.IsHover)
            {
                drawer.DrawRoundRectangle(drawer.HoverPen, this.Bounds, 10);
            }

            GraphicsPath path = DrawingUtils.GetRoundRectPath(this.bounds, 10f);

            drawer.DrawPathShadow(this.Style, path, this.bounds);
            drawer.DrawPathBackground(this.Style, path, this.bounds);
            drawer.DrawPathBorder(this.Style, path, this.bounds);

            // Text and icon are clipped to the screen-space bounds grown by 2, so they cannot
            // spill outside the shape. The clip is reset once the icon is drawn.
            drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(this.Bounds.X, this.Bounds.Y, this.Bounds.Width, this.Bounds.Height)), 2));
            this.DrawStereotypes(drawer, param);
            this.DrawName(drawer, param);
            this.DrawTaggedValues(drawer, param);

            Shapes.DrawRakeSymbol(drawer, param, this.Style, this.GetIconBounds());
            drawer.Graphics.ResetClip();
        }

        protected override RectangleF GetIconBounds()
        {
            // The 16 by 16 icon sits 5 inside the padding and border. For example, with Right 200,
            // padding 4 and border 1, x = 200 - 4 - 1 - 5 - 16 = 174. The vertical offset uses
            // Padding.Top measured from the bottom edge.
            return new RectangleF(this.Bounds.Right - this.Style.Padding.Right - this.Style.Border.BorderWidth - 5f - 16f,
                                 this.Bounds.Bottom - this.Style.Padding.Top - this.Style.Border.BorderWidth - 5f - 16f,
                                 16f,
                                 16f);
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            this.CalculateStandardCenterLayout(drawer);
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

        public override DiagramNavigableField GetNameField()
        {
            return DiagramNavigableField.GetMultiLineTextField(
                this, 
                null, 
                "Name", 
                this.Name, 
                Rectangle.Round(this.NameBounds), 
                this.Style.NameStyle.Font, 
                true);
        }
    }
}
