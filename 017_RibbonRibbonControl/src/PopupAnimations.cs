using System;
using System.Diagnostics.CodeAnalysis;

namespace Ribbon.RibbonControl
{
    /// <summary>
    /// These are flags that can be combined, except None, which is 0 and so cannot be tested for
    /// with a bitwise AND.
    /// </summary>
    [Flags]
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32")]
    public enum PopupAnimations
    {
        /// <summary>
        /// Animates the window from left to right
        /// </summary>
        LeftToRight = 0x00000001,

        /// <summary>
        /// Animates the window from right to left.
        /// </summary>
        RightToLeft = 0x00000002,

        /// <summary>
        /// Animates the window from top to bottom.
        /// </summary>
        TopToBottom = 0x00000004,

        /// <summary>
        /// Animates the window from bottom to top. 
        /// </summary>
        BottomToTop = 0x00000008,

        /// <summary>
        /// Expands the window outward from its center.
        /// </summary>
        Center = 0x00000010,

        /// <summary>
        /// Uses slide animation. By default, roll animation is used.
        /// </summary>
        Slide = 0x00040000,

        /// <summary>
        /// Uses a fade effect. This flag can be used only if hwnd is a top-level window.
        /// </summary>
        Blend = 0x00080000,

        /// <summary>
        /// Uses roll animation. 
        /// </summary>
        Roll = 0x00100000,

        /// <summary>
        /// System default animation animation (hides animation options - left,right,top,bottom,center,slide,blend,roll)
        /// </summary>
        SystemDefault = 0x00200000,

        /// <summary>
        /// No animation (displays popup immediately)
        /// </summary>
        None = 0
    }
}
