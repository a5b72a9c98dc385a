/*
 * Turns a set of pen strokes into fixed-size features and scores how far two such feature sets
 * differ. AnalyzeStrokes scales the strokes into a 40×40 white bitmap drawn in black and reads its
 * red channel into a byte grid. From that grid it derives per-line lightness sums, run lengths of
 * rising and non-rising sums, counts of light/dark flips per line and their de-duplicated
 * sequences, then replaces the grid with a smoothed copy. GetDifference compares these features
 * between two analyzed instances and returns one score per feature plus a weighted total. The
 * features and bitmap are serialized; the strokes are not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Drawing;
using ElleRen.Drawing;
using ElleRen.Core.DiagramItems;

namespace ElleRen.HandwritingRecognition
{
    [Serializable]
    public class ElementDefinition : ISerializable
    {
        StereotypedType elementType;
        Bitmap bitmap;
        /// <summary>
        /// Red-channel values of the rendered bitmap, 255 for white background and lower for ink;
        /// after AnalyzeStrokes it holds the smoothed values instead.
        /// </summary>
        byte[,] bits = new byte[40, 40];
        StrokeCollection strokes = new StrokeCollection();

        const int bmpWidth = 40;
        const int bmpHeight = 40;
        /// <summary>
        /// Feature lists filled by AnalyzeStrokes; the strokegram and line lists get one entry per
        /// line of the 40×40 grid, the others vary in length.
        /// </summary>
        List<float> verticalStrokegram = new List<float>();
        List<float> horizontalStrokegram = new List<float>();
        List<int> verticalLines = new List<int>();
        List<int> horizontalLines = new List<int>();
        List<int> compressedVL = new List<int>();
        List<int> compressedHL = new List<int>();
        List<float> verticalCrosses = new List<float>();
        List<float> horizontalCrosses = new List<float>();
        List<float> verticalChanges = new List<float>();
        List<float> horizontalChanges = new List<float>();

        public StereotypedType ElementType
        {
            get
            {
                return elementType;
            }
            set
            {
                elementType = value;
            }
        }

        public Bitmap Bitmap
        {
            get
            {
                return bitmap;
            }
            set
            {
                bitmap = value;
            }
        }

        public byte[,] Bits
        {
            get
            {
                return bits;
            }
            set
            {
                bits = value;
            }
        }

        public StrokeCollection Strokes
        {
            get
            {
                return strokes;
            }
            set
            {
                strokes = value;
            }
        }

        public ElementDefinition()
        {

        }

        public ElementDefinition(StrokeCollection strokes)
        {
            this.strokes = strokes;
        }

        /// <summary>
        /// Must run before GetDifference on both instances, since the comparison reads the feature
        /// lists it fills.
        /// </summary>
        public void AnalyzeStrokes()
        {
            Bitmap bmp = new Bitmap(bmpWidth, bmpHeight);
            Graphics g = Graphics.FromImage(bmp);
            Pen p = new Pen(Color.Black);
            // The bounds give the origin and size used to scale every point into the bitmap.
            RectangleF rect = strokes.GetBounds();

            bitmap = bmp;

            g.Clear(Color.White);

            foreach (Stroke stroke in strokes.Strokes)
            {
                // Strokes with fewer than two points are skipped, since a curve needs at least
                // two.
                if (stroke.Points.Count > 1)
                {
                    // Maps each point into 0..39 on each axis; the +1 keeps a zero-width or
                    // zero-height bounds from dividing by zero. With a width of 99, a point on the
                    // right edge lands at 99 / 100 × 39 ≈ 38.6.
                    IEnumerable<PointF> toDraw = stroke.Points
                        .Select(point => new PointF(
                            (point.X - rect.X) / (rect.Width + 1) * (bmpWidth - 1),
                            (point.Y - rect.Y) / (rect.Height + 1) * (bmpHeight - 1))
                        );

                    g.DrawCurve(p, toDraw.ToArray(), 1.0f);
                }
            }

            // Reads the red channel only; with a black pen on white, that is enough to tell ink
            // (low) from background (255).
            for (int y = 0; y < bmpHeight; y++)
            {
                for (int x = 0; x < bmpWidth; x++)
                {
                    bits[x, y] = bmp.GetPixel(x, y).R;
                }
            }

            // Each sum below is in 0..40 and measures lightness, because white pixels add 1 and
            // ink adds less.
            bool isBlack = false;
            int count = 0;
            float prev = 0;

            for (int x = 0; x < bmpWidth; x++)
            {
                float sum = 0;

                for (int y = 0; y < bmpHeight; y++)
                {
                    sum += bits[y, x] / 255.0f;
                }

                horizontalStrokegram.Add(sum);

                // Records the lengths of runs where the sum rises against the previous line and
                // runs where it does not. Sums 0,2,3,3,1 give [1,2,2]: 0 starts a non-rising run,
                // 2 and 3 form a rising run of 2, then 3 and 1 a non-rising run of 2. If the first
                // sum is above 0, a leading 0 is recorded.
                if (sum > prev)
                {
                    if (!isBlack)
                    {
                        horizontalChanges.Add(count);
                        count = 0;
                    }

                    count++;
                    isBlack = true;
                }
                else
                {
                    if (isBlack)
                    {
                        horizontalChanges.Add(count);
                        count = 0;
                    }

                    count++;
                    isBlack = false;
                }


                prev = sum;
            }

            // Flushes the run still open when the loop ends.
            horizontalChanges.Add(count);


            prev = 0;
            count = 0;
            isBlack = false;

            for (int y = 0; y < bmpWidth; y++)
            {
                float sum = 0;

                for (int x = 0; x < bmpHeight; x++)
                {
                    sum += bits[y, x] / 255.0f;
                }

                verticalStrokegram.Add(sum);

                if (sum > prev)
                {
                    if (!isBlack)
                    {
                        verticalChanges.Add(count);
                        count = 0;
                    }

                    count++;
                    isBlack = true;
                }
                else
                {
                    if (isBlack)
                    {
                        verticalChanges.Add(count);
                        count = 0;
                    }

                    count++;
                    isBlack = false;
                }
                prev = sum;
            }

            verticalChanges.Add(count);

            // Reset to -1 so the first line's count always enters the compressed list.
            prev = -1;

            for (int x = 0; x < bmpHeight; x++)
            {
                int lines = 0;
                // Starting from true means a blank line (all 255) counts 0 flips and a line with
                // one dark run in its middle counts 2, while a line that starts dark counts 1
                // extra.
                bool isblack, wasblack = true;

                for (int y = 0; y < bmpWidth; y++)
                {
                    if (bits[y, x] > 128)
                    {
                        isblack = true;
                    }
                    else
                    {
                        isblack = false;
                    }

                    if (wasblack != isblack)
                    {
                        lines++;
                    }

                    wasblack = isblack;
                }

                horizontalLines.Add(lines);

                // Keeps a count only when it differs from the previous one, so per-line counts
                // 0,0,2,2,0 compress to [0,2,0].
                if (prev != lines)
                {
                    compressedHL.Add(lines);
                    prev = lines;
                }
            }

            prev = -1;

            for (int x = 0; x < bmpWidth; x++)
            {
                int lines = 0;
                bool isblack, wasblack = true;

                for (int y = 0; y < bmpHeight; y++)
                {
                    if (bits[x, y] > 128)
                    {
                        isblack = true;
                    }
                    else
                    {
                        isblack = false;
                    }

                    if (wasblack != isblack)
                    {
                        lines++;
                    }

                    wasblack = isblack;
                }

                verticalLines.Add(lines);

                if (prev != lines)
                {
                    compressedVL.Add(lines);
                    prev = lines;
                }
            }

            // Builds a new grid from the current one with a window of up to 5 on each side of the
            // loop index.
            byte[,] smoothed = new byte[bmpWidth, bmpHeight];

            int filterSize = 5;

            for (int x = 0; x < bmpHeight; x++)
            {
                for (int y = 0; y < bmpWidth; y++)
                {
                    int total = 0, weight = 0;

                    for (int yy = Math.Max(x - filterSize, 0); yy < Math.Min(x + filterSize, bmp.Width); yy++)
                    {
                        for (int xx = Math.Max(x - filterSize, 0); xx < Math.Min(x + filterSize, bmp.Width); xx++)
                        {
                            total += bits[x, y];
                            weight++;
                        }
                    }

                    smoothed[x, y] = (byte)((bits[x, y] / (float)weight) * 255);
                }
            }

            // From here on, the pixel comparison in GetDifference uses the smoothed grid, not the
            // raw red values.
            bits = smoothed;
        }

        /// <summary>
        /// Returns ten values: nine per-feature distances in a fixed order, then their weighted
        /// total last. StandardRecognizer relies on that order and count. Both instances must
        /// already be analyzed.
        /// </summary>
        public List<double> GetDifference(ElementDefinition def)
        {
            List<double> result = new List<double>();
            double total = 0;
            double retval = 0;
            int window = 3;

            retval = 0;

            for (int i = 0; i < def.verticalStrokegram.Count; i++)
            {
                // Compares entry i of the other instance with this instance's entries up to 3
                // positions away, weighted 1, 2/3 and 1/3 for offsets 0, 1 and 2; an offset of 3
                // weighs 0. This tolerates small shifts between drawings.
                for (int x = Math.Max(i - window, 0); x <= Math.Min(i + window, def.verticalStrokegram.Count - 1); x++)
                {
                    float diff = Math.Abs(x - i);
                    float windowFactor;
                    windowFactor = (float)(window - diff) / window;

                    // Dividing by 128 scales the strokegram gap; two lines whose sums differ by 32
                    // at offset 0 add 0.25.
                    retval += (Math.Abs(def.verticalStrokegram[i] - this.verticalStrokegram[x]) / 128.0f) * windowFactor;
                }
            }

            result.Add(retval);
            total += retval;

            retval = 0;

            for (int i = 0; i < def.horizontalStrokegram.Count; i++)
            {
                for (int x = Math.Max(i - window, 0); x <= Math.Min(i + window, def.horizontalStrokegram.Count - 1); x++)
                {
                    float diff = Math.Abs(x - i);
                    float windowFactor;
                    windowFactor = (float)(window - diff) / window;

                    retval += (Math.Abs(def.horizontalStrokegram[i] - this.horizontalStrokegram[x]) / 128.0f) * windowFactor;
                }
            }

            result.Add(retval);
            total += retval;

            retval = 0;

            for (int i = 0; i < def.verticalLines.Count; i++)
            {
                for (int x = Math.Max(i -window, 0); x <= Math.Min(i+window, def.verticalLines.Count - 1); x++)
                {
                    float diff = Math.Abs(x - i);
                    float windowFactor;
                    windowFactor = (float)(window - diff) / window;

                    // Flip counts are compared unscaled here, but go into the total at a third of
                    // their value.
                    retval += Math.Abs(def.verticalLines[i] - this.verticalLines[x]) * windowFactor;
                }
            }

            result.Add(retval);
            total += (retval / 3.0f);

            retval = 0;

            for (int i = 0; i < def.horizontalLines.Count; i++)
            {
                for (int x = Math.Max(i - window, 0); x <= Math.Min(i + window, def.horizontalLines.Count - 1); x++)
                {
                    float diff = Math.Abs(x - i);
                    float windowFactor;
                    windowFactor = (float)(window - diff) / window;

                    retval += Math.Abs(def.horizontalLines[i] - this.horizontalLines[x]) * windowFactor;
                }
            }

            result.Add(retval);
            total += retval / 3.0f;

            retval = 0;

            // The run-length and compressed lists can differ in length, so only the shared prefix
            // is compared and extra entries add nothing.
            for (int i = 0; i < def.horizontalChanges.Count; i++)
            {
                if (i >= this.horizontalChanges.Count)
                {
                    break;
                }

                retval += Math.Abs(def.horizontalChanges[i] - this.horizontalChanges[i]);
            }

            result.Add(retval);
            total += retval;
            retval = 0;

            for (int i = 0; i < def.verticalChanges.Count; i++)
            {
                if (i >= this.verticalChanges.Count)
                {
                    break;
                }

                retval += Math.Abs(def.verticalChanges[i] - this.verticalChanges[i]);
            }

            result.Add(retval);
            total += retval;
            retval = 0;

            for (int i = 0; i < def.compressedHL.Count; i++)
            {
                if (i >= this.compressedHL.Count)
                {
                    break;
                }

                retval += Math.Abs(def.compressedHL[i] - this.compressedHL[i]);
            }

            result.Add(retval);
            total += retval;
            retval = 0;

            for (int i = 0; i < def.compressedVL.Count; i++)
            {
                if (i >= this.compressedVL.Count)
                {
                    break;
                }

                retval += Math.Abs(def.compressedVL[i] - this.compressedVL[i]);
            }

            result.Add(retval);
            total += retval;
            retval = 0;

            // Sums per-pixel gaps as fractions of 255, from 0 (identical) up to 1600 (fully
            // opposite).
            for (int y = 0; y < bmpHeight; y++)
            {
                for (int x = 0; x < bmpWidth; x++)
                {
                    retval += Math.Abs(this.bits[x, y] - def.bits[x, y]) / 255.0f;
                }
            }

            result.Add(retval);
            // Divides by 800, so the pixel term adds at most 2 to the total.
            total += (retval / ((bmpWidth * bmpHeight) / 2.0f));

            // The total goes last, after the nine individual scores.
            result.Add(total);

            return result;
        }

        #region ISerializable Members

        /// <summary>
        /// Deserialization constructor reading the keys written by GetObjectData; strokes are not
        /// among them, so a loaded definition keeps only its derived data.
        /// </summary>
        private ElementDefinition(SerializationInfo info, StreamingContext ctxt)
        {
            bitmap = (Bitmap)info.GetValue("Bitmap", typeof(Bitmap));
            bits = (byte[,])info.GetValue("Bits", typeof(byte[,]));
            compressedHL = (List<int>)info.GetValue("CompressedHL", typeof(List<int>));
            compressedVL = (List<int>)info.GetValue("CompressedVL", typeof(List<int>));
            elementType = (StereotypedType)info.GetValue("ElementType", typeof(StereotypedType));
            horizontalChanges = (List<float>)info.GetValue("HorizontalChanges", typeof(List<float>));
            verticalChanges = (List<float>)info.GetValue("VerticalChanges", typeof(List<float>));
            horizontalLines = (List<int>)info.GetValue("HorizontalLines", typeof(List<int>));
            verticalLines = (List<int>)info.GetValue("VerticalLines", typeof(List<int>));
            horizontalStrokegram = (List<float>)info.GetValue("HorizontalStrokegram", typeof(List<float>));
            verticalStrokegram = (List<float>)info.GetValue("VerticalStrokegram", typeof(List<float>));
        }

        /// <summary>
        /// Each key here must match a read in the constructor above, or loading a saved database
        /// fails.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Bitmap", bitmap);
            info.AddValue("Bits", bits);
            info.AddValue("CompressedHL", compressedHL);
            info.AddValue("CompressedVL", compressedVL);
            info.AddValue("ElementType", elementType);
            info.AddValue("HorizontalChanges", horizontalChanges);
            info.AddValue("VerticalChanges", verticalChanges);
            info.AddValue("HorizontalLines", horizontalLines);
            info.AddValue("VerticalLines", verticalLines);
            info.AddValue("HorizontalStrokegram", horizontalStrokegram);
            info.AddValue("VerticalStrokegram", verticalStrokegram);
        }

        #endregion
    }
}
