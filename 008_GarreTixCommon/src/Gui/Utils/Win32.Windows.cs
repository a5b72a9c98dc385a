using System;
using System.Runtime.InteropServices;

namespace GarreTix.Common.Gui.Utils
{
    /// <summary>
    /// The user32 calls that the menus and toolbars make to keep the owner window's frame active
    /// and to map keys to characters. They run on Windows only.
    /// </summary>
    public static partial class Win32
    {
        [Flags]
        public enum RDW : uint
        {
            INVALIDATE = 0x0001,
            FRAME = 0x0400,
            Invalidate = INVALIDATE,
            Frame = FRAME
        }

        public enum VirtualKeyMapTypes : uint
        {
            MAPVK_VK_TO_VSC = 0,
            MAPVK_VSC_TO_VK = 1,
            MAPVK_VK_TO_CHAR = 2,
            MAPVK_VSC_TO_VK_EX = 3
        }

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, RDW flags);

        [DllImport("user32.dll")]
        public static extern uint MapVirtualKey(uint uCode, uint uMapType);
    }
}
