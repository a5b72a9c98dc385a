//stuff needed for this code to work
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

//the RGBA structure defines a single pixel of a bitmap,
//it also contains routines for checking two pixels for equality
//or inequality

namespace ElleRen.Core.DiagramRendering
{
	/// <summary>
	/// Wraps a Bitmap so its pixels can be read and written through a managed byte array instead of
	/// per-pixel GDI+ calls. Lock copies the locked bits into that array, the pixel accessors and
	/// effects work on the array in B,G,R or B,G,R,A order as HasAlphaChannel selects, and Unlock
	/// copies the array back and releases the bits. Effects that need unmodified neighbours write
	/// into a second array through the Tmp setters and then swap it in before unlocking. The public
	/// effects call Lock and Unlock themselves, so they expect an unlocked bitmap, while the
	/// accessors expect Lock to have been called. Long effects report percent progress to whichever
	/// progress bar is assigned.
	/// </summary>
	public class QuickBitmap
	{
		/// <summary>
		/// One pixel with byte channels; equality compares all four channels, so two pixels that
		/// differ only in alpha are unequal.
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
			/// Each int channel is clamped to 0..255 before narrowing, so a convolution result of
			/// 300 becomes 255 and -12 becomes 0 instead of wrapping around.
			/// </summary>
			public RGBA(TRGBA<int> c)
			{
				R = (byte)Math.Max(Math.Min(c.R, 255), 0);
				G = (byte)Math.Max(Math.Min(c.G, 255), 0);
				B = (byte)Math.Max(Math.Min(c.B, 255), 0);
				A = (byte)Math.Max(Math.Min(c.A, 255), 0);
			}

			public static bool operator ==(RGBA left, RGBA right)
			{
				if (left.A != right.A) return false;
				if (left.R != right.R) return false;
				if (left.G != right.G) return false;
				if (left.B != right.B) return false;
				return true;
			}

			public static bool operator !=(RGBA left, RGBA right)
			{
				return !(left == right);
			}

			public override bool Equals(object obj)
			{
				if (obj == null) return false;
				if ((obj is RGBA) == false) return false;
				RGBA c = (RGBA)obj;
				if (A != c.A) return false;
				if (R != c.R) return false;
				if (G != c.G) return false;
				if (B != c.B) return false;
				return true;
			}

			/// <summary>
			/// Summing the channel hashes keeps equal pixels on equal hash codes, which Equals
			/// needs.
			/// </summary>
			public override int GetHashCode()
			{
				return 0 + R.GetHashCode() + G.GetHashCode() + B.GetHashCode() + A.GetHashCode();
			}
		};

		//the underlying bitmap
		Bitmap bmp;

		//whether the bitmap is currently locked
		bool locked = false;

		//data for the locked bitmap
		BitmapData bmpData;

		//pixel data for the locked bitmap
		byte[] pixels;

		//temporary storage pixel data for the lcoked bitmap. used when
		//you need to swap data's during an operation
		byte[] tmppixels;

		//pointer to the first pixel of the locked bitmap
		//we store it as type IntPtr, which is a special type that
		//contains an address, safer than a standard pointer
		IntPtr ptr;

		//number of bytes in the locked bitmap
		int bytes;
		/// <summary>
		/// Cached from the bitmap in Lock; every index calculation uses them, so they are
		/// meaningful only after Lock.
		/// </summary>
		int width;
		int height;

		//If you need to monitor the progress of your long running image effect
		//you can set this property to any ProgressBar you doo not need to set
		//the maximum value, it will be set by the effect
		public ProgressBar progress;
		/// <summary>
		/// Used only when progress is null.
		/// </summary>
		public System.Windows.Forms.ToolStripProgressBar progress2;

		/// <summary>
		/// Selects a 4-byte or 3-byte pixel stride for every accessor; Lock overwrites it from the
		/// pixel format.
		/// </summary>
		bool hasAlphaChanel = false;

		/// <summary>
		/// Leaves the bitmap null, so Bitmap must be assigned before Lock.
		/// </summary>
		public QuickBitmap()
		{
		}

		//constructor
		public QuickBitmap(Bitmap bmp)
		{
			this.bmp = bmp;
		}

		public bool IsLocked
		{
			get
			{
				return locked;
			}
		}

		//the underlying bitmap object
		public Bitmap Bitmap
		{
			get
			{
				return bmp;
			}
			set
			{
				bmp = value;
			}
		}

		public bool HasAlphaChannel
		{
			get
			{
				return hasAlphaChanel;
			}
			// Lock resets this from the pixel format, so a value set here lasts only until the
			// next Lock.
			set
			{
				hasAlphaChanel = value;
			}
		}

