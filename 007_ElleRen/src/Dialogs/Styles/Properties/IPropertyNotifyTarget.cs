/*
 * Receives callbacks from style property items: a single changed value, a full refresh, a context
 * menu opening or closing, and the registration of popups next to DisposeOldDropDowns.
 */
using System.Windows.Forms;
using GarreTix.Controls.BetterToolbars.Menu;

namespace ElleRen.Dialogs.Styles.Properties;

public interface IPropertyNotifyTarget
{
    void NotifyChange(StylePropertyItem property,
                      object newValue);
    void UpdateAll();
    void NotifyOpenContextMenu();
    void NotifyClosingContextMenu(bool unconfirmed);
    void DisposeOldDropDowns();
    void RegisterDropDown(ToolStripDropDown popupWindow);
    /// <summary>
    /// Overload for the toolbar library's BetterContextMenu, beside the ToolStripDropDown overload.
    /// </summary>
    void RegisterDropDown(BetterContextMenu contextMenu);
}
