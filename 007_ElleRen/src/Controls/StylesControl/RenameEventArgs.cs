using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.StylesControl
{
    /// <summary>
    /// A style renamed in the styles panel and the name the user typed for it.
    /// </summary>
    public class RenameEventArgs : EventArgs
    {
        public ItemStyle Style { get; }

        public string NewName { get; }

        public RenameEventArgs(ItemStyle style, string newName)
        {
            Style = style;
            NewName = newName;
        }
    }
}
