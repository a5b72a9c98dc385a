/*
 * Receiver of style property notifications: single changes, full updates, and context menu opening
 * and closing.
 */
using System.Windows.Forms;

namespace ElleRen.Dialogs.Styles.Properties
{
    public interface IPropertyNotifyTarget
    {
        void NotifyChange(StylePropertyItem property);
        void UpdateAll();
        void NotifyOpenContextMenu();
        void NotifyClosingContextMenu(bool unconfirmed);
    }
}
