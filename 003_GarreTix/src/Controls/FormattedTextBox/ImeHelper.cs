/*
 * Gathers Win32 IME message and flag constants and imm32.dll P/Invoke signatures so a control can
 * read composition text and place the composition window. A caller gets an input context from
 * ImmGetContext. It reads GCS_COMPSTR or GCS_RESULTSTR into a byte buffer with
 * ImmGetCompositionString, and each context it gets must be paired with ImmReleaseContext.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GarreTix.Controls.FormattedTextBox
{
	public static class ImeHelper
    {
		public const int WM_IME_COMPOSITION = 0x10F;
		public const int WM_IME_STARTCOMPOSITION = 0x10D;
		public const int WM_IME_ENDCOMPOSITION = 0x10E;

		public const int GCS_COMPSTR = 0x0008;
		public const int GCS_RESULTSTR = 0x0800;

		public const int CFS_POINT = 0x02;

		public const int WM_IME_CHAR = 0x286;
		public const int WM_IME_SETCONTEXT = 0x0281;

		[DllImport("imm32.dll", SetLastError = true)]
		public static extern IntPtr ImmGetContext(IntPtr hWnd);

		[DllImport("imm32.dll", CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
		public static extern Int32 ImmGetCompositionString(
			IntPtr hIMC,
			Int32 dwIndex,
			[Out]
		Byte[] lpBuf,
			Int32 dwBufLen
		);

		[DllImport("imm32.dll")]
		public static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);

		[DllImport("imm32.dll")]
		public static extern bool ImmSetCompositionWindow(IntPtr hIMC, ref COMPOSITIONFORM lpCompForm);

		/// <summary>
		/// Sequential layout mirrors the native COMPOSITIONFORM; with CFS_POINT in dwStyle,
		/// ptCurrentPos positions the window.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct COMPOSITIONFORM
		{
			public int dwStyle;
			public Point ptCurrentPos;
			public Rectangle rcArea;
		}
	}
}
