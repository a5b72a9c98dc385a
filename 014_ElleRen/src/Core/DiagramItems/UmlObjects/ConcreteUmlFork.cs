/*
 * Draws a UML fork as a solid bar in the border colour that is either horizontal or vertical.
 * Whenever bounds constraints are applied, the bar's thickness is fixed at 10 along its short axis
 * and the orientation is set from the bounds' shape. The name is never shown, and no extra details
 * are saved or loaded.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents a concrete UML fork.
    /// </summary>
    [Serializable]
    public class ConcreteUmlFork : ConcreteEntity<UmlFork>
    {
        /// <summary>
        /// Set by ApplyBoundsConstraints from the bounds' shape, and also settable through
        /// Orientation.
        /// </summary>
        private ForkJoinOrientation orientation;

        /// <summary>
        /// Always false; assignments are ignored, so the bar is drawn without a name.
        /// </summary>
        public override bool? ShowName
        {
            get { return false; }
            set { }
        }

        public ForkJoinOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        protected ConcreteUmlFork()
            : base()
        {
        }

        public ConcreteUmlFork(UmlFork item)
            : base(item)
        {
        }

        public ConcreteUmlFork(UmlFork item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        /// <summary>
        /// A horizontal bar 250 wide and 10 high.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 250, 10);
        }

        /// <summary>
        /// Only the highlight rectangles, a shadow and a filled rectangle; there is no separate
        /// border stroke or text.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (param.IsSelected)
                drawer.DrawRectangle(drawer.SelectionPen, Bounds);
            if (param.IsHover)
                drawer.DrawRectangle(drawer.HoverPen, Bounds);

            drawer.DrawRectangleShadow(Style, bounds);
            drawer.FillRectangle(new SolidBrush(Style.Border.BorderColor), Bounds);
        }

        /// <summary>
        /// Orientation is not written here, so it is not saved with these details.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Orientation is horizontal only when width is strictly greater than height: 250 by 40
        /// becomes 250 by 10, 30 by 80 becomes 10 by 80, and a square 20 by 20 counts as vertical
        /// and becomes 10 by 20.
        /// </summary>
        public override void ApplyBoundsConstraints()
        {
            if (bounds.Width > bounds.Height)
                Orientation = ForkJoinOrientation.Horizontal;
            else
                Orientation = ForkJoinOrientation.Vertical;

            if (Orientation == ForkJoinOrientation.Horizontal)
                bounds = new RectangleF(bounds.X, bounds.Y, bounds.Width, 10f);
            else
                bounds = new RectangleF(bounds.X, bounds.Y, 10f, bounds.Height);
        }
    }
}
