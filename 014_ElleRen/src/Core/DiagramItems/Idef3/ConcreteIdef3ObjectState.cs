/*
 * Draws an object state as an ellipse with its name, laid out by the standard centred layout. An
 * individual state also gets a filled dot near the bottom, in the border colour. The default size
 * is 60 by 60, and the persistence overrides read and write nothing.
 */
using System;
using System.Drawing;
using GarreTix.Common.Drawing;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Idef3;

namespace ElleRen.Core.DiagramItems.Idef3
{
    [Serializable]
    public class ConcreteIdef3ObjectState : ConcreteEntity<Idef3ObjectState>
    {
        protected ConcreteIdef3ObjectState()
            : base()
        {
        }

        public ConcreteIdef3ObjectState(Idef3ObjectState modelElement)
            : base(modelElement)
        {
        }

        public ConcreteIdef3ObjectState(Idef3ObjectState modelElement, RectangleF bounds)
            : base(modelElement, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 60, 60);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var itemStyle = param.GetStyle(Style);
            var bounds = Bounds;

            Idef3ObjectState os = ModelElement;

            drawer.DrawEllipseShadow(itemStyle, bounds);
            drawer.DrawEllipseBackground(itemStyle, bounds);
            drawer.DrawEllipseBorder(itemStyle, bounds);

            // The dot has a diameter of 2 × 6 × CapSize. It is centred horizontally, and its
            // bottom edge sits one radius above the ellipse bottom. For bounds 0,0,60,60 with
            // CapSize 1, it occupies x 24–36 and y 42–54.
            if (os.Individual)
            {
                float diam = 6 * itemStyle.CapSize;
                float ix = bounds.X + (bounds.Width / 2) - diam;
                float iy = bounds.Bottom - (diam * 3);
                float weight = diam * 2;

                // The brush is created for this one fill and disposed right after it.
                using (SolidBrush brush = new SolidBrush(itemStyle.Border.BorderColor))
                {
                    drawer.FillEllipse(brush, new RectangleF(ix, iy, weight, weight));
                }
            }

            // The name is drawn last, so it appears over the ellipse and the dot.
            DrawName(drawer, param);


        }

        /// <summary>
        /// The name is placed by the base class's standard centred layout.
        /// </summary>
        protected override LayoutCalculationInfo CalculateLayoutInternal( DiagramDrawer drawer)
        {
            return CalculateStandardCenterLayout(drawer);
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
