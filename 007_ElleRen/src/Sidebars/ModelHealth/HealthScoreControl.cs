/*
 * Paints a health score card by hand. On every paint, RatingProvider turns the current score into
 * a rating, which supplies the background, the accent colour, the rating text and the description.
 * Every setter invalidates the control, so a change shows on the next paint. Null strings fall
 * back to empty text, and a null provider falls back to HealthScorePresentation.GetRating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.ModelHealth;

namespace ElleRen.Sidebars.ModelHealth
{
    /// <summary>
    /// The score panel of the health sidebars: the caption, the score out of 100 in the colours of
    /// its rating, the rating's text and description, and the report's summary.
    /// </summary>
    public class HealthScoreControl : Control
    {
        private string caption = "";
        private int score;
        private string summary = "";
        private Func<int, HealthScoreRating> ratingProvider = HealthScorePresentation.GetRating;

        public HealthScoreControl()
        {
            // The control paints everything itself into a double buffer, and ResizeRedraw repaints
            // the whole card whenever its size changes.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<int, HealthScoreRating> RatingProvider
        {
            get { return ratingProvider; }
            // A null provider is replaced by the default, so OnPaint never calls a null delegate.
            set { ratingProvider = value ?? HealthScorePresentation.GetRating; Invalidate(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Invalidate(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Score
        {
            get { return score; }
            set { score = value; Invalidate(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Summary
        {
            get { return summary; }
            set { summary = value ?? ""; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            HealthScoreRating rating = ratingProvider(score);
            Graphics g = e.Graphics;
            // A rating with an empty BackColor leaves the control's own background; the accent
            // colour below falls back to ForeColor the same way.
            g.Clear(rating.BackColor.IsEmpty ? BackColor : rating.BackColor);
            Rectangle bounds = ClientRectangle;
            // Leaves an 8 pixel margin left and right and a 6 pixel margin at the top and bottom.
            bounds.Inflate(-8, -6);
            TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;

            TextRenderer.DrawText(g, caption, Font, new Rectangle(bounds.X, bounds.Y, bounds.Width, Font.Height), ForeColor, flags);
            // The score starts one font line plus 2 pixels below the caption.
            int y = bounds.Y + Font.Height + 2;
            // The score is drawn bold at 2.5 times the font size, so a 9 point font gives 22.5
            // points. Both extra fonts are disposed after drawing.
            using (var scoreFont = new Font(Font.FontFamily, Font.Size * 2.5f, FontStyle.Bold))
            {
                string scoreText = score.ToString();
                Size scoreSize = TextRenderer.MeasureText(g, scoreText, scoreFont);
                TextRenderer.DrawText(g, scoreText, scoreFont, new Point(bounds.X, y), rating.AccentColor.IsEmpty ? ForeColor : rating.AccentColor, TextFormatFlags.NoPrefix);
                using (var boldFont = new Font(Font, FontStyle.Bold))
                {
                    // The rating text and description form a column 6 pixels right of the measured
                    // score.
                    int x = bounds.X + scoreSize.Width + 6;
                    // Math.Max keeps the width at zero or more when the score already fills the
                    // width.
                    TextRenderer.DrawText(g, rating.Text ?? "", boldFont, new Rectangle(x, y + 2, Math.Max(0, bounds.Right - x), boldFont.Height), rating.AccentColor.IsEmpty ? ForeColor : rating.AccentColor, flags);
                    TextRenderer.DrawText(g, rating.Description ?? "", Font, new Rectangle(x, y + boldFont.Height + 2, Math.Max(0, bounds.Right - x), scoreSize.Height), ForeColor, flags);
                }
                // The summary starts below the score block and takes whatever height remains.
                y += scoreSize.Height + 2;
            }
            TextRenderer.DrawText(g, summary, Font, new Rectangle(bounds.X, y, bounds.Width, Math.Max(0, bounds.Bottom - y)), ForeColor, flags);
        }
    }
}
