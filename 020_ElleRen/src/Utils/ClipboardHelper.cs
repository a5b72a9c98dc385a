using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;

namespace ElleRen.Utils
{
    public static class ClipboardHelper
    {
        /// <summary>
        /// An empty selection is ignored, so the clipboard keeps its previous contents; a null list
        /// throws.
        /// </summary>
        public static void Copy(List<IConcreteDiagramElement> selectedItems, nint windowHandle)
        {
            if (selectedItems.Count > 0)
            {
                // Puts all four formats on the clipboard; relation ordering follows the user
                // setting.
                ClipboardUtils.CopyToClipboard(selectedItems, true, true, true, true, windowHandle, Properties.Settings.Default.RelationsAlwaysOnTop);
            }
        }

        /// <summary>
        /// Same as Copy above, but the caller picks which formats to write.
        /// </summary>
        public static void Copy(List<IConcreteDiagramElement> selectedItems, bool objects, bool bitmap,
            bool vector, bool text, nint windowHandle)
        {
            if (selectedItems.Count > 0)
            {
                ClipboardUtils.CopyToClipboard(selectedItems, objects, bitmap, vector, text, windowHandle, Properties.Settings.Default.RelationsAlwaysOnTop);
            }
        }
    }
}
