/*
 * Holds the application's palette as static Color fields and provides drawing helpers that paint
 * list and button states with it. Each Draw method fills a caller-supplied rectangle with a
 * vertical LinearGradientBrush between a pair of colors, then outlines it with a one-pixel border
 * in a third color. Callers pass in the Graphics and bounds, typically from their own paint
 * handlers. Fields without readonly can be reassigned at runtime, and because they are static
 * every later reader sees the new value. Readonly fields are fixed once the class has been
 * initialized.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElleRen.Core
{
    public static class ApplicationRenderer
    {
        /// <summary>
        /// These non-readonly bar, tab, section and panel-title colors can be replaced by other
        /// code, and the change applies everywhere at once.
        /// </summary>
        public static Color NavigationBarBackgroundColor = Color.DodgerBlue;
        public static Color NavigationBarForeColor = Color.White;

        public static Color FilterBarBackgroundColor = Color.DodgerBlue;
        public static Color FilterBarForeColor = Color.White;

        public static Color HighlightTabBorderColor = Color.DodgerBlue;
        public static Color HighlightTabColor1 = Color.DodgerBlue;
        public static Color HighlightTabColor2 = Color.DodgerBlue;
        public static Color HighlightTabForeColor = Color.White;

        public static Color SectionHighlightColor = Color.DodgerBlue;
        public static Color SectionHighlightForeColor = Color.White;

        /// <summary>
        /// An alpha of 100 out of 255 lets whatever lies underneath show through. The border below
        /// uses 200, so it is more opaque than the fill.
        /// </summary>
        public static readonly Color TextHighlightColor = Color.FromArgb(100, Color.DodgerBlue);
        public static readonly Color TextHighlightBorderColor = Color.FromArgb(200, Color.DodgerBlue);

        /// <summary>
        /// Uses the same two alphas as the active text highlight, applied to mid-grey (122,122,122)
        /// for the unfocused state.
        /// </summary>
        public static readonly Color InactiveTextHighlightColor = Color.FromArgb(100, Color.FromArgb(122, 122, 122));
        public static readonly Color InactiveTextHighlightBorderColor = Color.FromArgb(200, Color.FromArgb(122, 122, 122));

        /// <summary>
        /// An alpha of 40 makes this fainter than the 100 used by the hover and highlight fills.
        /// </summary>
        public static readonly Color MenuWiderContextColor = Color.FromArgb(40, Color.DodgerBlue);

        public static Color PanelTitleColor1 = Color.LightGray;
        public static Color PanelTitleColor2 = Color.LightGray;
        public static Color PanelTitleForeColor = Color.Black;

        public static Color ActivePanelTitleColor1 = Color.DodgerBlue;
        public static Color ActivePanelTitleColor2 = Color.DodgerBlue;
        public static Color ActivePanelTitleForeColor = Color.White;

        public static readonly Color HoverPanelTitleColor1 = Color.White;
        public static readonly Color HoverPanelTitleColor2 = Color.WhiteSmoke;
        public static readonly Color HoverPanelTitleForeColor = Color.Black;

        public static readonly Color UnderlinedButtonUnderlineColor = Color.DarkGray;
        public static readonly Color UnderlinedButtonBackgroundColor = Color.Transparent;
        public static readonly Color UnderlinedButtonForeColor = Color.Black;

        public static readonly Color HoverUnderlinedButtonUnderlineColor = Color.DodgerBlue;
        public static readonly Color HoverUnderlinedButtonBackgroundColor = Color.LightSkyBlue;
        public static readonly Color HoverUnderlinedButtonForeColor = Color.Black;

        public static readonly Color ListSelectionColorBorder = Color.DodgerBlue;
        /// <summary>
        /// These are the top and bottom colors of the vertical gradient in DrawListSelection.
        /// Because they are equal, the fill comes out flat.
        /// </summary>
        public static readonly Color ListSelectionColor1 = Color.LightSkyBlue;
        public static readonly Color ListSelectionColor2 = Color.LightSkyBlue;
        public static readonly Color ListSelectionForeColor = Color.Black;

        public static readonly Color InactiveListSelectionBorderColor = Color.FromArgb(122, 122, 122);
        public static readonly Color InactiveListSelectionColor1 = Color.FromArgb(192, 192, 192);
        public static readonly Color InactiveListSelectionColor2 = Color.FromArgb(192, 192, 192);
        public static readonly Color InactiveListSelectionForeColor = Color.Black;

        public static readonly Color MultiSelectHighlightColor = Color.LightSkyBlue;
        public static readonly Color InactiveMultiSelectHighlightColor = Color.FromArgb(192, 192, 192);

        public static readonly Color CheckedColor1 = Color.LightSkyBlue;
        public static readonly Color CheckedColor2 = Color.LightSkyBlue;
        public static readonly Color CheckedBorderColor = Color.DodgerBlue;

        public static readonly Color ButtonHoverColor1 = Color.LightSkyBlue;
        public static readonly Color ButtonHoverColor2 = Color.LightSkyBlue;
        public static readonly Color ButtonHoverBorderColor = Color.DodgerBlue;
        public static readonly Color ButtonHoverForeColor = Color.Black;

        public static readonly Color ForeColor = Color.Black;

        /// <summary>
        /// Fill and border share an alpha of 100, so the row drawn by DrawListHover blends with
        /// what is already painted beneath it.
        /// </summary>
        public static readonly Color HoverBorderColor = Color.FromArgb(100, Color.DodgerBlue);
        public static readonly Color HoverColor1 = Color.FromArgb(100, Color.DodgerBlue);
        public static readonly Color HoverColor2 = Color.FromArgb(100, Color.DodgerBlue);
        public static readonly Color HoverForeColor = Color.Black;

        public static readonly Color DragHoverBorderColor = Color.FromArgb(100, Color.DodgerBlue);
        /// <summary>
        /// Drag hover uses translucent white over a translucent blue border, unlike the opaque
        /// LightSkyBlue that DrawButtonHover paints.
        /// </summary>
        public static readonly Color DragHoverColor1 = Color.FromArgb(100, Color.White);
        public static readonly Color DragHoverColor2 = Color.FromArgb(100, Color.White);
        public static readonly Color DragHoverForeColor = Color.Black;

        /// <summary>
        /// Read once from SystemFonts.DefaultFont when the class initializes. A later change to the
        /// system font does not update it unless the field is reassigned.
        /// </summary>
        public static string DefaultUIFontName = SystemFonts.DefaultFont.Name;

        /// <summary>
        /// Paints the focused selection for a list row. The gradient fills all of bounds. The
        /// border uses Width-1 and Height-1 because DrawRectangle covers one pixel more than its
        /// size. For bounds (0,0,100,20) the outline runs from x 0 to 99 and y 0 to 19, staying
        /// inside the area.
        /// </summary>
        public static void DrawListSelection(Graphics g, Rectangle bounds)
        {
            using (Brush brush = new LinearGradientBrush(bounds, ListSelectionColor1, ListSelectionColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, bounds);
                g.DrawRectangle(new Pen(ListSelectionColorBorder), bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
        }

        /// <summary>
        /// Uses the same geometry as DrawListSelection with the grey inactive colors, for a
        /// selection in a list that does not have focus.
        /// </summary>
        public static void DrawInactiveListSelection(Graphics g, Rectangle bounds)
        {
            using (Brush brush = new LinearGradientBrush(bounds, InactiveListSelectionColor1, InactiveListSelectionColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, bounds);
                g.DrawRectangle(new Pen(InactiveListSelectionBorderColor), bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
        }

        /// <summary>
        /// Uses the same geometry as DrawListSelection with the translucent hover colors, so the
        /// row's own contents remain partly visible.
        /// </summary>
        public static void DrawListHover(Graphics g, Rectangle bounds)
        {
            using (Brush brush = new LinearGradientBrush(bounds, HoverColor1, HoverColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, bounds);
                g.DrawRectangle(new Pen(HoverBorderColor), bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
        }

        /// <summary>
        /// Shrinks the rectangle by one pixel in each dimension before both the fill and the
        /// outline. As a result, the fill also stops one pixel short of the right and bottom edges.
        /// For a 24x24 button, both calls use a 23x23 rectangle at the same location.
        /// </summary>
        public static void DrawButtonHover(Graphics g, Rectangle bounds)
        {
            Rectangle newBounds = new Rectangle(bounds.Location, new Size(bounds.Width - 1, bounds.Height - 1));
            using (Brush brush = new LinearGradientBrush(newBounds, ButtonHoverColor1, ButtonHoverColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, newBounds);
                g.DrawRectangle(new Pen(ButtonHoverBorderColor), newBounds);
            }
        }

        /// <summary>
        /// Uses the same shrunken geometry as DrawButtonHover, with the translucent drag colors.
        /// </summary>
        public static void DrawButtonDragHover(Graphics g, Rectangle bounds)
        {
            Rectangle newBounds = new Rectangle(bounds.Location, new Size(bounds.Width - 1, bounds.Height - 1));

            using (Brush brush = new LinearGradientBrush(newBounds, DragHoverColor1, DragHoverColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, newBounds);
                g.DrawRectangle(new Pen(DragHoverBorderColor), newBounds);
            }
        }

        /// <summary>
        /// Draws exactly what DrawButtonHover draws, using the hover colors for the selected state
        /// as well.
        /// </summary>
        public static void DrawButtonSelection(Graphics g, Rectangle bounds)
        {
            Rectangle newBounds = new Rectangle(bounds.Location, new Size(bounds.Width - 1, bounds.Height - 1));

            using (Brush brush = new LinearGradientBrush(newBounds, ButtonHoverColor1, ButtonHoverColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, newBounds);
                g.DrawRectangle(new Pen(ButtonHoverBorderColor), newBounds);
            }
        }

        /// <summary>
        /// Uses bounds without shrinking it. The outline therefore spans Width+1 by Height+1 pixels
        /// and reaches one pixel past the right and bottom of the fill.
        /// </summary>
        public static void DrawCheckedButton(Graphics g, Rectangle bounds)
        {
            g.FillRectangle(new LinearGradientBrush(bounds, CheckedColor1, CheckedColor2, LinearGradientMode.Vertical), bounds);
            g.DrawRectangle(new Pen(CheckedBorderColor), bounds);
        }
    }
}
