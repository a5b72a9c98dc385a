using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Collections;

namespace GarreTix.Common.Lists
{
    /// <summary>
    /// This adds a custom GetImage method that allows you to retrieve an image with a custom key, and if the image doesn't exist,
    /// it provides the default image (which we can set). It also looks the image up with the prefix removed, because
    /// sometimes we'll get an image name with a prefix.
    /// </summary>
    public class EnhancedImageList : IImageList
    {
        private Dictionary<string, Image> images = new Dictionary<string, Image>();

        private Image defaultImage;

        public Image GetImage(string name, int size, int dpi, object customDefaultImage = null)
        {
             // A plain pixel size is squared; dpi is passed through but the size is not scaled.
             return GetImage(name, new Size(size, size), dpi, customDefaultImage);
        }

        public Image GetImage(string name, IconSize size, int dpi, object customDefaultImage = null)
        {
            switch (size)
            {
                case IconSize.Large:
                    return GetImage(name, GetSquareDpiSize(64, dpi), dpi, customDefaultImage);
                case IconSize.Normal:
                    return GetImage(name, GetSquareDpiSize(32, dpi), dpi, customDefaultImage);
                case IconSize.Small:
                default:
                    return GetImage(name, GetSquareDpiSize(16, dpi), dpi, customDefaultImage);
            }
        }

        private Size GetSquareDpiSize(int size, int dpi)
        {
            // Multiplies by dpi directly, so dpi acts as a scale factor: 32 at dpi 2 gives 64x64,
            // while 96 would give 3072x3072.
            return new Size(size * dpi, size * dpi);
        }

        public Image GetImage(string name, Size size, int dpi, object customDefaultImage = null)
        {
            if (name == null)
            {
                // Size and dpi never affect the result; the same stored image is returned at any
                // size.
                return (customDefaultImage as Image) ?? defaultImage;
            }

            if (images.ContainsKey(name))
            {
                return images[name];
            }

            // Only after an exact miss, the part after the last dot is tried: "a.b.Icon" looks up
            // "Icon".
            string newName = RemovePrefix(name);

            if (images.ContainsKey(newName))
            {
                return images[newName];
            }

            // A custom default that is not an Image is ignored in favour of the list's default,
            // which may be null.
            return (customDefaultImage as Image) ?? defaultImage;
        }

        private string RemovePrefix(string name)
        {
            int index = name.LastIndexOf(".");

            if (index == -1)
            {
                return name;
            }

            // A trailing dot gives an empty key.
            return name.Substring(index + 1);
        }

        public void AddImage(string name, Image image)
        {
            // Throws on a duplicate or null name.
            images.Add(name, image);
        }

        /// <summary>
        /// Despite the name this replaces the default image rather than adding an entry.
        /// </summary>
        public void AddImage(Image defaultImage)
        {
            this.defaultImage = defaultImage;
        }

        public bool ContainsImage(string name)
        {
            if (name == null)
            {
                return false;
            }

            // Mirrors GetImage's lookup, so true here means GetImage will not fall back to a
            // default.
            return images.ContainsKey(name) || images.ContainsKey(RemovePrefix(name));
        }
    }
}
