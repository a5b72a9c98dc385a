using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Styles
{
    /// <summary>
    /// The style that an event of the style editor is about (an alternate style just added).
    /// </summary>
    public class StyleEventArgs : EventArgs
    {
        public ItemStyle Style { get; }

        public StyleEventArgs(ItemStyle style)
        {
            Style = style;
        }
    }
}
