/*
 * Wraps a GDI+ Bitmap so pixels are read and changed through a managed byte array rather than
 * per-pixel Bitmap calls. Lock copies the bitmap memory into pixels, the accessors and filters
 * work on that array with 4 bytes per pixel (32bpp ARGB) or 3 (24bpp RGB) in B, G, R, A order, and
 * Unlock copies it back. Filters that must keep reading unchanged source pixels write into
 * tmppixels and then make it the current array. Whole-image filters call Lock and Unlock
 * themselves, while per-pixel accessors need an earlier Lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ElleRen.Visualisation
{
    public class QuickBitmap
    {
        private Bitmap bmp;
        /// <summary>
        /// Reported by IsLocked; Lock sets it and Unlock clears it without either one checking its
        /// old value.
        /// </summary>
        private bool locked = false;
        /// <summary>
        /// Result of LockBits, kept so Unlock can hand it back to UnlockBits; its Scan0 is cached
        /// in ptr.
        /// </summary>
        private BitmapData bmpData;

        /// <summary>
        /// Managed copy of the locked pixels, indexed as (y * width + x) * bytes per pixel; every
        /// accessor and filter reads and writes this array, not the bitmap.
        /// </summary>
        private byte[] pixels;
        /// <summary>
        /// Second buffer of the same length made by CreateTemporaryBitmap; filters write results
        /// here while reading pixels, then UseTemporaryBitmap makes it the current array.
        /// </summary>
        private byte[] tmppixels;
        private IntPtr ptr;
        /// <summary>
        /// Byte count copied by Lock: width * height * 4 or * 3, e.g. 100 x 50 at 32bpp gives
        /// 20000.
        /// </summary>
        private int bytes;
        /// <summary>
        /// Cached from the bitmap by Lock; index math and filter loops use these, so they hold the
        /// size at the last Lock.
        /// </summary>
        private int width, height;

        /// <summary>
        /// Optional progress targets for SetProgress; when both are set only progress is updated.
        /// </summary>
        public ProgressBar progress;
        public ToolStripProgressBar progress2;

        /// <summary>
        /// Selects 4- or 3-byte pixel indexing in the accessors; Lock sets it from the pixel
        /// format.
        /// </summary>
        private bool hasAlphaChanel;

        public QuickBitmap()
        {
        }

        /// <summary>
        /// Keeps a reference to bmp; no pixel data is read until Lock.
        /// </summary>
        public QuickBitmap(Bitmap bmp)
        {
            this.bmp = bmp;
        }

        public bool IsLocked
        {
            get { return locked; }
        }

        public Bitmap Bitmap
        {
            get { return bmp; }
            set { bmp = value; }
        }

        public bool HasAlphaChannel
        {
            get { return hasAlphaChanel; }
            // Setting this by hand changes the bytes per pixel used for indexing until the next
            // Lock overwrites it.
            set { hasAlphaChanel = value; }
        }

        /// <summary>
        /// Locks the whole bitmap for read and write in its own pixel format, then copies width *
        /// height * bytes-per-pixel bytes from Scan0 into a new pixels array. Only 32bpp ARGB and
        /// 24bpp RGB get a copy; for any other format pixels, bytes and the alpha flag keep their
        /// earlier values while the bitmap stays locked.
        /// </summary>
        public void Lock()
        {
            width = bmp.Width;
            height = bmp.Height;
            Rectangle rect = new Rectangle(0, 0, width, height);
            bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
            ptr = bmpData.Scan0;
            locked = true;

            // 32bpp ARGB is stored B, G, R, A in memory, which is why the accessors put blue at
            // offset 0.
            if (bmp.PixelFormat == PixelFormat.Format32bppArgb)
            {
                hasAlphaChanel = true;
                bytes = width * height * 4;
                pixels = new byte[bytes];
                System.Runtime.InteropServices.Marshal.Copy(ptr, pixels, 0, pixels.Length);
            }
            else if (bmp.PixelFormat == PixelFormat.Format24bppRgb)
            {
                hasAlphaChanel = false;
                bytes = width * height * 3;
                pixels = new byte[bytes];
                Marshal.Copy(ptr, pixels, 0, pixels.Length);
            }
        }

        /// <summary>
        /// Copies pixels back to Scan0 before UnlockBits, so edits made after Lock, including a
        /// buffer swapped in by UseTemporaryBitmap, reach the bitmap; it needs a matching Lock
        /// first because ptr and bmpData come from it.
        /// </summary>
        public void Unlock()
        {
            System.Runtime.InteropServices.Marshal.Copy(pixels, 0, ptr, pixels.Length);
            bmp.UnlockBits(bmpData);

            locked = false;
        }

        /// <summary>
        /// Writes blue, green and red to offsets 0, 1 and 2 of the pixel, and alpha to 3 only when
        /// the alpha flag is set, so for 24bpp rgba.A is dropped. Needs a prior Lock; coordinates
        /// are not range checked.
        /// </summary>
        public void SetPixel(int x, int y, RGBA rgba)
        {
            if (HasAlphaChannel)
            {
                int p = (y * width + x) * 4;

                pixels[p] = rgba.B;
                pixels[p + 1] = rgba.G;
                pixels[p + 2] = rgba.R;
                pixels[p + 3] = rgba.A;
            }
            else
            {
                int p = (y * width + x) * 3;

                pixels[p] = rgba.B;
                pixels[p + 1] = rgba.G;
                pixels[p + 2] = rgba.R;
            }
        }

        /// <summary>
        /// Reverse of SetPixel; a 24bpp pixel reports alpha 255, so such an image reads as fully
        /// opaque.
        /// </summary>
        public RGBA GetPixel(int x, int y)
        {
            if (HasAlphaChannel)
            {
                int p = (y * width + x) * 4;

                RGBA rgba;
                rgba.B = pixels[p];
                rgba.G = pixels[p + 1];
                rgba.R = pixels[p + 2];
                rgba.A = pixels[p + 3];

                return rgba;
            }
            else
            {
                int p = (y * width + x) * 3;

                RGBA rgba;
                rgba.B = pixels[p];
                rgba.G = pixels[p + 1];
                rgba.R = pixels[p + 2];
                rgba.A = 255;

                return rgba;
            }
        }

        /// <summary>
        /// Byte offset of the pixel's blue byte; e.g. width 10, x 3, y 2 gives (2 * 10 + 3) * 4 =
        /// 92 at 32bpp and 69 at 24bpp.
        /// </summary>
        public int GetPixelIndex(int x, int y)
        {
            if (HasAlphaChannel)
            {
                return (y * width + x) * 4;
            }
            else
            {
                return (y * width + x) * 3;
            }
        }

        /// <summary>
        /// Same layout as SetPixel but into tmppixels, so CreateTemporaryBitmap must have run after
        /// Lock for the buffer to exist and match the current size.
        /// </summary>
        public void SetPixelTmp(int x, int y, RGBA rgba)
        {
            if (HasAlphaChannel)
            {
                int p = (y * width + x) * 4;

                tmppixels[p] = rgba.B;
                tmppixels[p + 1] = rgba.G;
                tmppixels[p + 2] = rgba.R;
                tmppixels[p + 3] = rgba.A;
            }
            else
            {
                int p = (y * width + x) * 3;

                tmppixels[p] = rgba.B;
                tmppixels[p + 1] = rgba.G;
                tmppixels[p + 2] = rgba.R;
            }
        }

        /// <summary>
        /// Reads tmppixels with the same layout and the same 255-alpha rule for 24bpp as GetPixel.
        /// </summary>
        public RGBA GetPixelTmp(int x, int y)
        {
            if (HasAlphaChannel)
            {
                int p = (y * width + x) * 4;

                RGBA rgba;
                rgba.B = tmppixels[p];
                rgba.G = tmppixels[p + 1];
                rgba.R = tmppixels[p + 2];
                rgba.A = tmppixels[p + 3];

                return rgba;
            }
            else
            {
                int p = (y * width + x) * 3;

                RGBA rgba;
                rgba.B = tmppixels[p];
                rgba.G = tmppixels[p + 1];
                rgba.R = tmppixels[p + 2];
                rgba.A = 255;

                return rgba;
            }
        }

        /// <summary>
        /// The new buffer is zero-filled, so any pixel a filter does not write ends up with all
        /// bytes 0.
        /// </summary>
        private void CreateTemporaryBitmap()
        {
            tmppixels = new byte[pixels.Length];
        }

        /// <summary>
        /// Replaces the array reference, not its contents; the old pixels array is dropped and
        /// Unlock later copies this one back.
        /// </summary>
        private void UseTemporaryBitmap()
        {
            pixels = tmppixels;
        }

        /// <summary>
        /// Alpha byte at offset 3 for 32bpp; 24bpp always reports 255.
        /// </summary>
        public byte GetAlpha(int x, int y)
        {
            if (HasAlphaChannel)
            {
                int p = y * width * 4 + x * 4;
                return pixels[p + 3];
            }
            else
            {
                return 255;
            }
        }

        /// <summary>
        /// Single-channel readers: red sits at offset 2, green at 1 and blue at 0 within the pixel
        /// in both layouts, and only the stride of 4 or 3 differs.
        /// </summary>
        public byte GetRed(int x, int y)
        {
            if (HasAlphaChannel)
            {
                int p = y * width * 4 + x * 4;

                return pixels[p + 2];
            }
            else
            {
                int p = (y * width + x) * 3;

                return pixels[p + 2];
            }
        }

        public byte GetGreen(int x, int y)
        {
            if (HasAlphaChannel)
            {
                int p = y * width * 4 + x * 4;

                return pixels[p + 1];
            }
            else
            {
                int p = (y * width + x) * 3;

                return pixels[p + 1];
            }
        }

        public byte GetBlue(int x, int y)
        {
            if (HasAlphaChannel)
            {
                int p = y * width * 4 + x * 4;

                return pixels[p];
            }
            else
            {
                int p = (y * width + x) * 3;

                return pixels[p];
            }
        }

        /// <summary>
        /// Averages the three color bytes with integer division and writes the result to all three,
        /// leaving alpha; e.g. 30, 60, 91 gives 181 / 3 = 60. Indexing is fixed at 4 bytes per
        /// pixel, so positions match only a 32bpp lock.
        /// </summary>
        public void GrayScalePixel(int x, int y)
        {
            int p = y * width * 4 + x * 4;

            byte gray = (byte)((pixels[p] + pixels[p + 1] + pixels[p + 2]) / 3);
            pixels[p] = gray;
            pixels[p + 1] = gray;
            pixels[p + 2] = gray;
        }

        /// <summary>
        /// Replaces each color byte v with 255 - v, e.g. 200 becomes 55, and keeps alpha; uses the
        /// same fixed 4-byte indexing as GrayScalePixel.
        /// </summary>
        public void InvertPixel(int x, int y)
        {
            int p = y * width * 4 + x * 4;

            pixels[p] = (byte)(255 - pixels[p]);
            pixels[p + 1] = (byte)(255 - pixels[p + 1]);
            pixels[p + 2] = (byte)(255 - pixels[p + 2]);
        }

        /// <summary>
        /// Writes offset 3 with 4-byte indexing, so it assumes a 32bpp lock.
        /// </summary>
        public void SetAlpha(int x, int y, byte alpha)
        {
            int p = y * width * 4 + x * 4;

            pixels[p + 3] = alpha;
        }

        /// <summary>
        /// Lowers alpha to the cap only when it is higher: alpha 200 with cap 128 becomes 128,
        /// alpha 100 stays 100. Repeated calls keep the smallest cap.
        /// </summary>
        public void SetMaxAlpha(int x, int y, byte alpha)
        {
            int p = y * width * 4 + x * 4;

            if (pixels[p + 3] > alpha)
            {
                pixels[p + 3] = alpha;
            }
        }

        public void SetRed(int x, int y, byte red)
        {
            int p = y * width * 4 + x * 4;

            pixels[p] = red;
        }

        public void SetGreen(int x, int y, byte green)
        {
            int p = y * width * 4 + x * 4;

            pixels[p + 1] = green;
        }

        public void SetBlue(int x, int y, byte blue)
        {
            int p = y * width * 4 + x * 4;

            pixels[p + 2] = blue;
        }

        /// <summary>
        /// Locks, zeroes green and blue in every pixel through GetPixel and SetPixel, then unlocks
        /// so the result is written into the bitmap; red and alpha are kept. The green and blue
        /// variants below follow the same pattern.
        /// </summary>
        public void OnlyRedChannel()
        {
            Lock();
            int x, y;

            RGBA rgba;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    rgba = GetPixel(x, y);
                    rgba.G = 0;
                    rgba.B = 0;
                    SetPixel(x, y, rgba);
                }
            }
            Unlock();
        }

        public void OnlyGreenChannel()
        {
            Lock();
            int x, y;

            RGBA rgba;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    rgba = GetPixel(x, y);
                    rgba.R = 0;
                    rgba.B = 0;
                    SetPixel(x, y, rgba);
                }
            }
            Unlock();
        }

        public void OnlyBlueChannel()
        {
            Lock();
            int x, y;

            RGBA rgba;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    rgba = GetPixel(x, y);
                    rgba.R = 0;
                    rgba.G = 0;
                    SetPixel(x, y, rgba);
                }
            }
            Unlock();
        }

        /// <summary>
        /// Applies GrayScalePixel to every pixel between its own Lock and Unlock.
        /// </summary>
        public void GrayScale()
        {
            Lock();
            int x, y;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    GrayScalePixel(x, y);
                }
            }
            Unlock();
        }

        /// <summary>
        /// Applies InvertPixel to every pixel between its own Lock and Unlock.
        /// </summary>
        public void Inverse()
        {
            Lock();
            int x, y;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    InvertPixel(x, y);
                }
            }
            Unlock();
        }

        /// <summary>
        /// Copies the mask's alpha into this image over the overlap of the two sizes only; a 24bpp
        /// mask reads as alpha 255 and makes the overlap opaque. Both bitmaps are locked at once
        /// and each is unlocked afterwards, so both buffers are written back.
        /// </summary>
        public void SetAlpha(Bitmap mask)
        {
            QuickBitmap maskq = new QuickBitmap(mask);
            maskq.Lock();

            Lock();
            int x, y;

            for (y = 0; y < Math.Min(mask.Height, height); y++)
            {
                for (x = 0; x < Math.Min(mask.Width, width); x++)
                {
                    SetAlpha(x, y, maskq.GetAlpha(x, y));
                }
            }
            maskq.Unlock();
            Unlock();
        }

        /// <summary>
        /// Uses the mask's red channel as an upper bound on alpha through SetMaxAlpha: red 0 makes
        /// a pixel fully transparent, red 255 leaves its alpha, red 100 caps it at 100. Only the
        /// overlapping area is touched.
        /// </summary>
        public void SetMask(Bitmap mask)
        {
            Lock();

            QuickBitmap maskq = new QuickBitmap(mask);
            maskq.Lock();

            int x, y;
            for (y = 0; y < Math.Min(mask.Height, height); y++)
            {
                for (x = 0; x < Math.Min(mask.Width, width); x++)
                {
                    SetMaxAlpha(x, y, maskq.GetRed(x, y));
                }
            }

            maskq.Unlock();
            Unlock();
        }

        /// <summary>
        /// Copies the Rect region into a new bitmap of Rect's size through GDI+ drawing, so it
        /// reads bmp itself rather than the pixels buffer; the caller owns the returned bitmap.
        /// </summary>
        public Bitmap GetPart(Rectangle Rect)
        {
            Bitmap res = new Bitmap(Rect.Width, Rect.Height);

            Graphics g = Graphics.FromImage(res);
            g.DrawImage(bmp, new Rectangle(0, 0, Rect.Width, Rect.Height), Rect, GraphicsUnit.Pixel);
            g.Dispose();

            return res;
        }

        /// <summary>
        /// Color value with named channels; the byte buffers store them in B, G, R, A order and
        /// GetPixel and SetPixel do the reordering.
        /// </summary>
        public struct RGBA
        {
            public byte R;
            public byte G;
            public byte B;
            public byte A;

            public RGBA(byte r, byte g, byte b, byte a)
            {
                R = r;
                G = g;
                B = b;
                A = a;
            }

            public RGBA(Color c)
            {
                R = c.R;
                G = c.G;
                B = c.B;
                A = c.A;
            }

            /// <summary>
            /// Clamps each channel to 0..255 before narrowing, so -20 becomes 0 and 300 becomes 255
            /// instead of wrapping.
            /// </summary>
            public RGBA(TRGBA<Int32> c)
            {
                R = (byte)Math.Max(Math.Min(c.R, 255), 0);
                G = (byte)Math.Max(Math.Min(c.G, 255), 0);
                B = (byte)Math.Max(Math.Min(c.B, 255), 0);
                A = (byte)Math.Max(Math.Min(c.A, 255), 0);
            }

            /// <summary>
            /// Equal only when all four channels match; Equals applies the same test to boxed
            /// values.
            /// </summary>
            public static bool operator ==(RGBA left, RGBA right)
            {
                if (left.A != right.A)
                    return false;
                if (left.R != right.R)
                    return false;
                if (left.G != right.G)
                    return false;
                if (left.B != right.B)
                    return false;
                return true;
            }

            public static bool operator !=(RGBA left, RGBA right)
            {
                return !(left == right);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (!(obj is RGBA))
                    return false;
                RGBA other = (RGBA)obj;

                if (A != other.A)
                    return false;
                if (R != other.R)
                    return false;
                if (G != other.G)
                    return false;
                if (B != other.B)
                    return false;

                return true;
            }

            /// <summary>
            /// Sum of the four channel hashes, so equal colors hash equally; different colors with
            /// the same channel sum, such as (1,0,0,0) and (0,1,0,0), share a hash.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = 0;
                hash += R.GetHashCode();
                hash += G.GetHashCode();
                hash += B.GetHashCode();
                hash += A.GetHashCode();

                return hash;
            }
        }

        /// <summary>
        /// Ratio of the R+G+B sum at (x2, y2) to the sum at (x, y): 90 over 180 gives 0.5. Float
        /// division means a black first pixel gives Infinity, or NaN when both are black, instead
        /// of throwing.
        /// </summary>
        public float ComparePixels(int x, int y, int x2, int y2)
        {
            return (float)(GetPixel(x2, y2).R + GetPixel(x2, y2).G + GetPixel(x2, y2).B) /
                (float)(GetPixel(x, y).R + GetPixel(x, y).G + GetPixel(x, y).B);
        }

        public float ComparePixelsAbs(int x, int y, int x2, int y2)
        {
            return Math.Abs((float)(GetPixel(x2, y2).R + GetPixel(x2, y2).G + GetPixel(x2, y2).B) /
                (float)(GetPixel(x, y).R + GetPixel(x, y).G + GetPixel(x, y).B));
        }

        /// <summary>
        /// Brightness similarity: 1 minus the absolute difference of channel sums scaled to 0..1.
        /// Equal sums give 1; a white reference (765) against black (0) gives 1 - 765 / 3 / 255 =
        /// 0. Only the sums matter, not the hue.
        /// </summary>
        public float ComparePixelsAbs(RGBA refColor, int x, int y)
        {
            RGBA r = GetPixel(x, y);

            return (float)(1.0f - Math.Abs((refColor.R + refColor.G + refColor.B - (r.R + r.G + r.B)) / 3.0f / 255.0f));
        }

        /// <summary>
        /// Linear blend toward newColor: old * (1 - ratio) + new * ratio, truncated to a byte. Old
        /// 100, new 200, ratio 0.25 gives 75 + 50 = 125; ratio 0 keeps the pixel and 1 replaces it.
        /// Alpha is blended only for 32bpp.
        /// </summary>
        public void AddPixel(int x, int y, RGBA newColor, float ratio)
        {
            if (HasAlphaChannel)
            {
                float frat = 1.0f - ratio;
                int p = (y * width + x) * 4;

                pixels[p] = (byte)(pixels[p] * frat + newColor.B * ratio);
                pixels[p + 1] = (byte)(pixels[p + 1] * frat + newColor.G * ratio);
                pixels[p + 2] = (byte)(pixels[p + 2] * frat + newColor.R * ratio);
                pixels[p + 3] = (byte)(pixels[p + 3] * frat + newColor.A * ratio);
            }
            else
            {
                float frat = 1.0f - ratio;
                int p = (y * width + x) * 3;

                pixels[p] = (byte)(pixels[p] * frat + newColor.B * ratio);
                pixels[p + 1] = (byte)(pixels[p + 1] * frat + newColor.G * ratio);
                pixels[p + 2] = (byte)(pixels[p + 2] * frat + newColor.R * ratio);
            }
        }

        /// <summary>
        /// Box blur in one pass: for each row it keeps per-column sums over rows yStart to yEnd - 1
        /// in a queue and divides the running total by columns times rows. It calls Lock and Unlock
        /// itself and writes results into pixels as it goes.
        /// </summary>
        public void Blur(int radius)
        {
            int ix, iy, count;
            RGBA ra;
            int cr, cg, cb, ca;

            // Holds one channel-sum entry per column in the current horizontal window; entries
            // beyond radius * 2 are dropped from the front.
            Queue<TRGBA<Int32>> xqueue = new Queue<TRGBA<Int32>>(radius * 2);
            int tr, tg, tb, ta;
            int _xc = 0, yc = 0;

            Lock();
            for (iy = 0; iy < height; iy++)
            {
                ca = cr = cg = cb = 0;

                // Number of rows in the vertical window, clipped to the image: height 10, radius 2
                // gives 2 rows at iy 0 (rows 0 and 1) and 4 rows at iy 5 (rows 3 to 6).
                yc = Math.Min(iy + radius, height) - Math.Max(iy - radius, 0);

                int yStart = Math.Max(iy - radius, 0);
                int yEnd = Math.Min(iy + radius, height);

                for (ix = 0; ix < width; ix++)
                {
                    // At the start of each row the queue and totals are rebuilt from columns 0 to
                    // min(radius, width) - 1.
                    if (ix == 0)
                    {
                        xqueue.Clear();
                        _xc = 0;

                        for (int x = Math.Max(ix - radius, 0); x < Math.Min(ix + radius, width); x++)
                        {
                            tr = tg = tb = ta = 0;
                            for (int y = yStart; y < yEnd; y++)
                            {
                                ra = GetPixel(x, y);
                                tr += ra.R;
                                tg += ra.G;
                                tb += ra.B;
                                ta += ra.A;
                            }

                            cr += tr;
                            cg += tg;
                            cb += tb;
                            ca += ta;
                            xqueue.Enqueue(new TRGBA<Int32>(tr, tg, tb, ta));
                            _xc++;
                        }
                    }
                    else
                    {
                        tr = tg = tb = ta = 0;
                        for (int y = yStart; y < yEnd; y++)
                        {
                            ra = GetPixel(ix, y);
                            tr += ra.R;
                            tg += ra.G;
                            tb += ra.B;
                            ta += ra.A;
                        }

                        cr += tr;
                        cg += tg;
                        cb += tb;
                        ca += ta;
                        xqueue.Enqueue(new TRGBA<Int32>(tr, tg, tb, ta));
                        _xc++;
                        // Once more than radius * 2 column sums are held, the oldest leaves and
                        // its totals are subtracted, keeping the running sums equal to the queue
                        // contents.
                        if (xqueue.Count > radius * 2)
                        {
                            TRGBA<Int32> tpoint1 = xqueue.Dequeue();
                            _xc--;
                            cr -= tpoint1.R;
                            cg -= tpoint1.G;
                            cb -= tpoint1.B;
                            ca -= tpoint1.A;
                        }
                    }

                    // The divisor is the number of summed pixels; radius 0 makes yc and so count
                    // 0, and the integer division throws DivideByZeroException.
                    count = _xc * yc;
                    SetPixel(ix, iy, new RGBA((byte)(cr / count), (byte)(cg / count), (byte)(cb / count), (byte)(ca / count)));
                }

                // Percentage of rows done, e.g. row 50 of 200 reports 25; it is reset to 0 when
                // the pass ends.
                SetProgress((int)(((float)iy / (float)height) * 100));
            }
            SetProgress(0);
            Unlock();
        }

        /// <summary>
        /// Separable blur in two passes: rows are blurred into tmppixels, that result becomes
        /// pixels, then columns are blurred into a fresh buffer, so each pass reads only unchanged
        /// input. A radius of 0 or less returns before locking.
        /// </summary>
        public void GaussianBlur(int radius)
        {
            if (radius <= 0)
            {
                return;
            }

            int ix, iy;
            double ta, tr;
            RGBA ra;
            int ca, cr, cb, cg;
            // Weights are 1 - x^2 for x = (i - radius) / radius; only the first radius * 2 entries
            // are filled and used. For radius 2 they are 0, 0.75, 1, 0.75.
            double[] kernel = new double[radius * 2 + 1];
            double length = 0;
            double radiusd = radius * 2;

            #region Building kernel
            for (int i = 0; i < radiusd; i++)
            {
                double x = (double)(i - radius) / (double)radius;
                kernel[i] = 1 - x * x;

                if (i != radiusd - 1)
                {
                    length += kernel[i];
                }
            }
            #endregion

            Lock();

            CreateTemporaryBitmap();
            for (iy = 0; iy < height; iy++)
            {
                bool isOneColor = false;
                RGBA color = new RGBA();
                RGBA resultColor = new RGBA();

                for (ix = 0; ix < width; ix++)
                {
                    int ixTest = ix + radius - 1;
                    // Reuse shortcut: when the last computed window held a single color,
                    // resultColor is kept for this pixel unless the pixel at ix + radius - 1, the
                    // newest one the window reaches, lies inside the row and differs from that
                    // color.
                    if (isOneColor == false || (ixTest >= 0 && ixTest < width) && GetPixel(ixTest, iy) != color)
                    {
                        ca = cr = cg = cb = 0;
                        ta = tr = 0;

                        isOneColor = true;
                        // First in-range pixel of the window; the window always contains ix
                        // itself, so this is set before color1.Value is read.
                        RGBA? color1 = null;

                        for (int x = ix - radius; x < ix + radius; x++)
                        {
                            int kernelIx = (x - ix) + radius;
                            double kernelValue = kernel[kernelIx];

                            if (x >= 0 && x < width)
                            {
                                ra = GetPixel(x, iy);

                                if (color1 == null)
                                {
                                    color1 = ra;
                                }
                                else
                                {
                                    if (color1.Value != ra)
                                    {
                                        isOneColor = false;
                                    }
                                }

                                // Alpha is weighted by the kernel alone and divided by ta, which
                                // also counts weights falling outside the image, so alpha fades
                                // near the edges. Color is weighted by kernel times alpha and
                                // divided by tr, so transparent neighbours add no color.
                                ca += (int)(ra.A * kernelValue);
                                double alpha = ra.A / 255.0;

                                ta += kernelValue;
                                double kvalpa = kernelValue * alpha;
                                cr += (int)(ra.R * kvalpa);
                                cg += (int)(ra.G * kvalpa);
                                cb += (int)(ra.B * kvalpa);

                                tr += kvalpa;
                            }
                            else
                            {
                                ta += kernelValue;
                            }
                        }

                        color = color1.Value;
                        resultColor = new RGBA((byte)(cr / tr), (byte)(cg / tr), (byte)(cb / tr), (byte)(ca / ta));
                    }

                    SetPixelTmp(ix, iy, resultColor);
                }
            }
            // From here pixels holds the row-blurred image, which the column pass reads.
            UseTemporaryBitmap();

            CreateTemporaryBitmap();
            // Column pass: same window, kernel and reuse shortcut as the row pass, with iy in
            // place of ix.
            for (ix = 0; ix < width; ix++)
            {
                bool isOneColor = false;
                RGBA color = new RGBA();
                RGBA resultColor = new RGBA();

                for (iy = 0; iy < height; iy++)
                {
                    int ixTest = iy + radius - 1;
                    if (isOneColor == false || (ixTest >= 0 && ixTest < height) && GetPixel(ix, ixTest) != color)
                    {
                        ca = cr = cg = cb = 0;
                        ta = tr = 0;

                        isOneColor = true;
                        RGBA? color1 = null;

                        for (int y = iy - radius; y < iy + radius; y++)
                        {
                            int kernelIx = (y - iy) + radius;
                            double kernelValue = kernel[kernelIx];

                            if (y >= 0 && y < height)
                            {
                                ra = GetPixel(ix, y);

                                if (color1 == null)
                                {
                                    color1 = ra;
                                }
                                else
                                {
                                    if (color1.Value != ra)
                                    {
                                        isOneColor = false;
                                    }
                                }

                                ca += (int)(ra.A * kernelValue);
                                double alpha = ra.A / 255.0;

                                ta += kernelValue;
                                double kvalpa = kernelValue * alpha;
                                cr += (int)(ra.R * kvalpa);
                                cg += (int)(ra.G * kvalpa);
                                cb += (int)(ra.B * kvalpa);

                                tr += kvalpa;
                            }
                            else
                            {
                                ta += kernelValue;
                            }
                        }

                        color = color1.Value;
                        resultColor = new RGBA((byte)(cr / tr), (byte)(cg / tr), (byte)(cb / tr), (byte)(ca / ta));
                    }

                    SetPixelTmp(ix, iy, resultColor);
                }
            }
            UseTemporaryBitmap();

            Unlock();
        }

        /// <summary>
        /// Sets Maximum to 100 and the value on the first non-null target, ProgressBar before
        /// ToolStripProgressBar; with neither set it does nothing.
        /// </summary>
        private void SetProgress(int value)
        {
            if (progress != null)
            {
                progress.Maximum = 100;
                progress.Value = value;
                return;
            }
            if (progress2 != null)
            {
                progress2.Maximum = 100;
                progress2.Value = value;
                return;
            }
        }

        /// <summary>
        /// Running box average down each column over rows y to y + radius: it preloads rows 0 to
        /// radius - 1, then per row adds row y + radius when it exists, writes the average and
        /// drops the oldest row. With radius 2, y 0 averages rows 0 to 2 (count 3) and the last row
        /// averages only itself; radius 0 leaves the image unchanged.
        /// </summary>
        public void VerticalBlur(int radius)
        {
            int x, y, count;
            RGBA cc;
            int ca, cr, cg, cb;

            Queue<TRGBA<Int32>> queue = new Queue<TRGBA<Int32>>();

            Lock();
            for (x = 0; x < width; x++)
            {
                count = 0;
                ca = 0;
                cr = cg = cb = 0;
                queue.Clear();

                //initial distance that kind of "larger" than the radius (just for moving window initial state).
                for (y = 0; y < radius; y++)
                {
                    cc = GetPixel(x, y);

                    queue.Enqueue(new TRGBA<Int32>(cc.R, cc.G, cc.B, cc.A));

                    count++;
                    cr += cc.R;
                    cg += cc.G;
                    cb += cc.B;
                    ca += cc.A;
                }

                for (y = 0; y < height; y++)
                {
                    //if available, takes pixel on the bottom side as many as to the radius size.
                    if (y + radius < height)
                    {
                        cc = GetPixel(x, y + radius);
                        cr += cc.R;
                        cg += cc.G;
                        cb += cc.B;
                        ca += cc.A;

                        queue.Enqueue(new TRGBA<Int32>(cc.R, cc.G, cc.B, cc.A));
                        count++;
                    }

                    // In-place writes do not disturb the sums: the queue holds values read before
                    // row y was written, and rows still to be read lie below y.
                    SetPixel(x, y, new RGBA((byte)(cr / count), (byte)(cg / count), (byte)(cb / count), (byte)(ca / count)));

                    TRGBA<Int32> tpoint = queue.Dequeue();
                    count--;

                    cr -= tpoint.R;
                    cg -= tpoint.G;
                    cb -= tpoint.B;
                    ca -= tpoint.A;
                }

                SetProgress((int)(((float)x / (float)width) * 100));
            }
            SetProgress(0);
            Unlock();
        }

        /// <summary>
        /// Same running average as VerticalBlur, along each row over columns x to x + radius, with
        /// the same in-place writing and radius 0 leaving pixels unchanged.
        /// </summary>
        public void HorizontalBlur(int radius)
        {
            int x, y, count;
            RGBA cc;
            int ca, cr, cg, cb;

            Queue<TRGBA<Int32>> queue = new Queue<TRGBA<Int32>>();

            Lock();
            for (y = 0; y < height; y++)
            {
                count = 0;
                ca = 0;
                cr = cg = cb = 0;
                queue.Clear();

                for (x = 0; x < radius; x++)
                {
                    cc = GetPixel(x, y);

                    queue.Enqueue(new TRGBA<Int32>(cc.R, cc.G, cc.B, cc.A));

                    count++;
                    cr += cc.R;
                    cg += cc.G;
                    cb += cc.B;
                    ca += cc.A;
                }

                for (x = 0; x < width; x++)
                {
                    if (x + radius < width)
                    {
                        cc = GetPixel(x + radius, y);
                        cr += cc.R;
                        cg += cc.G;
                        cb += cc.B;
                        ca += cc.A;

                        queue.Enqueue(new TRGBA<Int32>(cc.R, cc.G, cc.B, cc.A));
                        count++;
                    }

                    SetPixel(x, y, new RGBA((byte)(cr / count), (byte)(cg / count), (byte)(cb / count), (byte)(ca / count)));

                    TRGBA<Int32> tpoint = queue.Dequeue();
                    count--;

                    cr -= tpoint.R;
                    cg -= tpoint.G;
                    cb -= tpoint.B;
                    ca -= tpoint.A;
                }

                SetProgress((int)(((float)y / (float)height) * 100));
            }
            SetProgress(0);
            Unlock();
        }

        /// <summary>
        /// 3 x 3 kernel with a divisor and an offset for ApplyConvolutionFilter; SetAll fills all
        /// nine weights with one value.
        /// </summary>
        public class ConvolutionMatrix
        {
            public void SetAll(float value)
            {
                int x, y;
                for (y = 0; y < 3; y++)
                {
                    for (x = 0; x < 3; x++)
                    {
                        matrix[x, y] = value;
                    }
                }
            }

            /// <summary>
            /// Indexed [x, y] with both running 0..2; index [1, 1] weights the centre pixel.
            /// </summary>
            public float[,] matrix = new float[3, 3];
            public int Divide = 1;
            public int Add = 0;
        }

        /// <summary>
        /// For each interior pixel sums the nine neighbours times their weights, divides by Divide,
        /// adds Add and keeps the centre alpha; results go to tmppixels so later pixels read
        /// unfiltered neighbours. Example: SetAll(1) with Divide 9 turns nine pixels of red 90 into
        /// 810 / 9 = 90. The outermost rows and columns are not visited and stay zero in the new
        /// buffer.
        /// </summary>
        public void ApplyConvolutionFilter(ConvolutionMatrix matrix)
        {
            int x, y;
            Lock();
            CreateTemporaryBitmap();

            RGBA[,] factor = new RGBA[3, 3];

            for (y = 1; y < height - 1; y++)
            {
                for (x = 1; x < width - 1; x++)
                {
                    factor[0, 0] = GetPixel(x - 1, y - 1);
                    factor[1, 0] = GetPixel(x, y - 1);
                    factor[2, 0] = GetPixel(x + 1, y - 1);

                    factor[0, 1] = GetPixel(x - 1, y);
                    factor[1, 1] = GetPixel(x, y);
                    factor[2, 1] = GetPixel(x + 1, y);

                    factor[0, 2] = GetPixel(x - 1, y + 1);
                    factor[1, 2] = GetPixel(x, y + 1);
                    factor[2, 2] = GetPixel(x + 1, y + 1);

                    TRGBA<Int32> resultf = new TRGBA<Int32>();
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            // Each weighted neighbour is truncated to int per channel before it is
                            // added; negative or large totals are clamped to 0..255 only when the
                            // RGBA is built.
                            resultf = TRGBA<Int32>.Add(resultf, TRGBA<Int32>.Multiply(factor[i, j], matrix.matrix[i, j]));
                        }
                    }

                    resultf = TRGBA<Int32>.Multiply(resultf, 1.0f / matrix.Divide);
                    resultf = TRGBA<Int32>.Add(resultf, matrix.Add);

                    // Add was applied to alpha too, but alpha is replaced here by the centre
                    // pixel's.
                    resultf.A = factor[1, 1].A;
                    SetPixelTmp(x, y, new RGBA(resultf));
                }
                SetProgress((int)(((float)y / (float)height) * 100));
            }
            SetProgress(0);
            UseTemporaryBitmap();
            Unlock();
        }

        /// <summary>
        /// Counts how many pixels have each red value 0..255 and returns the largest bin count in
        /// max, e.g. reds 10, 10, 200 give r[10] = 2, r[200] = 1 and max 2. The green and blue
        /// versions differ only in the channel read.
        /// </summary>
        public int[] GetHistogram_Red(out int max)
        {
            int x, y;
            int[] r = new int[256];

            byte rizq;
            int tmax = 0;

            Lock();
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    rizq = GetRed(x, y);
                    r[rizq]++;
                    if (r[rizq] > tmax)
                        tmax = r[rizq];
                }
            }
            Unlock();

            max = tmax;
            return r;
        }

        public int[] GetHistogram_Green(out int max)
        {
            int x, y;
            int[] r = new int[256];

            byte rizq;
            int tmax = 0;

            Lock();
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    rizq = GetGreen(x, y);
                    r[rizq]++;
                    if (r[rizq] > tmax)
                        tmax = r[rizq];
                }
            }
            Unlock();

            max = tmax;
            return r;
        }

        public int[] GetHistogram_Blue(out int max)
        {
            int x, y;
            int[] r = new int[256];

            byte rizq;
            int tmax = 0;

            Lock();
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    rizq = GetBlue(x, y);
                    r[rizq]++;
                    if (r[rizq] > tmax)
                        tmax = r[rizq];
                }
            }
            Unlock();

            max = tmax;
            return r;
        }

        /// <summary>
        /// Bins pixels by the integer average of R, G and B, which stays within 0..255.
        /// </summary>
        public int[] GetHistogram_RGB(out int max)
        {
            int x, y;
            int[] r = new int[256];

            byte rizq;
            RGBA rgba;
            int tmax = 0;

            Lock();
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    rgba = GetPixel(x, y);
                    rizq = (byte)((rgba.R + rgba.G + rgba.B) / 3);
                    r[rizq]++;
                    if (r[rizq] > tmax)
                        tmax = r[rizq];
                }
            }
            Unlock();

            max = tmax;
            return r;
        }

        /// <summary>
        /// Copies each pixel's color to a random nearby position clamped inside the image, writing
        /// into the same buffer, so a moved color may later be read and moved again and a source
        /// pixel keeps its color unless another write lands on it. random.Next(radius) gives
        /// 0..radius - 1, so radius 4 gives offsets -2..1 and radius 0 gives offset 0.
        /// </summary>
        public void RandomJitter(int radius)
        {
            int x, y;
            RGBA ra;
            // The seed is the current millisecond, 0..999, so calls within the same millisecond
            // produce the same pattern.
            Random random = new Random(DateTime.Now.Millisecond);

            Lock();
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    ra = GetPixel(x, y);
                    SetPixel(Math.Min(Math.Max(x - radius / 2 + random.Next(radius), 0), width - 1), Math.Min(Math.Max(y - radius / 2 + random.Next(radius), 0), height - 1), ra);
                }
            }
            Unlock();
        }

        public void Waves(int size)
        {
            Random random = new Random(DateTime.Now.Millisecond);

            Lock();
            CreateTemporaryBitmap();
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    RGBA ra = GetPixel(x, y);
                }
            }
            UseTemporaryBitmap();
            Unlock();
        }

        /// <summary>
        /// Four-channel value with a type parameter; all the static helpers work on Int32 whatever
        /// T is and serve as accumulators wider than a byte.
        /// </summary>
        public struct TRGBA<T>
        {
            public T R;
            public T G;
            public T B;
            public T A;

            public TRGBA(T r, T g, T b, T a)
            {
                R = r;
                G = g;
                B = b;
                A = a;
            }

            /// <summary>
            /// Adds one scalar to all four channels, alpha included.
            /// </summary>
            public static TRGBA<Int32> Add(TRGBA<Int32> v1, Int32 v2)
            {
                return new TRGBA<Int32>(v1.R + v2, v1.G + v2, v1.B + v2, v1.A + v2);
            }

            public static TRGBA<Int32> Add(TRGBA<Int32> v1, TRGBA<Int32> v2)
            {
                return new TRGBA<Int32>(v1.R + v2.R, v1.G + v2.G, v1.B + v2.B, v1.A + v2.A);
            }

            public static TRGBA<Int32> Add(QuickBitmap.RGBA v1, QuickBitmap.RGBA v2)
            {
                return new TRGBA<Int32>(v1.R + v2.R, v1.G + v2.G, v1.B + v2.B, v1.A + v2.A);
            }

            public static TRGBA<Int32> Multiply(QuickBitmap.RGBA v1, Int32 p)
            {
                return new TRGBA<Int32>(v1.R * p, v1.G * p, v1.B * p, v1.A * p);
            }

            public static TRGBA<Int32> Multiply(TRGBA<Int32> v1, Int32 p)
            {
                return new TRGBA<Int32>(v1.R * p, v1.G * p, v1.B * p, v1.A * p);
            }

            /// <summary>
            /// Float multiply truncates each channel toward zero: (100, 50, 25, 255) times 0.5
            /// gives (50, 25, 12, 127).
            /// </summary>
            public static TRGBA<Int32> Multiply(QuickBitmap.RGBA v1, float p)
            {
                return new TRGBA<Int32>((int)(v1.R * p), (int)(v1.G * p), (int)(v1.B * p), (int)(v1.A * p));
            }

            public static TRGBA<Int32> Multiply(TRGBA<Int32> v1, float p)
            {
                return new TRGBA<Int32>((int)(v1.R * p), (int)(v1.G * p), (int)(v1.B * p), (int)(v1.A * p));
            }
        }
    }
}
