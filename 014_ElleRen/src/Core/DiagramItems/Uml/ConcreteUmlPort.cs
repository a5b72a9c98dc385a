/*
 * Draws a port as a small named rectangle sitting on the border of another element, and keeps its
 * size in step with the side it is on. Every constructor switches the name on.
 * ApplyBoundsConstraints pins the dimension across the border to 20 × CapSize and keeps the other
 * dimension at least that large. DrawElement paints the rectangle, stereotypes, tagged values and
 * name in that order, so later parts overlay earlier ones. No port-specific details are saved or
 * loaded.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Xml.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlPort : ConcreteBorderNamedElement<UmlPort>
    {
        protected ConcreteUmlPort()
        {
            ShowName = true;
        }

        public ConcreteUmlPort(UmlPort umlPort) : base(umlPort)
        {
            ShowName = true;
        }

        public ConcreteUmlPort(UmlPort umlPort, RectangleF bounds) : base(umlPort, bounds)
        {
            ShowName = true;
        }

        /// <summary>
        /// 20 by 20 at the origin, which matches the clamped minimum when CapSize is 1.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 20, 20);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            RectangleF bounds = Bounds;

            DrawRectangle(drawer, param, bounds); //Draw Rectangle
            DrawStereotypes(drawer, param);
            DrawTaggedValues(drawer, param);
            DrawName(drawer, param);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        public override void ApplyBoundsConstraints()
        {
            RectangleF bounds = Bounds;
            // The size comes from the item's own Style here, not from a style resolved through
            // drawing parameters.
            float capSize = Style.CapSize;
            // With CapSize 1.5 the minimum is 30, so a Top port ends up 30 units high.
            float minimumSize = 20 * capSize;
            if (BorderSide == BorderElementPosition.Top || BorderSide == BorderElementPosition.Bottom)
            {
                // Rounding the differences treats sizes within about half a unit as equal. When
                // only the width sits at the minimum, the height is moved into the width: with
                // CapSize 1, 20×45 on Top becomes 45×20.
                if (Math.Abs(Math.Round(bounds.Width - minimumSize)) == 0 && Math.Abs(Math.Round(bounds.Height - minimumSize)) != 0) //This should not occur but catches most projects upgrading to the automatic height and width.
                {
                    SetBoundsWithoutRecalculation(new RectangleF(bounds.Location, new SizeF(Math.Max(bounds.Height, minimumSize), minimumSize)), true);
                }
                else
                {
                    // Otherwise the width stays, raised to at least the minimum, and the height is
                    // forced to it: 30×50 becomes 30×20 and 10×10 becomes 20×20.
                    SetBoundsWithoutRecalculation(new RectangleF(bounds.Location, new SizeF(Math.Max(bounds.Width, minimumSize), minimumSize)), true);
                }
            }
            else
            {
                // Any side other than Top or Bottom takes the mirrored rules. A height at the
                // minimum with a different width is moved across: 45×20 becomes 20×45.
                if (Math.Abs(Math.Round(bounds.Width - minimumSize)) != 0 && Math.Abs(Math.Round(bounds.Height - minimumSize)) == 0) //This should not occur but catches most projects upgrading to the automatic height and width.
                {
                    SetBoundsWithoutRecalculation(new RectangleF(bounds.Location, new SizeF(minimumSize, Math.Max(bounds.Width, minimumSize))), true);
                }
                else
                {
                    // 50×30 becomes 20×30, keeping the height and forcing the width to the
                    // minimum.
                    SetBoundsWithoutRecalculation(new RectangleF(bounds.Location, new SizeF(minimumSize, Math.Max(bounds.Height, minimumSize))), true);
                }
            }
        }

        #region NavigableProperties

        public override DiagramNavigableField GetNameField()
        {
            // An editable field exists only while the name is shown. It edits ModelElement's
            // property string inside NameBounds, rounded to whole pixels, using the name font.
            if (IsNameDisplayed) return DiagramNavigableField.GetMultiLineTextField(this, null, "Name", ModelElement.GetPropertyString(), Rectangle.Round(NameBounds), Style.NameStyle.Font);
            return null;
        }

        public override string GetDisplayedName()
        {
            // Yields null when ModelElement or its property string is null.
            return ModelElement?.GetPropertyString()?.ToString();
        }
        #endregion
    }
}
