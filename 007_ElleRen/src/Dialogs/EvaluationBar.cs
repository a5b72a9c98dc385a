using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs
{
    /// <summary>
    /// Shows how much of the evaluation period is left: a bar filled by DaysLeft out of
    /// EvaluationPeriod (days, or minutes for the short evaluation), red when little is left.
    /// </summary>
    public class EvaluationBar : Control
    {
        public EvaluationBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public int DaysLeft { get; set; }

        public int EvaluationPeriod { get; set; } = 30;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            float ratio = EvaluationPeriod <= 0 ? 0 : Math.Max(0, Math.Min(1, DaysLeft / (float)EvaluationPeriod));
            var filled = new Rectangle(bounds.X, bounds.Y, (int)(bounds.Width * ratio), bounds.Height);
            e.Graphics.FillRectangle(SystemBrushes.Window, bounds);
            using (var brush = new SolidBrush(ratio < 0.25f ? Color.IndianRed : Color.MediumSeaGreen))
                e.Graphics.FillRectangle(brush, filled);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds);
        }
    }
}
