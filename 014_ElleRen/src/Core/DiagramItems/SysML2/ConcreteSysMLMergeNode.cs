/*
 * Draws a merge node as a rounded diamond that fills its bounds, with a 40×40 default size at the
 * origin. Drawing goes selection, shadow, background, border and then name, so each later layer
 * paints over the earlier ones. Loading and saving of item details are both empty, so only the
 * base class data is stored.
 */
using System.Drawing;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2
{
    public class ConcreteSysMLMergeNode : ConcreteLabeledElement<SysMLMergeNode>
    {
        public ConcreteSysMLMergeNode()
        {
        }

        public ConcreteSysMLMergeNode(SysMLMergeNode item) : base(item)
        {
        }

        public ConcreteSysMLMergeNode(SysMLMergeNode item, RectangleF bounds) : base(item, bounds)
        {
        }


        /// <summary>
        /// A 40×40 square at the origin, which gives a diamond of equal width and height.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 40, 40);
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        #region Drawing
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);

            RectangleF action = Bounds;
            // The corner rounding comes from the style's RoundingModifier, and the same path is
            // reused for shadow, fill and border so they line up.
            System.Drawing.Drawing2D.GraphicsPath path = ShapeLibrary.GetRoundedDiamond(action, style.RoundingModifier);

            // Selection is drawn first, so the shape is painted over it.
            DrawFieldSelection(drawer, param);

            drawer.DrawPathShadow(style, path, action);

            drawer.DrawPathBackground(style, path, action);
            drawer.DrawPathBorder(style, path, action);

            // The name is drawn last so it stays visible above the diamond.
            DrawName(drawer, param);
        }
        #endregion
    }
}
