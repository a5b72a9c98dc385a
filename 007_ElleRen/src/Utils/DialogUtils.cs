using System;
using System.Windows.Forms;
using System.Drawing;
using GarreTix.Localization;

namespace ElleRen.Utils
{
    /// <summary>
    /// Utility class for common dialogs.
    /// </summary>
    public static class DialogUtils
    {
        /// <summary>
        /// Displays an open image dialog and returns the selected file name
        /// </summary>
        public static string? OpenImageFileDialog(IWin32Window parent)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // The TIFF entry lists *.tiff while the combined entry lists *.tif, so each filter
            // picks different extensions.
            fileDialog.Filter = "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.emf;*.wmf|Enhanced Metafile (*.emf)|*.emf|Windows Metafile (*.wmf)|*.wmf|PNG Image (*.png)|*.png|JPEG Format (*.jpg)|*.jpg|Compuserve GIF (*.gif)|*.gif|Windows Bitmap (*.bmp)|*.bmp|Tagged Image File Format (*.tiff)|*.tiff";

            return fileDialog.ShowDialog(parent) == DialogResult.OK ? fileDialog.FileName : null;
        }
        
        /// <summary>
        /// Displays an open image dialog including vector images and returns the selected file name
        /// </summary>
        public static string? OpenAnyImageFileDialog(IWin32Window parent)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // Same filters as the raster dialog, plus SVG both in the combined entry and as its
            // own choice.
            fileDialog.Filter = "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.emf;*.wmf;*.svg|Scalable Vector Graphics (*.svg)|*.svg|Enhanced Metafile (*.emf)|*.emf|Windows Metafile (*.wmf)|*.wmf|PNG Image (*.png)|*.png|JPEG Format (*.jpg)|*.jpg|Compuserve GIF (*.gif)|*.gif|Windows Bitmap (*.bmp)|*.bmp|Tagged Image File Format (*.tiff)|*.tiff";

            return fileDialog.ShowDialog(parent) == DialogResult.OK ? fileDialog.FileName : (string?) null;
        }

        /// <summary>
        /// Displays an open image dialog and returns the image opened
        /// </summary>
        public static Image? OpenImageDialog(IWin32Window parent)
        {
            string fileName = "";
            return OpenImageDialog(parent, out fileName);
        }

        /// <summary>
        /// Displays an open image dialog and returns the image opened
        /// </summary>
        public static Image? OpenImageDialog(IWin32Window parent, out string fileName)
        {
            // The non-null assertion only silences the compiler; a cancelled dialog still yields
            // null, checked on the next line.
            fileName = OpenImageFileDialog(parent)!;
            if (fileName == null)
                return null;
            try
            {
                // Load the bitmap, and copy so the file is immediately closed
                Image inputImage = Image.FromFile(fileName);
                // The clone keeps the pixels in memory so the source can be disposed, which
                // releases the lock Image.FromFile holds on the file.
                Image outputImage = (Image)inputImage.Clone();
                inputImage.Dispose();
                return outputImage;
            }
            catch
            {
                // Any load failure, not just an unknown format, shows the same message and returns
                // null; fileName still holds the chosen path.
                Localizer.Instance.ShowLocalizedMessageBox("NotSupportedImageFormat", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return null;
        }

        /// <summary>
        /// Displays an open image dialog and returns the image opened
        /// </summary>
        public static Svg.AnyImage? OpenAnyImageDialog(IWin32Window parent, out string fileName)
        {
            fileName = OpenAnyImageFileDialog(parent)!;
            if (fileName == null)
                return null;
            try
            {
                // SVG is chosen by extension alone, case-insensitively; every other extension goes
                // through the raster loader.
                if (fileName.EndsWith(".svg", StringComparison.OrdinalIgnoreCase))
                {
                    return new Svg.AnyImage(new Svg.SvgIcon(RenneTo.Svg.SvgFile.Load(fileName)));
                }
                // Load the bitmap, and copy so the file is immediately closed
                Image inputImage = Image.FromFile(fileName);
                Image outputImage = (Image)inputImage.Clone();
                inputImage.Dispose();
                return new Svg.AnyImage(outputImage);
            }
            catch
            {
                Localizer.Instance.ShowLocalizedMessageBox("NotSupportedImageFormat", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return null;
        }


        /// <summary>
        /// Opens a font dialog and returns the font the user selected
        /// </summary>
        public static Font? ShowFontDialog(Font selectedFont)
        {
            try
            {
                // No owner window is passed, so the dialog is parented to the active window.
                FontDialog dlg = new FontDialog();
                dlg.Font = selectedFont;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled dialog returns null, not the font passed in, so callers must
                    // keep their current font themselves.
                    return dlg.Font;
                }
            }
            catch (Exception)
            {
                Localizer.Instance.ShowLocalizedMessageBox("InvalidFont", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return null;
        }
    }
}
