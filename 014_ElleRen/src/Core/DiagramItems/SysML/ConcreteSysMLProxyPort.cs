/*
 * Draws a model's proxy port as a fixed 20 by 20 square on a diagram, labelled with the element's
 * property string. Rendering draws the shadow, fill and border before the stereotypes, tagged
 * values and name. The default bounds and the bounds constraint share one size. The save and load
 * overrides are empty, so this type keeps no extra details.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.ProjectXml;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML
{
    [Serializable()]
    [Obsolete]
    public class ConcreteSysMLProxyPort : ConcreteBorderNamedElement<SysMLProxyPort>
    {
        protected ConcreteSysMLProxyPort() { }
        public ConcreteSysMLProxyPort(SysMLProxyPort item) : base(item) { }
        public ConcreteSysMLProxyPort(SysMLProxyPort item, RectangleF bounds) : base(item, bounds) { }

        public override RectangleF GetDefaultBounds()
        {
            // Placed as a 20 by 20 square at the origin; this must agree with the size forced in
            // ApplyBoundsConstraints.
            return new RectangleF(0, 0, 20, 20);
        }

        /// <summary>
        /// Writes nothing of its own; SetDetailsFromXElement and LoadItemDetails below read nothing
        /// to match.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF nameRect = Bounds;

            // Shape layers are drawn from back to front, and the text comes after them so the
            // background does not paint over the name.
            drawer.DrawRectangleShadow(style, nameRect);
            drawer.DrawRectangleBackground(style, nameRect);
            drawer.DrawRectangleBorder(style, nameRect);
            DrawStereotypes(drawer, param, false);
            DrawTaggedValues(drawer, param, false);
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
            // Takes the position from Bounds.Location and discards any new size: bounds of 30 by
            // 50 at (8, 2) become 20 by 20 at (8, 2).
            SetBoundsWithoutRecalculation(new RectangleF(Bounds.Location, new SizeF(20, 20)), true);
        }

        public override string GetDisplayedName()
        {
            // The label text is the element's property string.
            return ModelElement.GetPropertyString().ToString();
        }
        public override DiagramNavigableField GetNameField()
        {
            // A hidden name gives no editable field (null); a shown one gets a multi-line field
            // over NameBounds rounded to integers.
            if (IsNameDisplayed)
                return DiagramNavigableField.GetMultiLineTextField(this, null, "Name", ModelElement.GetPropertyString(), Rectangle.Round(NameBounds),
                    Style.NameStyle.Font, true);
            else
                return null;
        }
    }
}
