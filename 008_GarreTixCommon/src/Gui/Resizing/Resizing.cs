/*
 * Contracts for layout driven by the current DPI, scaling to a given DPI, printing and preview,
 * and drop-downs with a sizable panel of tool strip items.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Common.Gui.Resizing;

public interface IIndependentZoomable
{
    void UpdateLayoutByCurrentDpi();
}

public interface IPrintableForm
{
    void PrintDialog();
    void ShowPrintPreviewDialog();
}

public interface IResizableDropDown
{
    Size DropDownPanelSize { get; set; }
    ToolStripItemCollection Items { get; }
}

public interface IZoomable
{
    void UpdateScale(int dpi);
}
