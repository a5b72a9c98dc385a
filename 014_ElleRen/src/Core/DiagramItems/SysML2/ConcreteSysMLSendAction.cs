/*
 * Draws a send action as an action box with stereotypes, its SysML name and a send icon in its
 * upper-left area; load and save defer to the base.
 */
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete send action usage.
    public class ConcreteSysMLSendAction : ConcreteSysMLAction<SysMLSendActionUsage>
    {
        #region LOD0

        public ConcreteSysMLSendAction()
        {
        }

        public ConcreteSysMLSendAction(SysMLSendActionUsage item)
            : base(item)
        {
        }

        public ConcreteSysMLSendAction(SysMLSendActionUsage item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // 20 * 5.0 by 20 * 2.5 gives a default box of 100 by 50.
            return new RectangleF(0, 0, (int) (20 * 5.0), (int) (20 * 2.5));
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            base.LoadItemDetails(reader, elem);
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
            base.SaveDetails(xw);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            RectangleF bounds = Bounds;
            DrawRectangle(drawer, param, bounds, 20);
            DrawStereotypes(drawer, param, false);

            DrawSysMLName(drawer, param);
            var style = param.GetStyle(Style);
            // The icon area is the box shrunk first by the style padding and then by a further 10,
            // which keeps the icon away from the border.
            RectangleF innerBounds = DrawingUtils.DeflateRectangle(
                DrawingUtils.DeflateRectangle(bounds, style.Padding), 10);

            // The icon is square, with 20 * CapSize on each side, for example 30 when CapSize is
            // 1.5.
            float diam = 20 * style.CapSize;
            // That square is aligned to the top-left of the inner area and turned into the send
            // shape path, which is drawn with the style's inner-path drawing.
            var path = ShapeLibrary.GetSendShape(DrawingUtils.GetBoundsWithinBounds(
                new SizeF(diam, diam), innerBounds, false, ContentAlignment.TopLeft));
            drawer.DrawInnerPath(style, path);
        }

        #endregion
    }
}
