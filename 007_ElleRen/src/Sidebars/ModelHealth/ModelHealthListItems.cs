/*
 * Provides owner-drawn rows for the model health list: one type for a single issue and one for a
 * plain message. Both types return no image from GetIcon. Instead, each paints its icon and two
 * lines of text inside DrawContent, using the icon and text rectangles the base item computes at
 * the owner's DPI scale. An issue row draws a rounded tile colored by category with a glyph, a
 * severity-colored outline and corner dot, a bold title, a dimmer line joining path and
 * description, and a category badge on the right. Category colors and glyphs come from
 * case-insensitive substring matches on the category name, checked in a fixed order. A message row
 * shows a title, a description and a drawn check-mark circle.
 */
using System;
using ElleRen.Core.ModelHealth;

using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.EnhancedList;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Sidebars.ModelHealth
{
    [Serializable]
    public class ModelHealthIssueListItem : IconListItem
    {
        /// <summary>
        /// These formats are static and shared by every row. They keep text on one line and end
        /// overflowing text with an ellipsis.
        /// </summary>
        private static readonly StringFormat oneLineStringFormat = new StringFormat
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center,
            FormatFlags = StringFormatFlags.NoWrap,
            Trimming = StringTrimming.EllipsisCharacter
        };

        private static readonly StringFormat centerStringFormat = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center,
            FormatFlags = StringFormatFlags.NoWrap,
            Trimming = StringTrimming.EllipsisCharacter
        };

        public ModelHealthIssueListItem(ModelHealthIssue issue, string title, string path, string description)
        {
            Issue = issue;
            Text = title;

            Path = path;
            Description = description;

            // Tag also holds the issue, so code that reads only the generic Tag can get back to
            // it.
            Tag = issue;
        }

        public ModelHealthIssue Issue { get; }

        public string Path { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// GetIcon returns null and returns no owned image, so there is nothing for the base item
        /// to dispose.
        /// </summary>
        protected override bool IsDisposableIcon()
        {
            return false;
        }

        protected override Image GetIcon(float zoom)
        {
            return null;
        }

        protected override int GetIconSize(float zoom)
        {
            // Without an owner, a scaled height of 62 is assumed.
            int itemHeight = Owner?.ItemHeight
                ?? ApplicationRenderer.Scale(62, zoom);

            // The icon is the scaled 32, reduced to leave the scaled 12 of margin in short rows.
            // For example, with a scaled item height of 40, the size is min(32, 40 - 12) = 28.
            return Math.Min(ApplicationRenderer.Scale(32, zoom), itemHeight - ApplicationRenderer.Scale(12, zoom));
        }

        public override void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
        {
            // An owner is required here for its DPI and font, so an unattached row draws nothing.
            if (Owner == null)
                return;

            float zoom = ApplicationRenderer.GetScaleFactor(Owner.DeviceDpi);

            Rectangle iconBounds = GetIconBounds(bounds, zoom);
            RectangleF textBounds = GetTextBounds(bounds, zoom);

            DrawIssueIcon(g, iconBounds);
            DrawTextContent(g, isSelected, textBounds, zoom);
        }

        private void DrawTextContent(Graphics g, bool isSelected, RectangleF textBounds, float zoom)
        {
            // The badge is placed first because the title's width depends on where the badge
            // starts.
            RectangleF badgeBounds = GetBadgeBounds(textBounds, zoom);

            // The title stops a scaled 8 short of the badge and is floored at 0, so a narrow row
            // gets an empty rectangle instead of a negative width.
            RectangleF firstLineBounds = new RectangleF(
                textBounds.Left,
                textBounds.Top + ApplicationRenderer.Scale(5, zoom),
                Math.Max(0, badgeBounds.Left - textBounds.Left - ApplicationRenderer.Scale(8, zoom)),
                ApplicationRenderer.Scale(21, zoom)
            );

            // The second line starts one scaled unit above the title's bottom and uses the full
            // text width, so it may run under the badge area.
            RectangleF secondLineBounds = new RectangleF(
                textBounds.Left,
                firstLineBounds.Bottom - ApplicationRenderer.Scale(1, zoom),
                textBounds.Width,
                ApplicationRenderer.Scale(24, zoom)
            );

            Color mainColor = isSelected
                ? ApplicationRenderer.BasicStyle.ListSelectionForeColor
                : ApplicationRenderer.BasicStyle.ForeColor;

            // The secondary text is the main color with reduced alpha: 215 on the selection color,
            // 165 on the normal color.
            Color secondColor = isSelected
                ? Color.FromArgb(215, ApplicationRenderer.BasicStyle.ListSelectionForeColor)
                : Color.FromArgb(165, ApplicationRenderer.BasicStyle.ForeColor);

            // Fonts and brushes are created for each paint and disposed at the end of the block.
            using (Font titleFont = new Font(Owner.Font, FontStyle.Bold))
            using (Brush mainBrush = new SolidBrush(mainColor))
            using (Brush secondBrush = new SolidBrush(secondColor))
            {
                g.DrawString(Text ?? "", titleFont, mainBrush, firstLineBounds, oneLineStringFormat);

                string secondLine = GetSecondLineText();

                g.DrawString(secondLine, Owner.Font, secondBrush, secondLineBounds, oneLineStringFormat);

                DrawCategoryBadge(g, badgeBounds, isSelected);
            }
        }

        /// <summary>
        /// Either part may be missing. Path "Pkg/A" with description "No doc" gives "Pkg/A · No
        /// doc"; a blank path gives just the description; a blank description gives just the path.
        /// </summary>
        private string GetSecondLineText()
        {
            if (string.IsNullOrWhiteSpace(Path))
                return Description ?? "";

            if (string.IsNullOrWhiteSpace(Description))
                return Path;

            return Path + " · " + Description;
        }

        /// <summary>
        /// The badge has a fixed scaled size of 86 by 18. It is right-aligned in the text area and
        /// sits a scaled 8 below its top.
        /// </summary>
        private RectangleF GetBadgeBounds(RectangleF textBounds, float zoom)
        {
            float badgeWidth = ApplicationRenderer.Scale(86, zoom);
            float badgeHeight = ApplicationRenderer.Scale(18, zoom);

            return new RectangleF(
                textBounds.Right - badgeWidth,
                textBounds.Top + ApplicationRenderer.Scale(8, zoom),
                badgeWidth,
                badgeHeight
            );
        }

        private void DrawCategoryBadge(Graphics g, RectangleF bounds, bool isSelected)
        {
            if (Issue == null)
                return;

            // The badge label is the category enum's name, and the same name drives the color
            // lookup.
            string label = Issue.Category.ToString();
            Color baseColor = GetCategoryColor(label);

            // On a selected row, the badge switches to translucent white fill and border and uses
            // the selection text color. Otherwise it uses faint tints of the category color.
            Color fillColor = isSelected
                ? Color.FromArgb(45, Color.White)
                : Color.FromArgb(28, baseColor);

            Color borderColor = isSelected
                ? Color.FromArgb(90, Color.White)
                : Color.FromArgb(90, baseColor);

            Color textColor = isSelected
                ? ApplicationRenderer.BasicStyle.ListSelectionForeColor
                : baseColor;

            // The corner radius of 8 is not scaled by zoom. The badge font is one point smaller
            // than the owner's font but never below 6.
            using (GraphicsPath path = CreateRoundedRectanglePath(Rectangle.Round(bounds), 8))
            using (Brush fillBrush = new SolidBrush(fillColor))
            using (Pen borderPen = new Pen(borderColor))
            using (Brush textBrush = new SolidBrush(textColor))
            using (Font badgeFont = new Font(
                Owner.Font.FontFamily,
                Math.Max(6.0f, Owner.Font.Size - 1.0f),
                FontStyle.Bold))
            {
                g.FillPath(fillBrush, path);
                g.DrawPath(borderPen, path);
                g.DrawString(label, badgeFont, textBrush, bounds, centerStringFormat);
            }
        }

        private void DrawIssueIcon(Graphics g, Rectangle bounds)
        {
            if (Issue == null)
                return;

            Color categoryColor = GetCategoryColor(Issue.Category.ToString());
            Color severityColor = GetSeverityColor(Issue.Severity);
            string glyph = GetCategoryGlyph(Issue.Category.ToString());

            Rectangle iconBounds = bounds;
            // The rectangle is shrunk by one pixel on each side so the outline pen is not clipped
            // by the row bounds.
            iconBounds.Inflate(-1, -1);

            // Anti-aliasing is turned on only for this icon, and the previous mode is put back
            // afterwards.
            var oldSmoothing = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Sizes follow the icon. For a 32-pixel bounds inflated to 30, the radius is max(5, 6)
            // = 6, the outline is max(2, 32/12) ≈ 2.67 wide, and the glyph font is max(8, 12.6) =
            // 12.6.
            using (GraphicsPath path = CreateRoundedRectanglePath(iconBounds, Math.Max(5, iconBounds.Width / 5)))
            using (Brush categoryBrush = new SolidBrush(categoryColor))
            using (Pen severityPen = new Pen(severityColor, Math.Max(2f, bounds.Width / 12f)))
            using (Font glyphFont = new Font("Segoe UI", Math.Max(8f, iconBounds.Height * 0.42f), FontStyle.Bold))
            using (Brush glyphBrush = new SolidBrush(Color.White))
            {
                g.FillPath(categoryBrush, path);
                g.DrawPath(severityPen, path);

                // The glyph is drawn centered in white over the category fill.
                g.DrawString(glyph, glyphFont, glyphBrush, iconBounds, centerStringFormat);

                DrawSeverityDot(g, iconBounds, severityColor);
            }

            g.SmoothingMode = oldSmoothing;
        }

        private void DrawSeverityDot(Graphics g, Rectangle bounds, Color severityColor)
        {
            // The dot is a quarter of the icon width but at least 7. For example, a width of 30
            // gives max(7, 7) = 7.
            int dotSize = Math.Max(7, bounds.Width / 4);

            // The dot sits at the top-right corner, pushed one pixel right and up so it overlaps
            // the tile's edge.
            Rectangle dotBounds = new Rectangle(
                bounds.Right - dotSize + 1,
                bounds.Top - 1,
                dotSize,
                dotSize
            );

            using (Brush dotBrush = new SolidBrush(severityColor))
            using (Pen dotPen = new Pen(Color.White, 1.5f))
            {
                g.FillEllipse(dotBrush, dotBounds);
                g.DrawEllipse(dotPen, dotBounds);
            }
        }

        private Color GetSeverityColor(ModelHealthSeverity severity)
        {
            // Error and Warning have their own colors; any other severity value falls to the
            // default color.
            switch (severity)
            {
                case ModelHealthSeverity.Error:
                    return Color.FromArgb(190, 18, 60);

                case ModelHealthSeverity.Warning:
                    return Color.FromArgb(217, 119, 6);

                default:
                    return Color.FromArgb(59, 130, 246);
            }
        }

        private Color GetCategoryColor(string category)
        {
            category ??= "";

            // Matching is by substring and the first hit wins. A name containing both "Layout" and
            // "Diagram" gets the Layout color because Layout is checked earlier. The glyph lookup
            // uses the same order, so color and glyph stay paired.
            if (Contains(category, "Naming"))
                return Color.FromArgb(124, 58, 237);

            if (Contains(category, "Relationship"))
                return Color.FromArgb(37, 99, 235);

            if (Contains(category, "Documentation"))
                return Color.FromArgb(13, 148, 136);

            if (Contains(category, "Style"))
                return Color.FromArgb(219, 39, 119);

            if (Contains(category, "Layout"))
                return Color.FromArgb(2, 132, 199);

            if (Contains(category, "Readability"))
                return Color.FromArgb(14, 165, 233);

            if (Contains(category, "Diagram"))
                return Color.FromArgb(79, 70, 229);

            if (Contains(category, "Consistency"))
                return Color.FromArgb(22, 163, 74);

            if (Contains(category, "Completeness"))
                return Color.FromArgb(234, 88, 12);

            // Category names that match none of the checks get this neutral fallback color.
            return Color.FromArgb(100, 116, 139);
        }

        private string GetCategoryGlyph(string category)
        {
            category ??= "";

            if (Contains(category, "Naming"))
                return "A";

            if (Contains(category, "Relationship"))
                return "↔";

            if (Contains(category, "Documentation"))
                return "¶";

            if (Contains(category, "Style"))
                return "S";

            if (Contains(category, "Layout"))
                return "L";

            if (Contains(category, "Readability"))
                return "R";

            if (Contains(category, "Diagram"))
                return "D";

            if (Contains(category, "Consistency"))
                return "✓";

            if (Contains(category, "Completeness"))
                return "□";

            // An unmatched category gets "!", which pairs with the fallback color.
            return "!";
        }

        private bool Contains(string text, string value)
        {
            // The comparison is ordinal and ignores case, so "naming" and "Naming" both match.
            return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// The caller owns the returned path and must dispose it.
        /// </summary>
        private GraphicsPath CreateRoundedRectanglePath(Rectangle bounds, int radius)
        {
            int diameter = radius * 2;
            GraphicsPath path = new GraphicsPath();

            // An empty or negative rectangle yields an empty path, which fills and outlines as
            // nothing.
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return path;

            // The diameter is capped by the width and the height so opposite arcs never cross. For
            // example, radius 8 on a rectangle 12 high gives a diameter of 12, a full semicircle
            // on each end.
            if (diameter > bounds.Width)
                diameter = bounds.Width;

            if (diameter > bounds.Height)
                diameter = bounds.Height;

            // The arcs run clockwise from the top-left corner. CloseFigure joins them with
            // straight edges.
            path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
            path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
            path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();

            return path;
        }
    }

    [Serializable]
    public class ModelHealthMessageListItem : IconListItem
    {
        private static readonly StringFormat textFormat = new StringFormat
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center,
            FormatFlags = StringFormatFlags.NoWrap,
            Trimming = StringTrimming.EllipsisCharacter
        };

        /// <summary>
        /// A message row has no issue, path, category or severity; it shows only a title, a
        /// description and a fixed icon.
        /// </summary>
        public ModelHealthMessageListItem(string title, string description)
        {
            Text = title;
            Description = description;
        }

        public string Description { get; set; }

        protected override bool IsDisposableIcon()
        {
            return false;
        }

        protected override Image GetIcon(float zoom)
        {
            return null;
        }

        public override void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
        {
            if (Owner == null)
                return;

            float zoom = ApplicationRenderer.GetScaleFactor(Owner.DeviceDpi);

            Rectangle iconBounds = GetIconBounds(bounds, zoom);
            RectangleF textBounds = GetTextBounds(bounds, zoom);

            DrawIcon(g, iconBounds);

            RectangleF firstLineBounds = new RectangleF(
                textBounds.Left,
                textBounds.Top + ApplicationRenderer.Scale(5, zoom),
                textBounds.Width,
                ApplicationRenderer.Scale(22, zoom)
            );

            // Unlike the issue row, the second line starts right at the title's bottom, and the
            // title spans the full width because there is no badge.
            RectangleF secondLineBounds = new RectangleF(
                textBounds.Left,
                firstLineBounds.Bottom,
                textBounds.Width,
                ApplicationRenderer.Scale(24, zoom)
            );

            using (Font titleFont = new Font(Owner.Font, FontStyle.Bold))
            using (Brush mainBrush = new SolidBrush(ApplicationRenderer.BasicStyle.ForeColor))
            using (Brush secondBrush = new SolidBrush(Color.FromArgb(170, ApplicationRenderer.BasicStyle.ForeColor)))
            {
                g.DrawString(Text ?? "", titleFont, mainBrush, firstLineBounds, textFormat);
                g.DrawString(Description ?? "", Owner.Font, secondBrush, secondLineBounds, textFormat);
            }
        }
        private void DrawIcon(Graphics g, Rectangle bounds)
        {
            var oldSmoothing = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Changing the bounds here affects only this method's copy of the struct.
            bounds.Inflate(-2, -2);

            using (Brush fillBrush = new SolidBrush(Color.FromArgb(34, 160, 107)))
            using (Pen borderPen = new Pen(Color.FromArgb(28, 120, 85), 2f))
            {
                g.FillEllipse(fillBrush, bounds);
                g.DrawEllipse(borderPen, bounds);

                using (Pen checkPen = new Pen(Color.White, 2.2f))
                {
                    checkPen.StartCap = LineCap.Round;
                    checkPen.EndCap = LineCap.Round;

                    // The check mark is three points placed at fixed fractions of the circle's
                    // box, so it scales with the icon size.
                    PointF p1 = new PointF(
                        bounds.Left + bounds.Width * 0.28f,
                        bounds.Top + bounds.Height * 0.52f
                    );

                    PointF p2 = new PointF(
                        bounds.Left + bounds.Width * 0.43f,
                        bounds.Top + bounds.Height * 0.67f
                    );

                    PointF p3 = new PointF(
                        bounds.Left + bounds.Width * 0.73f,
                        bounds.Top + bounds.Height * 0.34f
                    );

                    g.DrawLines(checkPen, new[] { p1, p2, p3 });
                }
            }
            g.SmoothingMode = oldSmoothing;
        }
    }
}