		//use this to lock the bitmap
		public void Lock()
		{
			// The whole image is locked in its own format and Scan0 gives the first byte; the
			// buffer is then copied into a managed array of width*height*bytes-per-pixel, e.g. a
			// 10x4 image at 32bpp gives 160 bytes.
			width = bmp.Width;
			height = bmp.Height;

			Rectangle r = new Rectangle(0, 0, width, height);
			bmpData = bmp.LockBits(r, ImageLockMode.ReadWrite, bmp.PixelFormat);
			ptr = bmpData.Scan0;

			locked = true;

			// Only these two formats get a buffer and an alpha flag; GDI+ stores both with blue
			// first, which every accessor mirrors.
			if (bmp.PixelFormat == PixelFormat.Format32bppArgb)
			{
				hasAlphaChanel = true;
				bytes = (width) * (height) * 4;
				pixels = new byte[bytes];
				Marshal.Copy(ptr, pixels, 0, pixels.Length);
			}
			else if (bmp.PixelFormat == PixelFormat.Format24bppRgb)
			{
				hasAlphaChanel = false;
				bytes = (width) * (height) * 3;
				pixels = new byte[bytes];
				Marshal.Copy(ptr, pixels, 0, pixels.Length);
			}
		}

		//use this to unlock the bitmap
		public void Unlock()
		{
			//copy the pixels back
			System.Runtime.InteropServices.Marshal.Copy(pixels, 0, ptr, pixels.Length);

			// Releasing the bits commits the copied-back bytes; later writes to the array no
			// longer reach the image, and the next Lock replaces the array.
			bmp.UnlockBits(bmpData);

			//no longer locked
			locked = false;
		}

		/// <summary>
		/// The byte offset is (y*width+x)*stride, e.g. x=2, y=1, width=10 at 4 bytes gives 48;
		/// channels are written blue first, and in 3-byte mode alpha is dropped.
		/// </summary>
		public void SetPixel(int x, int y, RGBA rgba)
		{
			int xy;
			if (HasAlphaChannel == true)
			{
				xy = ((y) * width + x) * 4;
				pixels[xy] = rgba.B;
				pixels[xy + 1] = rgba.G;
				pixels[xy + 2] = rgba.R;
				pixels[xy + 3] = rgba.A;
			}
			else
			{
				xy = ((y) * width + x) * 3;
				pixels[xy] = rgba.B;
				pixels[xy + 1] = rgba.G;
				pixels[xy + 2] = rgba.R;
			}
		}

		/// <summary>
		/// Reverses the stored byte order back into R,G,B,A; 3-byte pixels report alpha 255 so they
		/// read as opaque.
		/// </summary>
		public RGBA GetPixel(int x, int y)
		{
			int xy;
			if (HasAlphaChannel == true)
			{
				xy = ((y) * width + x) * 4;
				return new RGBA(
					pixels[xy + 2],
					pixels[xy + 1],
					pixels[xy],
					pixels[xy + 3]);
			}
			else
			{
				xy = ((y) * width + x) * 3;
				return new RGBA(
					pixels[xy + 2],
					pixels[xy + 1],
					pixels[xy],
					255);
			}
		}

		/// <summary>
		/// Offset of the pixel's first (blue) byte in the array, using the same stride rule as
		/// GetPixel.
		/// </summary>
		public int GetPixelIndex(int x, int y)
		{
			int xy;
			if (HasAlphaChannel == true)
			{
				xy = ((y) * width + x) * 4;
			}
			else
			{
				xy = ((y) * width + x) * 3;
			}
			return xy;
		}

		/// <summary>
		/// Same layout as SetPixel but targets the temporary array, which CreateTemporaryBitmap
		/// must have allocated.
		/// </summary>
		public void SetPixelTmp(int x, int y, RGBA rgba)
		{
			int xy;
			if (HasAlphaChannel == true)
			{
				xy = ((y) * width + x) * 4;
				tmppixels[xy] = rgba.B;
				tmppixels[xy + 1] = rgba.G;
				tmppixels[xy + 2] = rgba.R;
				tmppixels[xy + 3] = rgba.A;
			}
			else
			{
				xy = ((y) * width + x) * 3;
				tmppixels[xy] = rgba.B;
				tmppixels[xy + 1] = rgba.G;
				tmppixels[xy + 2] = rgba.R;
			}
		}

		public RGBA GetPixelTmp(int x, int y)
		{
			int xy;
			if (HasAlphaChannel == true)
			{
				xy = ((y) * width + x) * 4;
				return new RGBA(
					tmppixels[xy + 2],
					tmppixels[xy + 1],
					tmppixels[xy],
					tmppixels[xy + 3]);
			}
			else
			{
				xy = ((y) * width + x) * 3;
				return new RGBA(
					tmppixels[xy + 2],
					tmppixels[xy + 1],
					tmppixels[xy],
					255);
			}
		}

		/// <summary>
		/// The new array is zero-filled and as long as pixels; an effect fills it through
		/// SetPixelTmp while still reading the unchanged pixels array.
		/// </summary>
		void CreateTemporaryBitmap()
		{
			tmppixels = new byte[pixels.Length];
		}

		/// <summary>
		/// Makes the filtered array the one Unlock copies back; both fields then refer to the same
		/// array until the next CreateTemporaryBitmap.
		/// </summary>
		void UseTemporaryBitmap()
		{
			pixels = tmppixels;
		}

