/*
 * The four sides listed as panel positions for the project tree picker.
 */
using GarreTix.Common.Gui;

namespace ElleRen.Controls.ProjectTreePicker
{
    public enum PanelPosition
    {
        Left,
        Right,
        Top,
        Bottom
    }
}
