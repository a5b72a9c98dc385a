using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Collections;
using GarreTix.Common.Lists;

namespace ElleRen.Svg
{
    /// <summary>
    /// Named images of any kind; GetImage renders the one found at the size asked for. A name that
    /// is not found is tried again without its prefix ("a.b.Icon" looks up "Icon"), then the
    /// default image is used.
    /// </summary>
    public class AnyImageList : IImageList
    {
        private readonly Dictionary<string, AnyImage> images = new Dictionary<string, AnyImage>();
        private AnyImage defaultImage;

        public void AddImage(AnyImage image)
        {
            defaultImage = image;
        }

        public void AddImage(string name, AnyImage image)
        {
            images[name] = image;
        }

        public void AddImage(Image defaultImage)
        {
            AddImage(new AnyImage(defaultImage));
        }

        public void AddImage(string name, Image image)
        {
            AddImage(name, new AnyImage(image));
        }

        public bool ContainsImage(string name)
        {
            return name != null && images.ContainsKey(name);
        }

        public AnyImage GetOriginalImage(string name, AnyImage customDefaultImage = null)
        {
            if (name != null)
            {
                if (images.TryGetValue(name, out AnyImage image)) return image;
                if (images.TryGetValue(name.Substring(name.LastIndexOf('.') + 1), out image)) return image;
            }
            return customDefaultImage ?? defaultImage;
        }

        public Image GetImage(string name, Size size, int dpi, object customDefaultImage = null)
        {
            AnyImage customDefault = customDefaultImage as AnyImage ?? (customDefaultImage is Image image ? new AnyImage(image) : null);
            return GetOriginalImage(name, customDefault)?.GetBitmap(size, dpi);
        }

        /// <summary>
        /// Small, normal and large are 16, 20 and 24 pixels at 96 dpi.
        /// </summary>
        public Image GetImage(string name, IconSize size, int dpi, object customDefaultImage = null)
        {
            int pixels = size == IconSize.Large ? 24 : size == IconSize.Normal ? 20 : 16;
            pixels = pixels * dpi / 96;
            return GetImage(name, new Size(pixels, pixels), dpi, customDefaultImage);
        }

        public Image GetImage(string name, int size, int dpi, object customDefaultImage = null)
        {
            return GetImage(name, new Size(size, size), dpi, customDefaultImage);
        }
    }
}
