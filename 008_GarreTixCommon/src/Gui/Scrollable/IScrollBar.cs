using System;
using System.Windows.Forms;

namespace GarreTix.Common.Gui.Scrollable
{
    /// <summary>
    /// What the mouse-wheel scrolling of ControlUtils needs of a scroll bar, be it a Windows Forms
    /// ScrollBar (WinFormScrollbar) or a control that scrolls itself.
    /// </summary>
    public interface IScrollBar
    {
        int Value { get; set; }
        int Minimum { get; set; }
        int Maximum { get; set; }
        int SmallChange { get; set; }
        int LargeChange { get; set; }
        Control Parent { get; set; }
        event ScrollEventHandler Scroll;
        event EventHandler ValueChanged;
    }
}
