namespace GarreTix.Controls.StyledPanel
{
    /// <summary>
    /// A double-buffered panel that its owner paints in its own style (title and filter bars):
    /// PaintBackground lets the owner draw the background under the child controls.
    /// </summary>
    public class StyledPanel : Panel
    {
        public event PaintEventHandler PaintBackground;

        public StyledPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            PaintBackground?.Invoke(this, e);
        }
    }
}
