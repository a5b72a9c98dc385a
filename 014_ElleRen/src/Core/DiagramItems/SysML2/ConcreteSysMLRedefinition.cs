/*
 * Draws a redefinition as a solid relation line with a triangle cap and a perpendicular dash
 * placed behind it.
 */
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete redefinition relationship.
    public class ConcreteSysMLRedefinition : ConcreteSysMLTypeRelationship<SysMLRedefinition>
    {
        #region LOD0

        public ConcreteSysMLRedefinition()
        {
        }

        public ConcreteSysMLRedefinition(SysMLRedefinition item)
            : base(item)
        {
        }

        public override string GetRelationText()
        {
            return "";
        }

        #endregion

        #region LOD0 - Drawing

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);

            DrawSelection(drawer, param);

            // The line is drawn first so the caps are painted over it.
            DrawRelationLine(drawer, param);

            Line line = GetEndLine();

            // DrawTriangle returns a position on the line, which is passed to
            // DrawPerpendicularDash, so the dash's place depends on the triangle's size.
            float toPoint = RelationshipCaps.DrawTriangle(drawer, param, style, line, 0, 1, 18);

            RelationshipCaps.DrawPerpendicularDash(drawer, param, style, line, toPoint, 0.6f);

            DrawRelationshipTexts(drawer, param, "", true);
        }

        #endregion
    }
}
