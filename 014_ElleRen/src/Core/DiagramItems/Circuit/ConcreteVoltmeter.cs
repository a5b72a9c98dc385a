/*
 * Draws a voltmeter as a filled, outlined circle filling its bounds, with the letter V placed in
 * the same rectangle using the style's name text style. Its outline is the matching ellipse, and
 * it saves and loads no extra data.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml.Linq;
using RelationshipCaps = ElleRen.Core.DiagramRendering.RelationshipCaps;
namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteVoltmeter : ConcreteLabeledElement<Voltmeter>, ICircuitDiagramItem
    {

        protected ConcreteVoltmeter()
        { }

        public ConcreteVoltmeter(Voltmeter item)
            : base(item)
        { }

        public ConcreteVoltmeter(Voltmeter item, RectangleF bounds)
            : base(item, bounds)
        { }

        public override RectangleF GetDefaultBounds()
        {
            // A newly placed meter is a 50 by 50 square at the origin, so the circle is round by
            // default.
            return new RectangleF(0, 0, 50, 50);
        }

        /// <summary>
        /// Empty, like the reading methods below, because this class declares no fields to persist.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
            // Nothing so far.
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(this.Style);
            var bounds = this.Bounds;

            // Outer circle
            drawer.DrawEllipseBackground(style, bounds);
            // The background goes first and the border after it, so the border is not covered by
            // the fill.
            drawer.DrawEllipseBorder(style, bounds);

            // Center "V"
            drawer.DrawString("V", style.NameStyle, new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height));
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
            // Nothing needed yet.
        }

        /// <summary>
        /// The ellipse matches the drawn circle, so the square's corners lie outside the outline.
        /// </summary>
        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            var result = new System.Drawing.Drawing2D.GraphicsPath();

            result.AddEllipse(this.Bounds);

            return result;
        }
    }

}
