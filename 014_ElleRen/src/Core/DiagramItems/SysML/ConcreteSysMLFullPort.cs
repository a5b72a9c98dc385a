/*
 * Draws a model's full port as a fixed 20 by 20 square on a diagram and shows the element's
 * property string as its name. Drawing paints the shape first and then stereotypes, tagged values
 * and the name. The default bounds and the bounds constraint both hold the same size. No details
 * specific to this type are saved or loaded.
 */
using System;
using System.Xml.Linq;
using System.Drawing;
using ElleRen.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML
{
    [Serializable()]
    [Obsolete]
    public class ConcreteSysMLFullPort : ConcreteBorderNamedElement<SysMLFullPort>
    {
        protected ConcreteSysMLFullPort() { }
        public ConcreteSysMLFullPort(SysMLFullPort item) : base(item) { }
        public ConcreteSysMLFullPort(SysMLFullPort item, RectangleF bounds) : base(item, bounds) { }

        public override RectangleF GetDefaultBounds()
        {
            // Starts as a 20 by 20 square at the origin; ApplyBoundsConstraints forces the same
            // size, so the two numbers must change together.
            return new RectangleF(0, 0, 20, 20);
        }

        /// <summary>
        /// Empty override: nothing specific to this type is written, which matches the empty load
        /// overrides below.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF nameRect = Bounds;

            // The shadow goes first, then the fill and the border, so each layer paints over the
            // one before; the text comes last so the fill cannot cover it.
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
            // Keeps the current Location but resets any size, e.g. a resize to 40 by 30 at (5, 5)
            // ends as 20 by 20 at (5, 5).
            SetBoundsWithoutRecalculation(new RectangleF(Location, new SizeF(20, 20)), true);
        }

        public override string GetDisplayedName()
        {
            // The shown name is the model element's property string, not a plain name.
            return ModelElement.GetPropertyString().ToString();
        }
        public override DiagramNavigableField GetNameField()
        {
            // Returns null when the name is hidden; otherwise the editable field covers NameBounds
            // rounded to whole pixels.
            if (IsNameDisplayed)
                return DiagramNavigableField.GetMultiLineTextField(this, null, "Name", ModelElement.GetPropertyString(), Rectangle.Round(NameBounds),
                    Style.NameStyle.Font, true);
            else
                return null;
        }
    }
}
