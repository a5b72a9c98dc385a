/*
 * Shape for a value item: a box whose top 20 units hold the name and whose inset lower area shows
 * and edits the value; drawing, hit testing and the editable field all use the same rectangle from
 * GetValueBounds.
 */
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    /// <summary>
    /// Draws a value as a box with its name in a 20-unit title strip and the value below it; a
    /// click on the value edits it.
    /// </summary>
    public class ConcreteCdValue : ConcreteEntity<CdValue>
    {
        public ConcreteCdValue() { }
        public ConcreteCdValue(CdValue item) : base(item) { }
        public ConcreteCdValue(CdValue item, RectangleF bounds) : base(item, bounds) { }

        public override RectangleF GetDefaultBounds() => new RectangleF(0, 0, 120, 50);
        public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }
        public override void SaveDetails(SimXmlWriter xw) { }

        /// <summary>
        /// Insets 5 on the left, right and bottom and starts below the 20-unit strip; the default
        /// 120 by 50 box at the origin gives x 5, y 20, width 110, height 25.
        /// </summary>
        private RectangleF GetValueBounds()
        {
            RectangleF r = Bounds;
            return new RectangleF(r.X + 5, r.Y + 20, r.Width - 10, r.Height - 25);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Background is drawn before the border, so the fill does not paint over the outline.
            RectangleF r = Bounds;
            drawer.DrawRectangleBackground(Style, r);
            drawer.DrawRectangleBorder(Style, r);
            drawer.DrawLine(Style.Border.BorderPen, r.X, r.Y + 20, r.Right, r.Y + 20);
            drawer.DrawString(Name, Style.NameStyle, Rectangle.Round(new RectangleF(r.X, r.Y, r.Width, 20)));
            drawer.DrawString(ModelElement.Value, Style.TextStyle, Rectangle.Round(GetValueBounds()));
        }

        public DiagramNavigableField GetValueField()
        {
            return new DiagramNavigableField(this, null, "Value", ModelElement.Value, Rectangle.Round(GetValueBounds()), Style.TextStyle.Font);
        }

        public override DiagramNavigableField GetDefaultField() => GetValueField();

        /// <summary>
        /// A point inside the value rectangle edits the value; anywhere else, title strip or
        /// margins, edits the name.
        /// </summary>
        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            return GetValueBounds().Contains(location) ? GetValueField() : GetNameField();
        }
    }
}