		//alpha
		public byte GetAlpha(int x, int y)
		{
			// Images without an alpha channel count as fully opaque.
			if (HasAlphaChannel == true)
			{
				// Same offset as (y*width+x)*4.
				int xyd = (((y) * (width) * 4) + ((x) * 4));
				return pixels[xyd + 3];
			}
			else
			{
				return 255;
			}
		}

		//red
		public byte GetRed(int x, int y)
		{
			if (HasAlphaChannel == true)
			{
				int xyd = (((y) * (width) * 4) + ((x) * 4));
				return pixels[xyd + 2];
			}
			else
			{
				int xy = ((y) * width + x) * 3;
				return pixels[xy + 2];
			}
		}

		public byte GetGreen(int x, int y)
		{
			if (HasAlphaChannel == true)
			{
				int xyd = (((y) * (width) * 4) + ((x) * 4));
				return pixels[xyd + 1];
			}
			else
			{
				int xy = ((y) * width + x) * 3;
				return pixels[xy + 1];
			}
		}

		public byte GetBlue(int x, int y)
		{
			if (HasAlphaChannel == true)
			{
				int xyd = (((y) * (width) * 4) + ((x) * 4));
				return pixels[xyd];
			}
			else
			{
				int xy = ((y) * width + x) * 3;
				return pixels[xy];
			}
		}

		/// <summary>
		/// Averages blue, green and red with integer division, e.g. 10, 20, 31 gives 61/3 = 20;
		/// uses the 4-byte layout, so it expects a 32bpp image, and alpha is left alone.
		/// </summary>
		public void GrayScalePixel(int x, int y)
		{
			int xyd = (((y) * (width) * 4) + ((x) * 4));
			byte c = (byte)((pixels[xyd] + pixels[xyd + 1] + pixels[xyd + 2]) / 3);
			pixels[xyd] = c;
			pixels[xyd + 1] = c;
			pixels[xyd + 2] = c;
		}

		/// <summary>
		/// Each colour channel becomes 255 minus itself, e.g. 200 becomes 55; alpha is untouched
		/// and the 4-byte layout is assumed.
		/// </summary>
		public void InvertPixel(int x, int y)
		{
			int xyd = (((y) * (width) * 4) + ((x) * 4));
			pixels[xyd] = (byte)(255 - pixels[xyd]);
			pixels[xyd + 1] = (byte)(255 - pixels[xyd + 1]);
			pixels[xyd + 2] = (byte)(255 - pixels[xyd + 2]);
		}

		public void SetAlpha(int x, int y, byte alpha)
		{
			int xyd = (((y) * (width) * 4) + ((x) * 4));
			pixels[xyd + 3] = alpha;
		}

		/// <summary>
		/// Only ever lowers alpha: an existing 200 capped at 120 becomes 120, while an existing 80
		/// stays 80.
		/// </summary>
		public void SetMaxAlpha(int x, int y, byte alpha)
		{
			int xyd = (((y) * (width) * 4) + ((x) * 4));
			if (pixels[xyd + 3] > alpha)
			{
				pixels[xyd + 3] = alpha;
			}
		}

		/// <summary>
		/// This and the next two setters assume the 4-byte layout and change one channel.
		/// </summary>
		public void SetRed(int x, int y, byte red)
		{
			int xyd = (((y) * (width) * 4) + ((x) * 4));
			pixels[xyd + 2] = red;
		}

		public void SetGreen(int x, int y, byte green)
		{
			int xyd = (((y) * (width) * 4) + ((x) * 4));
			pixels[xyd + 1] = green;
		}

		public void SetBlue(int x, int y, byte blue)
		{
			int xyd = (((y) * (width) * 4) + ((x) * 4));
			pixels[xyd] = blue;
		}

