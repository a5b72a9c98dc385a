namespace GarreTix.Controls.ImmediateSplitterControl
{
    /// <summary>
    /// A splitter that resizes the docked control while it is dragged, not only when the mouse is
    /// released.
    /// </summary>
    public class ImmediateSplitter : Splitter
    {
        protected override void OnSplitterMoving(SplitterEventArgs e)
        {
            base.OnSplitterMoving(e);
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            int position = vertical ? e.SplitX : e.SplitY;
            int current = vertical ? Left : Top;
            if (position != current)
                SplitPosition += Dock == DockStyle.Left || Dock == DockStyle.Top ? position - current : current - position;
        }
    }
}
