/*
 * Zoom modes: fit, auto-fit and centred-fit variants, step in or out, and normal.
 */
namespace ElleRen.Core
{
    public enum ZoomType
    {
        FitToWindow,
        FitToWidth,
        FitToHeight,
        AutoFitToWindow,
        AutoFitToWidth,
        AutoFitToHeight,
        AutoFitToWindowAndCenter,
        FitToWindowAndCenter,
        ZoomIn,
        ZoomOut,
        Normal
    }
}
