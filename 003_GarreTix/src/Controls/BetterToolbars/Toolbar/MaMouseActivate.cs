/*
 * WM_MOUSEACTIVATE results: activate or not, and whether the click is discarded.
 */
namespace GarreTix.Controls.BetterToolbars.Toolbar;

/// <summary>The answers to WM_MOUSEACTIVATE.</summary>
internal enum MaMouseActivate
{
    MaActivate = 1,
    MaActivateAndEat = 2,
    MaNoActivate = 3,
    MaNoActivateAndEat = 4
}
