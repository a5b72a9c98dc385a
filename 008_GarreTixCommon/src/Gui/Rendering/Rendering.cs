/*
 * Contracts for controls whose updates can be suppressed and for controls that apply a theme and
 * repaint.
 */
namespace GarreTix.Common.Gui.Rendering;

public interface IRenderingSuppressable
{
    bool SuppressUpdate { get; set; }
    void SafeUpdate();
    void SafeRefresh();
}

public interface IThemable
{
    void ApplyTheme();
    void Invalidate();
}
