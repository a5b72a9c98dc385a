#if MONO
using GarreTix.Common.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// Mono's Windows Forms has no per-monitor DPI: a control's DeviceDpi is the screen's.
    /// </summary>
    public static class MonoDpi
    {
        extension(Control control)
        {
            public int DeviceDpi => DrawingUtils.GetCurrentDpi();
        }
    }
}
#endif
