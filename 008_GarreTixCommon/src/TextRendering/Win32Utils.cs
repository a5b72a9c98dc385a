/*
 * Converts a GraphicsPath into its outline through the GDI+ flat function GdipWindingModeOutline,
 * and returns the input path unchanged whenever that cannot be done.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace GarreTix.Common.TextRendering
{
	public static class Win32Utils
	{
        [DllImport("gdiplus.dll", EntryPoint = "GdipWindingModeOutline")]
        public static extern int GdipWindingModeOutline(HandleRef path, IntPtr matrix, float flatness);

		public static GraphicsPath GetOutline (GraphicsPath path)
		{
			try {
				var outline = new GraphicsPath(path.PathPoints, path.PathTypes);
                // The native handle of the copied path is read through reflection from a private
                // field; if the field or its value is missing, or anything throws, the original
                // path is returned.
                var nativePathInfo = outline.GetType().GetField("nativePath", BindingFlags.NonPublic | BindingFlags.Instance);
                if (nativePathInfo == null)
                    return path;
                var nativePath = nativePathInfo.GetValue(outline);
                if (nativePath == null)
                    return path;
                GdipWindingModeOutline(new HandleRef(outline, (IntPtr)nativePath), IntPtr.Zero, (float)0.25);
                return outline;
            }
            catch {
				return path;
			}
		}
    }
}
