/*
 * Draws a relational link on a diagram as a dashed line carrying only its name. DrawElement draws
 * the selection, then the dashed line through a pen built on each call, then the name. The link
 * contributes no relation text of its own.
 */
using System;
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Synchro;
using ElleRen.Svg;

namespace ElleRen.Core.DiagramItems.Idef3
{
    /// <summary>
    /// Bir Idef3 RelationalLink elementini ifade eden sınıftır.
    /// </summary>
    [Serializable]
    public class ConcreteIdef3RelationalLink : Concrete.ConcreteRelation<Idef3RelationalLink>
    {
        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected ConcreteIdef3RelationalLink()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="modelElement">Model elementidir.</param>
        public ConcreteIdef3RelationalLink(Idef3RelationalLink modelElement)
            : base(modelElement)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            // The selection is drawn before the line, so the line and name are painted over it.
            DrawSelection(drawer, param);

            // Dashed Relation Line çiz
            DrawDashedRelationLine(drawer, param, style);

            // Relation Name
            DrawName(drawer, param, null);
        }

        private void DrawDashedRelationLine(DiagramDrawer drawer, DrawingParameters param, ItemStyle style)
        {
            using (Pen pen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                // GDI+ reads DashPattern entries as multiples of the pen width, so the 5-on, 4-off
                // pattern is passed through DrawingUtils.FixDashPattern together with the border
                // width rather than set as given.
                pen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new[] { 5f, 4f });
                DrawRelationLine(drawer, param, pen);
            }
        }

        public override string GetRelationText()
        {
            // An empty string gives the link no relation text.
            return "";
        }
    }
}
