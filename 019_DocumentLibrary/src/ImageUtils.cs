/*
 * Maps an image's RawFormat to the matching static ImageFormat, which RtfWriter passes to
 * Image.Save.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace DocumentLibrary
{
    public static class ImageUtils
    {
        /// <summary>
        /// Compares RawFormat with the eight listed formats in turn using Equals and returns the
        /// first match. Any other format, such as the in-memory format of a Bitmap created in code,
        /// falls back to PNG.
        /// </summary>
        public static ImageFormat GetImageFormat(Image image)
        {
            if (image.RawFormat.Equals(ImageFormat.Bmp))
            {
                return ImageFormat.Bmp;
            }

            if (image.RawFormat.Equals(ImageFormat.Jpeg))
            {
                return ImageFormat.Jpeg;
            }

            if (image.RawFormat.Equals(ImageFormat.Png))
            {
                return ImageFormat.Png;
            }

            if (image.RawFormat.Equals(ImageFormat.Tiff))
            {
                return ImageFormat.Tiff;
            }

            if (image.RawFormat.Equals(ImageFormat.Wmf))
            {
                return ImageFormat.Wmf;
            }

            if (image.RawFormat.Equals(ImageFormat.Emf))
            {
                return ImageFormat.Emf;
            }

            if (image.RawFormat.Equals(ImageFormat.Gif))
            {
                return ImageFormat.Gif;
            }

            if (image.RawFormat.Equals(ImageFormat.Icon))
            {
                return ImageFormat.Icon;
            }

            return ImageFormat.Png;
        }
    }
}
