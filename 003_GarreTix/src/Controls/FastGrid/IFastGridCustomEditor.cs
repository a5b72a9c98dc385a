/*
 * Contract for a custom grid cell editor: a window handle and data bindings from its base
 * interfaces, the edited value, visibility, a multi-line flag, and whether moving to the cell
 * above or below is allowed.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GarreTix.Controls.FastGrid;

public interface IFastGridCustomEditor : IWin32Window, IBindableComponent
{
    /// <summary>
    /// Hidden from designer serialization, so the edited value is never written into designer code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    object? EditedContent { get; set; }
    
    bool IsMultiLineEditor { get; }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    bool Visible { get; set; }
    
    bool CanNavigateToCellAbove { get; }
    bool CanNavigateToCellBelow { get; }
}
