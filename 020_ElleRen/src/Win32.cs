/*
 * Gives access to the user32 window-long calls and to style flags, for reading and changing a
 * window's border styles.
 */
using System;
using System.Runtime.InteropServices;

namespace ElleRen
{
    public static class Win32
    {
        public const int GWL_STYLE = (-16);
        public const int GWL_EXSTYLE = (-20);
        public const int WS_BORDER = 0x800000;
        public const int WS_EX_CLIENTEDGE = 0x00000200;

        #region Platform Invoke Signatures

        [DllImport("user32.dll", EntryPoint="SetWindowLong")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why a call that returns 0 failed.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        #endregion
    }
}
