/*
 * Pauses and resumes painting of a control by sending WM_SETREDRAW through the Windows API. Calls
 * must be paired, and resuming repaints the control at once because changes made while paused were
 * not drawn.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace GarreTix.Common.Utils;

public static class DrawingControl
{
    private const int WM_SETREDRAW = 11;

    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    public static extern int SendMessage(nint hWnd, int wMsg, bool wParam, int lParam);

    public static void SuspendDrawing(Control parent)
    {
        SendMessage(parent.Handle, WM_SETREDRAW, false, 0);
    }

    public static void ResumeDrawing(Control parent)
    {
        SendMessage(parent.Handle, WM_SETREDRAW, true, 0);
        parent.Refresh();
    }
}
