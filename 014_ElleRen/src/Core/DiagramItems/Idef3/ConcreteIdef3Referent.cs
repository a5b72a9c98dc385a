/*
 * Draws a referent as a rectangle split into a name area and a locator strip along the bottom. A
 * vertical bar is inset on the left, and a second bar on the right when the kind is CallWait.
 * CalculateLayoutInternal sizes the locator strip and stores it in locatorRect. DrawElement uses
 * it to split the box, and GetFieldAtNormalized uses it for hit-testing, so layout has to run
 * first. Editing the locator updates the model and invalidates the layout.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Idef3;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Idef3
{
    [Serializable]
    public class ConcreteIdef3Referent : ConcreteEntity<Idef3Referent>
    {
        /// <summary>
        /// This is set only by CalculateLayoutInternal and is an empty rectangle until then.
        /// </summary>
        private RectangleF locatorRect;

        protected ConcreteIdef3Referent()
            : base()
        {
        }

        public ConcreteIdef3Referent(Idef3Referent referent)
            : base(referent)
        {
        }

        public ConcreteIdef3Referent(Idef3Referent referent, RectangleF bounds)
            : base(referent, bounds)
        {
        }

        /// <summary>
        /// The default size is 80 wide by 50 high.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 80, 50);
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            var itemStyle = Style;
            var bounds = Bounds;
            Idef3Referent refer = ModelElement;

            SizeF nameSize = drawer.MeasureNameString(itemStyle, Name,
                bounds.Width, false);
            // A null locator is measured and drawn as an empty string.
            string loc = refer.Locator ?? "";

            // The strip height is the larger of the measured locator height and the text font
            // height, plus vertical padding. It is capped at the space left under the name. With
            // height 50, name 14, locator 13, font 15 and padding 4, this is min(36, 19) = 19.
            float locatorHeight = Math.Min(bounds.Height - nameSize.Height, Math.Max(drawer.MeasureOtherString(itemStyle, loc, bounds.Width, false).Height, itemStyle.TextStyle.Font.Height)
                + itemStyle.Padding.Vertical);

            // The strip is anchored to the bottom edge and spans the full width.
            locatorRect = new RectangleF(bounds.X, bounds.Bottom - locatorHeight, bounds.Width, locatorHeight);

            return base.CalculateLayoutInternal(drawer);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var itemStyle = param.GetStyle(Style);
            var bounds = Bounds;

            Idef3Referent refer = ModelElement;

            drawer.DrawRectangleShadow(itemStyle, bounds);
            drawer.DrawRectangleBackground(itemStyle, bounds);
            drawer.DrawRectangleBorder(itemStyle, bounds);

            string loc = refer.Locator ?? "";

            // The name area is whatever lies above the locator strip. Using the example sizes, it
            // is 50 − 19 = 31 high.
            RectangleF nameRect = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height - locatorRect.Height);

            // The bars are inset by 10 × CapSize and stop at the name area's bottom, so they do
            // not cross the locator strip.
            float c1X = bounds.X + 10 * itemStyle.CapSize;

            drawer.DrawLine(itemStyle, new PointF(c1X, bounds.Y), new PointF(c1X, nameRect.Bottom));

            if (refer.Kind == Idef3ReferentKind.CallWait)
            {
                float c2X = bounds.Right - 10 * itemStyle.CapSize;

                drawer.DrawLine(itemStyle, new PointF(c2X, bounds.Y), new PointF(c2X, nameRect.Bottom));
            }

            // A horizontal line separates the name area from the locator strip.
            drawer.DrawLine(itemStyle, new PointF(bounds.X, nameRect.Bottom), new PointF(bounds.Right, nameRect.Bottom));

            // The name is confined to the upper area, keeping it clear of the locator text.
            DrawName(drawer, param, nameRect);

            using (StringFormat stringFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            })
            {
                drawer.DrawString(loc, itemStyle.TextStyle, locatorRect, stringFormat);
            }
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // Only the locator strip is editable here. Points anywhere else return null.
            if (locatorRect.Contains(location))
            {
                return new DiagramNavigableField(this, ModelElement, "Locator", ModelElement.Locator, Rectangle.Round(locatorRect));
            }

            return null;
        }

        public override bool SetField(DiagramNavigableField field, string newValue, out Commands.Mementos.BasicMemento dependantChangeMemento)
        {
            dependantChangeMemento = null;

            // After the locator changes, the layout is invalidated because its height may change.
            // Other field names return false, and the memento is always null.
            if (field.Name == "Locator")
            {
                ModelElement.Locator = newValue;

                InvalidateLayout();
                return true;
            }

            return false;
        }

        #region Persistence
        public override void SaveDetails(ProjectXml.SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        public override void LoadItemDetails(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }
        #endregion // Persistence
    }
}
