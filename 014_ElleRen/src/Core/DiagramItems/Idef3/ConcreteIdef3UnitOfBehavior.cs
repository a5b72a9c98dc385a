/*
 * Draws a unit-of-behavior box: a name area on top and a 24-unit footer split into two equal
 * halves showing the NodeRef and IdefRef texts. CalculateLayoutInternal computes the footer
 * rectangles and divider endpoints and keeps them in fields. DrawElement and GetFieldAtNormalized
 * only read those fields, so layout has to run before drawing or hit testing. A click in either
 * footer half yields an editable field, and SetField writes the edited text back to the model and
 * invalidates the layout so the geometry is rebuilt.
 */
using System.Drawing;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Svg;

namespace ElleRen.Core.DiagramItems.Idef3
{
    /// <summary>
    /// Bir Idef3 UnitOfBehavior elementini ifade eden sınıftır.
    /// </summary>
    [System.Serializable]
    public class ConcreteIdef3UnitOfBehavior : Concrete.ConcreteEntity<Idef3UnitOfBehavior>
    {
        /// <summary>
        /// Layout cache filled by CalculateLayoutInternal. Before the first layout these are empty
        /// rectangles at the origin, so the Contains checks in GetFieldAtNormalized match nothing.
        /// </summary>
        private RectangleF nodeRefRect;
        private RectangleF idefRefRect;
        private PointF footerLineStart;
        private PointF footerLineEnd;
        private PointF verticalLineStart;
        private PointF verticalLineEnd;

        #region Constructors

        public ConcreteIdef3UnitOfBehavior()
        {
        }

        /// <summary>
        /// Constructor for model item. calls base.
        /// </summary>
        /// <param name="item">The model element.</param>
        public ConcreteIdef3UnitOfBehavior(Idef3UnitOfBehavior item)
            : base(item)
        {
        }

        /// <summary>
        /// Constructor for model item with rectangle. calls base.
        /// </summary>
        /// <param name="item">The model element.</param>
        /// <param name="bounds">The bounds.</param>
        public ConcreteIdef3UnitOfBehavior(Idef3UnitOfBehavior item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        #endregion

        #region DiagramElement Methods

        public override RectangleF GetDefaultBounds()
        {
            // With the 24-unit footer, a 230 by 100 box leaves a name area 76 high, minus vertical
            // padding, and two footer halves each 115 wide.
            return new RectangleF(0, 0, 230, 100);
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // The base layout runs first and its result is returned unchanged. This override only
            // adds NameBounds and the footer geometry.
            LayoutCalculationInfo layoutInfo = base.CalculateLayoutInternal(drawer);
            var style = Style;

            // Name rect: top region minus footer
            const float footerHeight = 24f;
            // Example: for Bounds with Top 0 and Height 100, footerTop is 76, and the footer
            // covers 76 to 100.
            float footerTop = Bounds.Bottom - footerHeight;
            NameBounds = new RectangleF(
                Bounds.Left + style.Padding.Left, 
                Bounds.Top + style.Padding.Top, 
                Bounds.Width - style.Padding.Horizontal, 
                Bounds.Height - footerHeight - style.Padding.Vertical);

            // Node Ref (bottom-left quadrant)
            float halfWidth = Bounds.Width / 2f;
            // For a width of 230, halfWidth is 115. The left half spans x = Left to Left+115, and
            // the right half takes the remainder up to Right.
            nodeRefRect = new RectangleF(Bounds.Left, footerTop, halfWidth, footerHeight);

            // IDEF Ref (bottom-right quadrant)
            idefRefRect = new RectangleF(Bounds.Left + halfWidth, footerTop, Bounds.Right - (Bounds.Left + halfWidth), footerHeight);

            // Footer line
            footerLineStart = new PointF(Bounds.Left, footerTop);
            footerLineEnd = new PointF(Bounds.Right, footerTop);

            // Vertical line (divides node ref from idef ref)
            verticalLineStart = new PointF(Bounds.Left + halfWidth, footerTop);
            // The divider runs from the footer line down to the bottom edge, at the same x where
            // the two footer rectangles meet.
            verticalLineEnd = new PointF(Bounds.Left + halfWidth, Bounds.Bottom);

            return layoutInfo;
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = Style;
            // Centers horizontally and vertically. The same format is used for the name and both
            // footer texts.
            var centerStringFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

            // Outer rectangle
            DrawRectangle(drawer, param, Bounds);

            // Name text (centered in top area)
            drawer.DrawString(ModelElement.Name, style.NameStyle, NameBounds, centerStringFormat);

            // Node Ref text (bottom-left)
            drawer.DrawString(ModelElement.NodeRef, style.TextStyle, nodeRefRect, centerStringFormat);

            // IDEF Ref text (bottom-right)
            drawer.DrawString(ModelElement.IdefRef, style.TextStyle, idefRefRect, centerStringFormat);

            // Footer line
            drawer.DrawLine(style, footerLineStart, footerLineEnd);

            // Vertical line between Node Ref and Idef Ref quadrants
            drawer.DrawLine(style, verticalLineStart, verticalLineEnd);
        }

        #endregion

        #region Click Directives and Setters

        /// <summary>
        /// NodeRef is tested before IdefRef. Because RectangleF.Contains excludes the right edge, a
        /// click exactly on the divider falls in the IdefRef half.
        /// </summary>
        protected override Projecting.DiagramNavigableField GetFieldAtNormalized(System.Drawing.Point location)
        {
            if (ModelElement == null) return null;

            // Check Node Ref
            if (nodeRefRect.Contains(location))
            {
                // The field name "NodeRef" must match the case label in SetField. The rectangle is
                // rounded to integer bounds for the field.
                return new Projecting.DiagramNavigableField(this, ModelElement, "NodeRef", ModelElement.NodeRef, Rectangle.Round(nodeRefRect));
            }
            // Check IDEF Ref
            if (idefRefRect.Contains(location))
            {
                return new Projecting.DiagramNavigableField(this, ModelElement, "IdefRef", ModelElement.IdefRef, Rectangle.Round(idefRefRect));
            }

            // Points outside both footer halves, such as the name area, are left to the base
            // class.
            return base.GetFieldAtNormalized(location);
        }

        public override bool SetField(Projecting.DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            // Neither footer field produces a dependent change, so only the base path can set a
            // memento.
            dependantChangeMemento = null;
            if (ModelElement == null) return false;

            switch (field.Name)
            {
                case "NodeRef":
                    ModelElement.NodeRef = newValue;
                    // Invalidating the layout makes the next layout pass recompute the cached
                    // rectangles after the text changes.
                    InvalidateLayout();
                    return true;
                case "IdefRef":
                    ModelElement.IdefRef = newValue;
                    InvalidateLayout();
                    return true;
                default:
                    // Any other field name, including the name, is handled by the base class.
                    return base.SetField(field, newValue, out dependantChangeMemento);
            }
        }

        #endregion

        #region XML Methods

        /// <summary>
        /// Save details.
        /// </summary>
        /// <param name="xw">XmlTextWriter</param>
        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        /// <summary>
        /// Left empty, so no item-specific details are read for this element here.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        #endregion
    }
}
