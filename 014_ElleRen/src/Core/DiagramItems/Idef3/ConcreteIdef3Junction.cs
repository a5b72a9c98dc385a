/*
 * Draws a junction as a bordered rectangle with a vertical bar inset from its left side, plus a
 * second bar inset from its right side when the junction is synchronous. The junction symbol is
 * centred in the strip between the bars. The name is always hidden, and the persistence overrides
 * read and write nothing.
 */
using System;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Idef3
{
    [Serializable]
    public class ConcreteIdef3Junction : ConcreteEntity<Idef3Junction>
    {
        /// <summary>
        /// Forces the name off, whatever the base setting is.
        /// </summary>
        public override bool? OverridenShowName
        {
            get
            {
                return false;
            }
        }

        protected ConcreteIdef3Junction()
            : base()
        {
        }

        public ConcreteIdef3Junction(Idef3Junction junction)
            : base(junction)
        {
        }

        public ConcreteIdef3Junction(Idef3Junction junction, RectangleF bounds)
            : base(junction, bounds)
        {
        }

        /// <summary>
        /// The default size is a 40 by 40 square.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 40, 40);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle itemStyle = param.GetStyle(Style);
            RectangleF bounds = Bounds;

            Idef3Junction idef3Junction = ModelElement;

            DrawRectangle(drawer, param, bounds);

            // Each bar is inset by 10 × CapSize. With CapSize 1 and bounds X 0, width 40, c1X is
            // 10. c2X is 30 when synchronous, giving a symbol width of 20. Otherwise c2X is the
            // right edge at 40, giving a width of 30.
            float c1X = bounds.X + 10 * itemStyle.CapSize;
            float c2X = bounds.Right;
            if (idef3Junction.Synchronous)
            {
                c2X = bounds.Right - 10 * itemStyle.CapSize;
            }

            float symbolWidth = c2X - c1X;
            RectangleF symbolBounds = new RectangleF(c1X, bounds.Y, symbolWidth, bounds.Height);

            // A large CapSize can make the strip empty or inverted. For example, CapSize 4 on a
            // 40-wide synchronous box gives c1X 40 and c2X 0. The symbol then falls back to the
            // whole bounds.
            if (symbolBounds.Width <= 0)
            {
                symbolBounds = bounds;
            }

            // The left bar is always drawn. The right bar is drawn only for synchronous junctions.
            drawer.DrawLine(itemStyle, new PointF(c1X, bounds.Y), new PointF(c1X, bounds.Bottom));

            if (idef3Junction.Synchronous)
            {
                drawer.DrawLine(itemStyle, new PointF(c2X, bounds.Y), new PointF(c2X, bounds.Bottom));
            }

            string s = idef3Junction.GetJunctionSymbol();

            // A null or empty symbol draws no text, but the bars remain.
            if (!string.IsNullOrEmpty(s))
            {
                // NoWrap with NoClip keeps the symbol on one line, even when it is wider than the
                // strip.
                using (StringFormat sf = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip,
                    Trimming = StringTrimming.None
                })
                {
                    drawer.DrawString(s, itemStyle.TextStyle, symbolBounds, sf);
                }
            }
        }

        public override void SaveDetails(ProjectXml.SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        public override void LoadItemDetails(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }
    }
}
