using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;

namespace ElleRen.Utils
{
    /// <summary>
    /// Puts diagram elements on the clipboard: as objects (for pasting into a diagram), as a
    /// picture, as a vector drawing (enhanced metafile) and as text (their names, one a line).
    /// </summary>
    public static class ClipboardHelper
    {
        private const uint CF_ENHMETAFILE = 14;

        /// <summary>
        /// All four formats. An empty selection is ignored, so the clipboard keeps its previous
        /// contents.
        /// </summary>
        public static void Copy(List<IConcreteDiagramElement> selectedItems, IntPtr windowHandle, RelationshipRenderingOrder order)
        {
            Copy(selectedItems, true, true, true, true, windowHandle, order);
        }

        /// <summary>
        /// The formats the caller picks; <paramref name="size"/> scales the picture and the
        /// drawing (1 is the diagram's own size).
        /// </summary>
        public static void Copy(List<IConcreteDiagramElement> selectedItems, bool objects, bool bitmap, bool vector, bool text,
            IntPtr windowHandle, RelationshipRenderingOrder order, float size = 1f)
        {
            if (selectedItems == null || selectedItems.Count == 0)
                return;

            var data = new DataObject();
            if (bitmap)
            {
                var exporter = new BitmapElementsExporter(selectedItems);
                Configure(exporter.Settings, order, size, false);
                data.SetData(DataFormats.Bitmap, exporter.GetBitmap());
            }
            if (objects)
            {
                // The elements stay in this process, as copied diagrams and folders do: they cannot
                // be serialized for the clipboard.
                Core.Utils.DiagramClipboardUtils.MarkCopied(data, selectedItems);
            }
            if (text)
            {
                string names = string.Join(Environment.NewLine, selectedItems.Select(x => x.Name).Where(x => !string.IsNullOrEmpty(x)));
                if (names.Length > 0)
                    data.SetData(DataFormats.UnicodeText, names);
            }

            Metafile metafile = null;
            if (vector)
            {
                var exporter = new EmfElementsExporter(selectedItems);
                Configure(exporter.Settings, order, size, true);
                metafile = exporter.GetMetafile();
            }

            bool onlyVector = metafile != null && !bitmap && !objects && !text;
            if (!onlyVector)
            {
                // Copied (flushed) so that the metafile can be added to the clipboard after it.
                Clipboard.SetDataObject(data, true);
            }
            // Without the Windows clipboard calls (Mono) the drawing is left out: that clipboard
            // serializes each format it serves, and a metafile cannot be saved there.
            if (metafile != null)
                PutEnhMetafile(windowHandle, metafile, onlyVector);
        }

        private static void Configure(ExportSettings settings, RelationshipRenderingOrder order, float size, bool transparent)
        {
            settings.RelationshipRenderingOrder = order;
            settings.RelationsAlwaysOnTop = order == RelationshipRenderingOrder.AlwaysOnTop;
            settings.Zoom = size > 0 ? size : 1f;
            settings.TransparentBackground = transparent;
            settings.BackgroundColor1 = Color.White;
            settings.BackgroundColor2 = Color.White;
        }

        /// <summary>
        /// Adds the metafile to the Windows clipboard (emptied first when <paramref name="empty"/>);
        /// false where the Windows calls are not to be had.
        /// </summary>
        internal static bool PutEnhMetafile(IntPtr windowHandle, Metafile metafile, bool empty)
        {
            try
            {
                IntPtr handle = metafile.GetHenhmetafile();
                if (!OpenClipboard(windowHandle))
                    return false;
                try
                {
                    if (empty)
                        EmptyClipboard();
                    IntPtr copy = CopyEnhMetaFile(handle, IntPtr.Zero);
                    SetClipboardData(CF_ENHMETAFILE, copy);
                }
                finally
                {
                    CloseClipboard();
                    DeleteEnhMetaFile(handle);
                }
                return true;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException || ex is NotImplementedException)
            {
                return false;
            }
        }

        [DllImport("user32.dll")]
        private static extern bool OpenClipboard(IntPtr hWndNewOwner);

        [DllImport("user32.dll")]
        private static extern bool EmptyClipboard();

        [DllImport("user32.dll")]
        private static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);

        [DllImport("user32.dll")]
        private static extern bool CloseClipboard();

        [DllImport("gdi32.dll")]
        private static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteEnhMetaFile(IntPtr hemf);
    }

    /// <summary>
    /// Puts a drawing alone on the clipboard as an enhanced metafile; false where the Windows
    /// clipboard calls are not to be had (Mono, whose clipboard cannot serve a metafile).
    /// </summary>
    public static class ClipboardMetafileHelper
    {
        public static bool PutEnhMetafileOnClipboard(IntPtr windowHandle, Metafile metafile)
        {
            return ClipboardHelper.PutEnhMetafile(windowHandle, metafile, true);
        }
    }
}
