/*
 * A list entry that stores a CustomDashStyle in its Tag and paints it. The Any style is painted as
 * its name, centred; every other style is painted as a 2-pixel sample line across the middle of
 * the row, using the style's own dash pattern. Selection and hover backgrounds are drawn before
 * the content so the content stays on top.
 */
using System.Linq;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core.Projecting;
using System.Drawing;
using GarreTix.Common.Gui.Rendering;

namespace ElleRen.CustomDiagramCreation
{
    public class LineStyleListItem : EnhancedListItem
    {
        public CustomDashStyle DashStyle
        {
            // This cast relies on the constructor having put a CustomDashStyle into Tag, and it
            // fails if Tag is later replaced with something else.
            get { return (CustomDashStyle)Tag; }
        }

        public LineStyleListItem(CustomDashStyle dashStyle)
            : base(dashStyle.Name)
        {
            Tag = dashStyle;
        }

        public override void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
        {
            if (isSelected)
                DrawSelection(g, bounds);

            if (isHover)
                DrawHover(g, bounds);

            // The text or line takes the selection colour so it stays readable on the selection
            // background.
            Color foreColor = isSelected ? ApplicationRenderer.BasicStyle.ListSelectionForeColor :
                ApplicationRenderer.BasicStyle.ListForeColor;

            if (DashStyle == CustomDashStyle.Any)
            {
                g.DrawString(DashStyle.Name, Owner.Font, new SolidBrush(foreColor),
                             bounds,
                             new StringFormat()
                                {
                                    Alignment = StringAlignment.Center,
                                    LineAlignment = StringAlignment.Center
                                });
            }
            else
            {
                using (Pen drawPen = new Pen(foreColor, 2))
                {
                    DashStyle.ApplyToPen(drawPen);
                    // The vertical middle uses integer division, so with Y 10 and Height 21 the
                    // line is drawn at y 20.
                    g.DrawLine(drawPen, bounds.X, bounds.Y + bounds.Height / 2, bounds.Right, bounds.Y + bounds.Height / 2);
                }
            }
        }
    }
}
