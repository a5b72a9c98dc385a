/*
 * Suspends and resumes window painting with a nesting count per window handle, so paired calls can
 * nest. Only the first SuspendDrawing for a handle calls LockWindowUpdate, and only the matching
 * last ResumeDrawing releases it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace GarreTix.Common.Gui.Utils
{
	public class DrawingControlHelper
	{
		private const int WM_SETREDRAW = 11;
		/// <summary>
		/// Suspend depth per handle; a handle stays in the map only while its count is at least 1.
		/// </summary>
		private static Dictionary<IntPtr, int> nestings = new Dictionary<IntPtr, int>();
		public const int WM_MDINEXT = 0x0224;
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, Int32 wMsg, bool wParam, Int32 lParam);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll")] public static extern bool LockWindowUpdate(IntPtr hWndLock);


		public static void SuspendDrawing(Control parent)
		{
			if (parent == null) return;
			if (nestings.ContainsKey(parent.Handle))
			{
				nestings[parent.Handle]++;
			}
			else
			{
				nestings.Add(parent.Handle, 1);
				try
				{
					LockWindowUpdate(parent.Handle);
				}
				catch { }
			}
		}

		public static void ResumeDrawing(Control parent)
		{
			if (parent == null) return;
			if (nestings.ContainsKey(parent.Handle))
			{
				nestings[parent.Handle]--;
				if (nestings[parent.Handle] == 0)
				{
					nestings.Remove(parent.Handle);
				}
				else
				{
					return; //if it's not zero you don't want to resume drawing yet
				}
			}
			// Reached when the count drops to zero or the handle was never suspended; IntPtr.Zero
			// releases the lock.
			try
			{
				LockWindowUpdate(IntPtr.Zero);
			}
			catch { }
		}
	}
}
