/*
 * Passes a Windows Forms control used as a cell editor to handlers. It is set once at
 * construction.
 */
using System;
using System.Windows.Forms;

namespace GarreTix.Controls.FastGrid
{
    public class EditorEventArgs : EventArgs
    {
        private Control editor;

        public Control Editor { get { return editor; } }

        public EditorEventArgs(Control editor)
        {
            this.editor = editor;
        }
    }
}
