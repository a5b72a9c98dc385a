using System.Windows.Forms;

namespace GarreTix.Controls.ColorCombo;

/// <summary>
/// Double-buffered footer panel that redraws on resize.
/// </summary>
internal sealed class QuickColorFooterPanel : Panel
{
    /// <summary>
    /// All painting happens in WM_PAINT into an off-screen buffer, and resizing triggers a full
    /// repaint, avoiding flicker and stale edges.
    /// </summary>
    public QuickColorFooterPanel()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
    }
}
