using GarreTix.Common.Gui.Rendering;

namespace GarreTix
{
    /// <summary>
    /// Scaling written in the extension form that the controls call: sizes given at 96 DPI
    /// scaled for a control, a zoom factor or a Graphics.
    /// </summary>
    internal static class ScaleExtensions
    {
        public static int Scale(this int value, Control context) => ApplicationRenderer.Scale(value, context);

        /// <summary>The ribbon scales by its own ScaleFactor, as its Scaled sizes do.</summary>
        public static int Scale(this int value, Ribbon.RibbonControl.RibbonBar ribbon) => (int)(value * ribbon.ScaleFactor);

        public static int Scale(this int value, float zoom) => ApplicationRenderer.Scale(value, zoom);

        public static float GetScaleFactor(this Graphics g) => g.DpiX / 96f;

        public static float GetScaleFactor(this Control control) => ApplicationRenderer.GetScaleFactor(control);

        public static int GetDpi(this Control control) => control.DeviceDpi;

        public static SizeF Scale(this Size size, float factor) => new(size.Width * factor, size.Height * factor);
    }
}
