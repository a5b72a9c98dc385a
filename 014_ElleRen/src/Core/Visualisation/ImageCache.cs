/*
 * Caches images loaded by file name and disposes the earliest-loaded ones once their combined
 * pixel count exceeds a fixed limit. GetImage loads on a miss, enqueues the name and adds width
 * times height to usedSpace, which DisposeOldestImage and DisposeImage subtract again.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.DiagramRendering
{
    public class ImageCache
    {
        private Dictionary<string, Image> images = new Dictionary<string, Image>();
        /// <summary>
        /// Sum of width times height over the non-null cached images, compared against the limit in
        /// GetImage.
        /// </summary>
        private int usedSpace=0;
        private Queue<string> loadingQueue = new Queue<string>();

        private static ImageCache current = new ImageCache();

        public static ImageCache Current
        {
            get { return current; }
        }
        
        public Image GetImage(string name)
        {
            if (name == null)
                return null;
            if (images.ContainsKey(name))
                return images[name];
            // A failed load is swallowed and cached as null, so later calls for the same name
            // return null without retrying and add nothing to usedSpace.
            Image result = null;
            try
            {
                result = Image.FromFile(name);
                usedSpace += (result.Width * result.Height);
            }
            catch { }
            images.Add(name, result);
            loadingQueue.Enqueue(name);
            // The limit is in pixels: a 10000 by 10000 image alone totals exactly 100000000 and is
            // kept, since only a larger total starts eviction.
            while (usedSpace > 100000000 && loadingQueue.Count > 0)
                DisposeOldestImage();
            return result;
            
        }

        private void DisposeOldestImage()
        {
            if (loadingQueue.Count > 0)
            {
                string name = loadingQueue.Dequeue();
                Image im;
                if (images.TryGetValue(name, out im))
                {
                    if (im != null)
                    {
                        usedSpace-=(im.Width*im.Height);
                        im.Dispose();
                    }
                    images.Remove(name);
                }
            }
        }

        /// <summary>
        /// Leaves loadingQueue untouched; when this name later reaches the queue head,
        /// DisposeOldestImage finds no entry and only dequeues it.
        /// </summary>
        public void DisposeImage(string name)
        {
            if (images.ContainsKey(name))
            {
                try
                {
                    if (images[name] != null)
                        usedSpace -= images[name].Width * images[name].Height;
                    images[name].Dispose();
                }
                catch { }
                images.Remove(name);
            }
            GC.WaitForPendingFinalizers();
        }

        public Image GetImage(ProjectImage image)
        {
            if (image == null)
                return null;
            return GetImage(image.GetFullUrl());
        }
    }
}