		/// <summary>
		/// Keeps red and alpha and zeroes green and blue for every pixel, locking and unlocking
		/// around the pass.
		/// </summary>
		public void OnlyRedChannel()
		{
			//lock our bitmap
			this.Lock();

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					RGBA c = this.GetPixel(x, y);
					c.G = 0;
					c.B = 0;

					this.SetPixel(x, y, c);
				}
			}

			//unlock the bitmap
			this.Unlock();
		}

		/// <summary>
		/// Same pass as OnlyRedChannel, keeping green.
		/// </summary>
		public void OnlyGreenChannel()
		{
			//lock our bitmap
			this.Lock();

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					RGBA c = this.GetPixel(x, y);
					c.R = 0;
					c.B = 0;

					this.SetPixel(x, y, c);
				}
			}

			//unlock the bitmap
			this.Unlock();
		}

		/// <summary>
		/// Same pass as OnlyRedChannel, keeping blue.
		/// </summary>
		public void OnlyBlueChannel()
		{
			//lock our bitmap
			this.Lock();

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					RGBA c = this.GetPixel(x, y);
					c.R = 0;
					c.G = 0;

					this.SetPixel(x, y, c);
				}
			}

			//unlock the bitmap
			this.Unlock();
		}

		/// <summary>
		/// Runs GrayScalePixel over the whole image between Lock and Unlock.
		/// </summary>
		public void GrayScale()
		{
			//lock our bitmap
			this.Lock();

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					//set this pixel to its grayscale equilivent
					GrayScalePixel(x, y);
				}
			}

			//unlock the bitmap
			this.Unlock();
		}

		/// <summary>
		/// Runs InvertPixel over the whole image between Lock and Unlock.
		/// </summary>
		public void Inverse()
		{
			//lock our bitmap
			this.Lock();

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					//invert this pixel
					InvertPixel(x, y);
				}
			}

			//unlock the bitmap
			this.Unlock();
		}

		/// <summary>
		/// Copies the mask's alpha into this image over the overlapping area only, e.g. a 100x50
		/// image with an 80x60 mask changes an 80x50 region; a mask without an alpha channel reads
		/// 255 and makes that area opaque.
		/// </summary>
		public void SetAlpha(Bitmap mask)
		{
			QuickBitmap b = new QuickBitmap(mask);
			b.Lock();

			//lock our bitmap
			this.Lock();

			for (int y = 0; y < Math.Min(mask.Height, height); y++)
			{
				for (int x = 0; x < Math.Min(mask.Width, width); x++)
				{
					this.SetAlpha(x, y, b.GetAlpha(x, y));
				}
			}

			b.Unlock();

			//unlock the bitmap
			this.Unlock();
		}

		/// <summary>
		/// Uses the mask's red channel as an upper limit on alpha, so black mask areas become
		/// transparent and white ones leave alpha unchanged.
		/// </summary>
		public void SetMask(Bitmap mask)
		{
			this.Lock();

			QuickBitmap qMask = new QuickBitmap(mask);
			qMask.Lock();

			for (int y = 0; y < Math.Min(mask.Height, height); y++)
			{
				for (int x = 0; x < Math.Min(mask.Width, width); x++)
				{
					this.SetMaxAlpha(x, y, qMask.GetRed(x, y));
				}
			}

			qMask.Unlock();
			this.Unlock();
		}

		/// <summary>
		/// Draws the given rectangle of the bitmap 1:1 into a new bitmap of that size; it reads the
		/// Bitmap object, not the locked array, and the caller owns the returned Bitmap.
		/// </summary>
		public Bitmap GetPart(Rectangle Rect)
		{
			Bitmap b = new Bitmap(Rect.Width, Rect.Height);
			Graphics g = Graphics.FromImage(b);

			g.DrawImage(this.bmp,
				new Rectangle(0, 0, Rect.Width, Rect.Height),
				Rect,
				GraphicsUnit.Pixel);
			g.Dispose();

			return b;
		}

		/// <summary>
		/// Ratio of the second pixel's channel sum to the first's, e.g. sums 150 and 300 give 0.5;
		/// a black first pixel gives infinity, or NaN when both are black.
		/// </summary>
		public float ComparePixels(int x, int y, int x2, int y2)
		{
			float fretvalue;

			fretvalue = (float)(GetPixel(x2, y2).R + GetPixel(x2, y2).G + GetPixel(x2, y2).B)
				/ (float)(GetPixel(x, y).R + GetPixel(x, y).G + GetPixel(x, y).B);

			return fretvalue;
		}

		/// <summary>
		/// Both sums are non-negative, so the absolute value matches ComparePixels.
		/// </summary>
		public float ComparePixelsAbs(int x, int y, int x2, int y2)
		{
			float fretvalue;

			fretvalue = Math.Abs((float)(GetPixel(x2, y2).R + GetPixel(x2, y2).G + GetPixel(x2, y2).B)
				/ (float)(GetPixel(x, y).R + GetPixel(x, y).G + GetPixel(x, y).B));

			return fretvalue;
		}

		/// <summary>
		/// Similarity from 1 down to 0: the gap between channel sums is scaled by 3*255, e.g. sums
		/// 600 and 300 give 1 - 300/765 ≈ 0.61, equal sums give 1 and white against black gives 0.
		/// </summary>
		public float ComparePixelsAbs(RGBA refColor, int x, int y)
		{
			RGBA c2 = GetPixel(x, y);
			return 1.0f - Math.Abs(((refColor.R + refColor.G + refColor.B) - (c2.R + c2.G + c2.B)) / 3.0f / 255.0f);
		}

		/// <summary>
		/// Linear blend in place: ratio 0 keeps the pixel and 1 replaces it, e.g. old 100, new 200,
		/// ratio 0.25 gives 75 + 50 = 125, truncated to a byte.
		/// </summary>
		public void AddPixel(int x, int y, RGBA newColor, float ratio)
		{
			if (HasAlphaChannel == true)
			{
				float aratio = 1 - ratio;
				int xy = ((y) * width + x) * 4;
				pixels[xy] = (byte)(pixels[xy] * aratio + newColor.B * ratio);
				pixels[xy + 1] = (byte)(pixels[xy + 1] * aratio + newColor.G * ratio);
				pixels[xy + 2] = (byte)(pixels[xy + 2] * aratio + newColor.R * ratio);
				pixels[xy + 3] = (byte)(pixels[xy + 3] * aratio + newColor.A * ratio);
			}
			else
			{
				float aratio = 1 - ratio;
				int xy = ((y) * width + x) * 3;
				pixels[xy] = (byte)(pixels[xy] * aratio + newColor.B * ratio);
				pixels[xy + 1] = (byte)(pixels[xy + 1] * aratio + newColor.G * ratio);
				pixels[xy + 2] = (byte)(pixels[xy + 2] * aratio + newColor.R * ratio);
			}
		}

		/// <summary>
		/// Box blur using column sums: each row keeps a queue of per-column totals over the
		/// vertical range, adds a new column per step and drops the oldest once more than 2*radius
		/// are queued, then divides the running totals by columns times rows. Results are written
		/// in place, so later rows read rows already blurred.
		/// </summary>
		public void Blur(int radius)
		{
			int x, y;
			int cnt = 0;
			int cnt2 = 0;
			RGBA c;
			int a, r, g, b;
			Queue<TRGBA<int>> vals = new Queue<TRGBA<int>>(radius * 2);
			int ac, rc, gc, bc;

			Lock();

			for (y = 0; y < height; y++)
			{
				a = 0;
				r = 0;
				g = 0;
				b = 0;
				// Rows in the vertical range, clipped at the image edges, e.g. radius 3, height
				// 10, y=1 gives min(4,10) - max(-2,0) = 4.
				cnt2 = Math.Min(y + radius, height) - Math.Max(y - radius, 0);
				int miny = Math.Max(y - radius, 0);
				int maxy = Math.Min(y + radius, height);
				for (x = 0; x < width; x++)
				{
					if (x == 0)
					{
						vals.Clear();
						cnt = 0;
						for (int x2 = Math.Max(x - radius, 0); x2 < Math.Min(x + radius, width); x2++)
						{
							ac = 0;
							rc = 0;
							gc = 0;
							bc = 0;
							for (int y2 = miny; y2 < maxy; y2++)
							{
								c = GetPixel(x2, y2);
								ac += c.A;
								rc += c.R;
								gc += c.G;
								bc += c.B;
							}
							a += ac;
							r += rc;
							g += gc;
							b += bc;
							vals.Enqueue(new TRGBA<int>(rc, gc, bc, ac));
							cnt++;
						}
					}
					else
					{
						ac = 0;
						rc = 0;
						gc = 0;
						bc = 0;
						for (int y2 = miny; y2 < maxy; y2++)
						{
							c = GetPixel(x, y2);
							ac += c.A;
							rc += c.R;
							gc += c.G;
							bc += c.B;
						}
						a += ac;
						r += rc;
						g += gc;
						b += bc;

						vals.Enqueue(new TRGBA<int>(rc, gc, bc, ac));
						cnt++;
						if (vals.Count > radius * 2)
						{
							TRGBA<int> val = vals.Dequeue();
							cnt--;
							a -= val.A;
							r -= val.R;
							g -= val.G;
							b -= val.B;
						}
					}

					int count = cnt * cnt2;
					SetPixel(x, y, new RGBA((byte)(r / count), (byte)(g / count), (byte)(b / count), (byte)(a / count)));
				}
				SetProgress((int)((y / (float)height) * 100.0));
			}
			SetProgress(0);
			Unlock();
		}

		/// <summary>
		/// Separable blur: a horizontal pass writes into a temporary array that is then swapped in
		/// as the source for a vertical pass, whose result is swapped in before Unlock. A radius of
		/// zero or less returns without locking.
		/// </summary>
		public void GaussianBlur(int radius)
		{
			if (radius <= 0)
			{
				return;
			}
			int x, y;
			double weigth;
			double weigthNull = 0;
			RGBA c;
			int a = 0, r = 0, g = 0, b = 0;
			double[] wm = new double[radius * 2 + 1];
			int k;
			double sum = 0;
			double count = radius * 2;

			// Parabolic weights 1 - p² peaking at the centre, e.g. radius 2 fills 0, 0.75, 1, 0.75
			// for indices 0..3.
			for (int i = 0; i < count; i++)
			{
				double p = (i - radius) / (double)radius;
				wm[i] = 1 - p * p;
				if (i != count - 1)
				{
					sum += wm[i];
				}
			}

			Lock();
			CreateTemporaryBitmap();

			for (y = 0; y < height; y++)
			{
				bool doCalc = false;
				RGBA lastX = new RGBA();
				RGBA lastRet = new RGBA();
				for (x = 0; x < width; x++)
				{
					int xr = x + (radius - 1);
					// After a window found a single colour, the previous result is reused until
					// the pixel entering at x+radius-1 differs from that colour.
					if (doCalc == false ||
						(xr >= 0 &&
						xr < width &&
						GetPixel(xr, y) != lastX))
					{
						a = 0;
						r = 0;
						g = 0;
						b = 0;
						weigth = 0;
						weigthNull = 0;
						bool sameColor = true;
						RGBA? lastC = null;
						// Colour is weighted by weight times alpha/255 and divided by the summed
						// colour weight, so transparent pixels add no colour; alpha is divided by
						// all weights including positions outside the image, so edges fade as if
						// bordered by transparent pixels.
						for (k = x - radius; k < x + radius; ++k)
						{
							int wci = k - x + radius;
							double aktWeight = wm[wci];
							if (k >= 0 && k < width)
							{
								c = GetPixel(k, y);
								if (lastC == null)
								{
									lastC = c;
								}
								else if (lastC.Value != c)
								{
									sameColor = false;
								}
								a += (int)(c.A * aktWeight);
								double fact = (c.A / 255.0);
								weigthNull += aktWeight;
								double fWeight = aktWeight * fact;
								r += (int)(c.R * fWeight);
								g += (int)(c.G * fWeight);
								b += (int)(c.B * fWeight);
								weigth += fWeight;
							}
							else
							{
								weigthNull += aktWeight;
							}
						}
						// Reuse is enabled only after a window found every in-range pixel equal.
						doCalc = sameColor;
						lastX = lastC.Value;
						lastRet = new RGBA(
						(byte)(r / weigth),
						(byte)(g / weigth),
						(byte)(b / weigth),
						(byte)(a / weigthNull));
					}
					SetPixelTmp(x, y, lastRet);
				}
			}
			// The horizontally blurred image becomes the source for the vertical pass.
			UseTemporaryBitmap();

			CreateTemporaryBitmap();
			// Mirror of the horizontal pass, sliding the window down each column.
			for (x = 0; x < width; x++)
			{
				bool doCalc = false;
				RGBA lastY = new RGBA();
				RGBA lastRet = new RGBA();
				for (y = 0; y < height; y++)
				{
					int yr = y + (radius - 1);
					if (doCalc == false ||
						(yr >= 0 && yr < height &&
						GetPixel(x, yr) != lastY))
					{
						a = 0;
						r = 0;
						g = 0;
						b = 0;
						weigth = 0;
						weigthNull = 0;
						bool sameColor = true;
						RGBA? lastC = null;
						for (k = y - radius; k < y + radius; ++k)
						{
							int wci = k - y + radius;
							double aktWeight = wm[wci];
							if (k >= 0 && k < height)
							{
								c = GetPixel(x, k);
								if (lastC == null)
								{
									lastC = c;
								}
								else if (lastC.Value != c)
								{
									sameColor = false;
								}
								a += (int)(c.A * aktWeight);
								double fact = (c.A / 255.0);
								weigthNull += aktWeight;
								double fWeight = aktWeight * fact;
								r += (int)(c.R * fWeight);
								g += (int)(c.G * fWeight);
								b += (int)(c.B * fWeight);
								weigth += fWeight;
							}
							else
							{
								weigthNull += aktWeight;
							}
						}
						doCalc = sameColor;
						lastY = lastC.Value;
						lastRet = new RGBA(
						(byte)(r / weigth),
						(byte)(g / weigth),
						(byte)(b / weigth),
						(byte)(a / weigthNull));
					}

					SetPixelTmp(x, y, lastRet);
				}
			}
			UseTemporaryBitmap();

			Unlock();
		}

		/// <summary>
		/// The maximum is forced to 100 so callers pass a percentage; progress takes precedence
		/// over progress2.
		/// </summary>
		private void SetProgress(int value)
		{
			if (progress != null)
			{
				progress.Maximum = 100;
				progress.Value = value;
			}
			else if (progress2 != null)
			{
				progress2.Maximum = 100;
				progress2.Value = value;
			}
		}

		/// <summary>
		/// Running-sum blur per column over rows y..y+radius: rows 0..radius-1 are queued first,
		/// each step adds row y+radius while it exists, writes the average and dequeues the oldest
		/// row. With radius 2 row 0 averages rows 0..2, and in a 10-row image row 8 averages rows 8
		/// and 9; radius 0 leaves the image unchanged.
		/// </summary>
		public void VerticalBlur(int radius)
		{
			int x, y;
			int cnt;
			RGBA c;
			int r, b, a, g;
			Queue<TRGBA<int>> vals = new Queue<TRGBA<int>>();

			Lock();

			for (x = 0; x < width; x++)
			{
				cnt = 0;
				a = 0;
				r = 0;
				b = 0;
				g = 0;
				vals.Clear();
				for (y = 0; y < radius; y++)
				{
					c = GetPixel(x, y);
					vals.Enqueue(new TRGBA<int>(c.R, c.G, c.B, c.A));
					cnt++;
					r += c.R;
					b += c.B;
					g += c.G;
					a += c.A;
				}
				for (y = 0; y < height; y++)
				{
					if (y + radius < height)
					{
						c = GetPixel(x, y + radius);
						r += c.R;
						b += c.B;
						g += c.G;
						a += c.A;

						vals.Enqueue(new TRGBA<int>(c.R, c.G, c.B, c.A));
						cnt++;
					}
					// Writing in place is possible because the rows still to be read lie below y
					// and are not yet written, while the queue holds copies of earlier values.
					SetPixel(x, y, new RGBA((byte)(r / cnt), (byte)(g / cnt), (byte)(b / cnt), (byte)(a / cnt)));

					TRGBA<int> val = vals.Dequeue();
					cnt--;
					r -= val.R;
					b -= val.B;
					g -= val.G;
					a -= val.A;
				}
				SetProgress((int)((x / (float)width) * 100.0));
			}
			SetProgress(0);
			Unlock();
		}

		/// <summary>
		/// Same running-sum scheme as VerticalBlur, applied to each row over columns x..x+radius.
		/// </summary>
		public void HorizontalBlur(int radius)
		{
			int x, y;
			int cnt;
			RGBA c;
			int r, b, a, g;
			Queue<TRGBA<int>> vals = new Queue<TRGBA<int>>();

			Lock();

			for (y = 0; y < height; y++)
			{
				cnt = 0;
				a = 0;
				r = 0;
				b = 0;
				g = 0;
				vals.Clear();
				for (x = 0; x < radius; x++)
				{
					c = GetPixel(x, y);
					vals.Enqueue(new TRGBA<int>(c.R, c.G, c.B, c.A));
					cnt++;
					r += c.R;
					b += c.B;
					g += c.G;
					a += c.A;
				}
				for (x = 0; x < width; x++)
				{
					if (x + radius < width)
					{
						c = GetPixel(x + radius, y);
						r += c.R;
						b += c.B;
						g += c.G;
						a += c.A;

						vals.Enqueue(new TRGBA<int>(c.R, c.G, c.B, c.A));
						cnt++;
					}
					SetPixel(x, y, new RGBA((byte)(r / cnt), (byte)(g / cnt), (byte)(b / cnt), (byte)(a / cnt)));

					TRGBA<int> val = vals.Dequeue();
					cnt--;
					r -= val.R;
					b -= val.B;
					g -= val.G;
					a -= val.A;
				}
				SetProgress((int)((y / (float)height) * 100.0));
			}
			SetProgress(0);
			Unlock();
		}

		/// <summary>
		/// A 3x3 kernel indexed [x, y], with a divisor and an offset applied after the weighted
		/// sum.
		/// </summary>
		public class ConvolutionMatrix
		{
			public float[,] matrix = new float[3, 3];
			public int Divide = 1;
			public int Add = 0;

			public void SetAll(float value)
			{
				for (int x = 0; x < 3; x++)
				{
					for (int y = 0; y < 3; y++)
					{
						matrix[x, y] = value;
					}
				}
			}
		}

		/// <summary>
		/// Only interior pixels are computed and the one-pixel border is never written to the
		/// temporary array; reading from pixels and writing to the temporary array keeps every
		/// neighbour at its original value.
		/// </summary>
		public void ApplyConvolutionFilter(ConvolutionMatrix matrix)
		{
			RGBA[,] col = new RGBA[3, 3];

			Lock();
			CreateTemporaryBitmap();

			for (int y = 1; y < height - 1; y++)
			{
				for (int x = 1; x < width - 1; x++)
				{
					col[0, 0] = GetPixel(x - 1, y - 1);
					col[1, 0] = GetPixel(x, y - 1);
					col[2, 0] = GetPixel(x + 1, y - 1);
					col[0, 1] = GetPixel(x - 1, y);
					col[1, 1] = GetPixel(x, y);
					col[2, 1] = GetPixel(x + 1, y);
					col[0, 2] = GetPixel(x - 1, y + 1);
					col[1, 2] = GetPixel(x, y + 1);
					col[2, 2] = GetPixel(x + 1, y + 1);

					TRGBA<int> calc = new TRGBA<int>();
					for (int cy = 0; cy < 3; cy++)
					{
						for (int cx = 0; cx < 3; cx++)
						{
							// Each product is truncated to int, e.g. a centre weight of 5 with
							// four edge weights of -1, a centre of 100 and neighbours of 80 gives
							// 500 - 320 = 180.
							calc = TRGBA<int>.Add(
								calc,
								TRGBA<int>.Multiply(col[cx, cy], matrix.matrix[cx, cy]));
						}
					}
					calc = TRGBA<int>.Multiply(calc, 1f / matrix.Divide);
					calc = TRGBA<int>.Add(calc, matrix.Add);
					// The integer offset is added to alpha as well, so alpha is reset to the
					// centre pixel's value.
					calc.A = col[1, 1].A;
					SetPixelTmp(x, y, new RGBA(calc));
				}
				SetProgress((int)((y / (float)height) * 100.0));
			}
			SetProgress(0);
			UseTemporaryBitmap();
			Unlock();
		}

		/// <summary>
		/// Counts how often each red value occurs; max returns the tallest bin for scaling a plot,
		/// and the bitmap is locked only for the scan.
		/// </summary>
		public int[] GetHistogram_Red(out int max)
		{
			int x, y;
			int[] hist = new int[256];
			byte val;
			int maxval = 0;

			Lock();
			for (y = 0; y < height; y++)
			{
				for (x = 0; x < width; x++)
				{
					val = GetRed(x, y);
					hist[val]++;
					if (hist[val] > maxval)
					{
						maxval = hist[val];
					}
				}
			}

			Unlock();

			max = maxval;
			return hist;
		}

		/// <summary>
		/// Green counterpart of GetHistogram_Red.
		/// </summary>
		public int[] GetHistogram_Green(out int max)
		{
			int x, y;
			int[] hist = new int[256];
			byte val;
			int maxval = 0;

			Lock();
			for (y = 0; y < height; y++)
			{
				for (x = 0; x < width; x++)
				{
					val = GetGreen(x, y);
					hist[val]++;
					if (hist[val] > maxval)
					{
						maxval = hist[val];
					}
				}
			}

			Unlock();

			max = maxval;
			return hist;
		}

		/// <summary>
		/// Blue counterpart of GetHistogram_Red.
		/// </summary>
		public int[] GetHistogram_Blue(out int max)
		{
			int x, y;
			int[] hist = new int[256];
			byte val;
			int maxval = 0;

			Lock();
			for (y = 0; y < height; y++)
			{
				for (x = 0; x < width; x++)
				{
					val = GetBlue(x, y);
					hist[val]++;
					if (hist[val] > maxval)
					{
						maxval = hist[val];
					}
				}
			}

			Unlock();

			max = maxval;
			return hist;
		}

		public int[] GetHistogram_RGB(out int max)
		{
			int x, y;
			int[] hist = new int[256];
			byte val;
			RGBA c;
			int maxval = 0;

			Lock();
			for (y = 0; y < height; y++)
			{
				for (x = 0; x < width; x++)
				{
					c = GetPixel(x, y);
					// Brightness is the integer mean of the three channels, e.g. 10, 20, 31 falls
					// in bin 20.
					val = (byte)((c.R + c.G + c.B) / 3);
					hist[val]++;
					if (hist[val] > maxval)
					{
						maxval = hist[val];
					}
				}
			}

			Unlock();

			max = maxval;
			return hist;
		}

		/// <summary>
		/// Copies each pixel to a random nearby spot offset by -radius/2 up to radius-radius/2-1,
		/// clamped to the edges, e.g. radius 4 gives -2..+1. Writing in place means a pixel can be
		/// moved again later and some spots keep their original colour.
		/// </summary>
		public void RandomJitter(int radius)
		{
			int x, y;
			RGBA c;

			Random r = new Random(DateTime.Now.Millisecond);

			Lock();
			for (y = 0; y < height; y++)
			{
				for (x = 0; x < width; x++)
				{
					c = GetPixel(x, y);

					SetPixel(
						Math.Min(Math.Max(x - radius / 2 + r.Next(radius), 0), width - 1),
						Math.Min(Math.Max(y - radius / 2 + r.Next(radius), 0), height - 1),
						c);
				}
			}

			Unlock();
		}

		public void Waves(int size)
		{
			Random r = new Random(DateTime.Now.Millisecond);
			Lock();
			CreateTemporaryBitmap();
			int x, y;
			for (y = 0; y < height; y++)
			{
				for (x = 0; x < width; x++)
				{
					GetPixel(x, y);
				}
			}
			UseTemporaryBitmap();
			Unlock();
		}

		/// <summary>
		/// Channel tuple whose int form holds sums and products that can leave byte range; every
		/// helper works on int values.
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
			/// Adds the same offset to all four channels, alpha included.
			/// </summary>
			public static TRGBA<int> Add(TRGBA<int> v1, int v2)
			{
				return new TRGBA<int>(v1.R + v2, v1.G + v2, v1.B + v2, v1.A + v2);
			}

			public static TRGBA<int> Add(TRGBA<int> v1, TRGBA<int> v2)
			{
				return new TRGBA<int>(v1.R + v2.R, v1.G + v2.G, v1.B + v2.B, v1.A + v2.A);
			}

			public static TRGBA<int> Add(RGBA v1, RGBA v2)
			{
				return new TRGBA<int>(v1.R + v2.R, v1.G + v2.G, v1.B + v2.B, v1.A + v2.A);
			}

			public static TRGBA<int> Multiply(RGBA v1, int p)
			{
				return new TRGBA<int>(v1.R * p, v1.G * p, v1.B * p, v1.A * p);
			}

			public static TRGBA<int> Multiply(TRGBA<int> v1, int p)
			{
				return new TRGBA<int>(v1.R * p, v1.G * p, v1.B * p, v1.A * p);
			}

			/// <summary>
			/// Float scaling truncates each channel toward zero, e.g. 7 * 0.5 gives 3.
			/// </summary>
			public static TRGBA<int> Multiply(RGBA v1, float p)
			{
				return new TRGBA<int>((int)(v1.R * p), (int)(v1.G * p), (int)(v1.B * p), (int)(v1.A * p));
			}

			public static TRGBA<int> Multiply(TRGBA<int> v1, float p)
			{
				return new TRGBA<int>((int)(v1.R * p), (int)(v1.G * p), (int)(v1.B * p), (int)(v1.A * p));
			}
		}
	}
}
