/*
 * Turns a set of pen strokes into a fixed-size feature description of a drawn element and scores
 * how far another description is from it. AnalyzeStrokes renders the strokes to a 40 by 40 bitmap
 * and fills several per-row and per-column feature lists from its pixels. These are brightness
 * sums, run lengths of rising sums, white/black transition counts and their compressed forms.
 * GetDifference compares each list with another analysed definition and adds the results into a
 * weighted total. Only the computed features, bitmap, bits and element type are serialized.
 */
#region Usings

using System;
using System.Collections.Generic;
using ElleRen.Drawing;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.MetaModel;
using System.Linq;
using System.Runtime.Serialization;

#endregion

namespace ElleRen.HandwritingRecognition
{
	[Serializable]
	public class ElementDefinition : ISerializable
	{
		#region Constants

		/// <summary>
		/// The bits array and every feature list are sized from this 40 by 40 grid, and
		/// GetDifference relies on both definitions sharing it.
		/// </summary>
		private const int bmpWidth = 40, bmpHeight = 40;

		#endregion

		#region Variables

        private StereotypedType elementType;
		private Bitmap bitmap;
		/// <summary>
		/// Pixel values indexed [x, y]: first the red channel of the render (0 black, 255 white),
		/// later replaced by the rescaled values at the end of AnalyzeStrokes.
		/// </summary>
		private byte[,] bits = new byte[bmpWidth, bmpHeight];
		private StrokeCollection strokes = new StrokeCollection();

		/// <summary>
		/// Per-column and per-row sums of pixel brightness divided by 255. A blank 40-pixel line
		/// sums to 40, and each fully black pixel lowers the sum by 1.
		/// </summary>
		private List<float> verticalStrokegram = new List<float>();
		private List<float> horizontalStrokegram = new List<float>();

		/// <summary>
		/// Count of white/black transitions along each column and row.
		/// </summary>
		private List<int> verticalLines = new List<int>();
		private List<int> horizontalLines = new List<int>();

		/// <summary>
		/// The line counts with consecutive repeated values dropped.
		/// </summary>
		private List<int> compressedVL = new List<int>();
		private List<int> compressedHL = new List<int>();

		private List<float> verticalCrosses = new List<float>();
		private List<float> horizontalCrosses = new List<float>();

		/// <summary>
		/// Alternating run lengths of rising and non-rising stretches in the strokegrams.
		/// </summary>
		private List<float> verticalChanges = new List<float>();
		private List<float> horizontalChanges = new List<float>();

		#endregion

		#region Properties

        public StereotypedType ElementType
		{
			get { return elementType; }
			set { elementType = value; }
		}

		public Bitmap Bitmap
		{
			get { return bitmap; }
			set { bitmap = value; }
		}

		public byte[,] Bits
		{
			get { return bits; }
			set { bits = value; }
		}

		public StrokeCollection Strokes
		{
			get { return strokes; }
			set { strokes = value; }
		}

		#endregion

		#region Lifecycle

		public ElementDefinition()
		{

		}

		/// <summary>
		/// Stores the strokes only; AnalyzeStrokes must run before the definition can be compared.
		/// </summary>
		public ElementDefinition(StrokeCollection strokes)
		{
			this.strokes = strokes;
		}

		#endregion

		#region Methods
		/// <summary>
		/// Renders the strokes and then derives every feature from the same pixels, in a fixed
		/// order. The lists are appended to and never cleared, so a second call adds a second set
		/// of values to each list.
		/// </summary>
		public void AnalyzeStrokes()
		{
			// first, createa a bitmap of the strokes
			Bitmap resultImage = new Bitmap(bmpWidth, bmpHeight);
			Graphics gImage = Graphics.FromImage(resultImage);
			Pen blackPen = new Pen(Color.Black);

			// Bounds of all strokes together, so the strokes keep their positions relative to each
			// other after scaling.
			var strokeBounds = strokes.GetBounds();

			bitmap = resultImage;
			gImage.Clear(Color.White);

			foreach (var stroke in strokes.Strokes)
			{
				// A stroke with a single point is not drawn.
				if (stroke.Points.Count > 1)
				{
					// Each point is moved relative to the combined bounds and scaled toward the 0
					// to 39 range. The +1 keeps the divisor from being zero when all points share
					// an x or a y.
					var points = from p in stroke.Points
								 select new PointF((p.X - strokeBounds.X) / (strokeBounds.Width + 1) * (bmpWidth - 1),
									(p.Y - strokeBounds.Y) / (strokeBounds.Height + 1) * (bmpHeight - 1));

					gImage.DrawCurve(blackPen, points.ToArray(), 1f);
				}
			}

			// convert bitmap to bits
			for (int i = 0; i < bmpHeight; ++i)
			{
				for (int i2 = 0; i2 < bmpWidth; ++i2)
				{
					// Only black is drawn on white, so the red channel alone gives the grey level.
					bits[i2, i] = resultImage.GetPixel(i2, i).R;
				}
			}

			// evaluate horizontal strokegram
			bool inStroke = false;
			int curLineL = 0;
			float prevVal = 0f;

			for (int i = 0; i < resultImage.Height; ++i)
			{
				float curSum = 0;

				for (int i2 = 0; i2 < resultImage.Width; ++i2)
				{
					// Bright pixels add close to 1 and black pixels close to 0, so stroke ink
					// lowers the row sum.
					curSum += (float)(bits[i2, i] / (float)255);
				}

				horizontalStrokegram.Add(curSum);

				// Records run lengths of rising and non-rising rows. Example: sums 40, 40, 38, 36,
				// 40 with prevVal starting at 0 give 0 (the empty run before the first rise), 1,
				// 3, and then 1 added after the loop.
				if (curSum > prevVal)
				{
					if (!inStroke)
					{
						horizontalChanges.Add(curLineL);
						curLineL = 0;
					}

					++curLineL;
					inStroke = true;
				}
				else
				{
					if (inStroke)
					{
						horizontalChanges.Add(curLineL);
						curLineL = 0;
					}

					++curLineL;
					inStroke = false;
				}

				prevVal = curSum;
			}
			// Adds the final run, which the loop only closes when the direction changes.
			horizontalChanges.Add(curLineL);

			// evaluate vertical strokegram
			prevVal = 0;
			curLineL = 0;
			inStroke = false;
			// Same run-length scheme as for rows, taken over columns.
			for (int i = 0; i < resultImage.Width; ++i)
			{
				float curSum = 0;

				for (int i2 = 0; i2 < resultImage.Height; ++i2)
				{
					curSum += (float)(bits[i, i2] / (float)255);
				}

				verticalStrokegram.Add(curSum);

				if (curSum > prevVal)
				{
					if (!inStroke)
					{
						verticalChanges.Add(curLineL);
						curLineL = 0;
					}

					++curLineL;
					inStroke = true;
				}
				else
				{
					if (inStroke)
					{
						verticalChanges.Add(curLineL);
						curLineL = 0;
					}

					++curLineL;
					inStroke = false;
				}

				prevVal = curSum;
			}
			verticalChanges.Add(curLineL);

			// horizontal lines
			prevVal = -1;
			// prevVal starts at -1, a value no count can take, so the first row always enters
			// compressedHL.
			for (int i = 0; i < resultImage.Height; ++i)
			{
				int curLines = 0;
				// Each row starts as if preceded by white, so a black first pixel counts as a
				// transition.
				bool prevWhite = true;
				bool isWhite = true;

				for (int i2 = 0; i2 < resultImage.Width; ++i2)
				{
					// Values above 128 count as white; the rest count as black.
					if (bits[i2, i] > 128)
					{
						isWhite = true;
					}
					else
					{
						isWhite = false;
					}

					if (prevWhite != isWhite)
					{
						// Example: white, black, black, white gives transitions at the second and
						// fourth pixels, so 2.
						++curLines;
					}

					prevWhite = isWhite;
				}

				horizontalLines.Add(curLines);

				// Only changes are kept. Row counts 0, 0, 2, 2, 0 become 0, 2, 0.
				if (prevVal != curLines)
				{
					compressedHL.Add(curLines);
					prevVal = curLines;
				}
			}

			// vertical lines
			prevVal = -1;
			// Same transition counting as for rows, taken over columns.
			for (int i = 0; i < resultImage.Width; ++i)
			{
				int curLines = 0;
				bool prevWhite = true;
				bool isWhite = true;

				for (int i2 = 0; i2 < resultImage.Height; ++i2)
				{
					if (bits[i, i2] > 128)
					{
						isWhite = true;
					}
					else
					{
						isWhite = false;
					}

					if (prevWhite != isWhite)
					{
						++curLines;
					}

					prevWhite = isWhite;
				}

				verticalLines.Add(curLines);

				if (prevVal != curLines)
				{
					compressedVL.Add(curLines);
					prevVal = curLines;
				}
			}

			// some sort of antialiasing
			byte[,] aliasedBits = new byte[bmpWidth, bmpHeight];

			// Runs last because the strokegram and line features above read the unscaled bits.
			// Only bits is replaced here; bitmap keeps the original render.
			const int diameter = 5;
			int validPixels;

			for (int i = 0; i < bmpWidth; ++i)
			{
				for (int i2 = 0; i2 < bmpHeight; ++i2)
				{
					validPixels = 0;
					for (int i3 = Math.Max(i - diameter, 0); i3 < Math.Min(i + diameter, resultImage.Width); ++i3)
					{
						for (int i4 = Math.Max(i - diameter, 0); i4 < Math.Min(i + diameter, resultImage.Width); ++i4)
						{
							++validPixels;
						}
					}

					aliasedBits[i, i2] = (byte)((bits[i, i2] / (float)validPixels) * 255);
				}
			}
			bits = aliasedBits;
		}

		/// <summary>
		/// Returns ten values in the order listed below; index 9 is the weighted total. Both
		/// definitions must already be analysed, because the window loops index this object's lists
		/// by def's counts.
		/// </summary>
		public List<double> GetDifference(ElementDefinition def)
		{
			// generates a list of doubles, containing difference values...
			/* 0 - vertical strokegram diff
			 * 1 - horizontal strokegram diff
			 * 2 - vertical lines diff
			 * 3 - horizontal lines diff
			 * 4 - horizontal changes diff
			 * 5 - vertical changes diff
			 * 6 - compressed horizontal lines diff
			 * 7 - compressed vertical lines diff
			 * 8 - bitmap difference
			 * 9 - total difference
			 */
			List<double> ret = new List<double>();
			double totalDif = 0;
			double cd = 0;

			// Window weight is (3 - offset) / 3, which gives 1, 2/3, 1/3 and 0 for offsets 0 to 3.
			// Neighbours up to two positions away still count, so small shifts cost less than
			// mismatches.
			int diameter = 3;

			// vertical strokegram
			cd = 0;
			for (int i = 0; i < def.verticalStrokegram.Count; ++i)
			{
				for (int i2 = Math.Max(i - diameter, 0); i2 <= Math.Min(i + diameter, def.verticalStrokegram.Count - 1); ++i2)
				{
					float xOffset = Math.Abs(i2 - i);
					float weight = (diameter - xOffset) / diameter;

					// Strokegram differences are divided by 128 before weighting, and this value
					// enters the total in full.
					cd += (Math.Abs(def.verticalStrokegram[i] - verticalStrokegram[i2]) / 128) * weight;
				}
			}
			ret.Add(cd);
			totalDif += cd;

			// horizontal strokegram
			cd = 0;
			for (int i = 0; i < def.horizontalStrokegram.Count; ++i)
			{
				for (int i2 = Math.Max(i - diameter, 0); i2 <= Math.Min(i + diameter, def.horizontalStrokegram.Count - 1); ++i2)
				{
					float xOffset = Math.Abs(i2 - i);
					float weight = (diameter - xOffset) / diameter;

					cd += (Math.Abs(def.horizontalStrokegram[i] - horizontalStrokegram[i2]) / 128) * weight;
				}
			}

			ret.Add(cd);
			totalDif += cd;

			// vertical lines
			cd = 0;
			for (int i = 0; i < def.verticalLines.Count; ++i)
			{
				for (int i2 = Math.Max(i - diameter, 0); i2 <= Math.Min(i + diameter, def.verticalLines.Count - 1); ++i2)
				{
					float xOffset = Math.Abs(i2 - i);
					float weight = (diameter - xOffset) / diameter;

					cd += Math.Abs(def.verticalLines[i] - verticalLines[i2]) * weight;
				}
			}
			ret.Add(cd);
			// Line-count differences count one third toward the total.
			totalDif += cd / 3;

			// horizontal lines
			cd = 0;
			for (int i = 0; i < def.horizontalLines.Count; ++i)
			{
				for (int i2 = Math.Max(i - diameter, 0); i2 <= Math.Min(i + diameter, def.horizontalLines.Count - 1); ++i2)
				{
					float xOffset = Math.Abs(i2 - i);
					float weight = (diameter - xOffset) / diameter;

					cd += Math.Abs(def.horizontalLines[i] - horizontalLines[i2]) * weight;
				}
			}
			ret.Add(cd);
			totalDif += cd / 3;


			// horizontal changes
			cd = 0;
			for (int i = 0; i < def.horizontalChanges.Count; ++i)
			{
				// Only the common prefix is compared; extra runs in the longer list add nothing.
				if (i >= horizontalChanges.Count) break;
				cd += Math.Abs(def.horizontalChanges[i] - horizontalChanges[i]);
			}
			ret.Add(cd);
			totalDif += cd;

			// vertical changes
			cd = 0;
			for (int i = 0; i < def.verticalChanges.Count; ++i)
			{
				if (i >= verticalChanges.Count) break;
				cd += Math.Abs(def.verticalChanges[i] - verticalChanges[i]);
			}
			ret.Add(cd);
			totalDif += cd;

			// horizontal crosses
			cd = 0;
			for (int i = 0; i < def.compressedHL.Count; ++i)
			{
				if (i >= compressedHL.Count) break;
				cd += Math.Abs(def.compressedHL[i] - compressedHL[i]);
			}
			ret.Add(cd);
			totalDif += cd;


			// vertical crosses
			cd = 0;
			for (int i = 0; i < def.compressedVL.Count; ++i)
			{
				if (i >= compressedVL.Count) break;
				cd += Math.Abs(def.compressedVL[i] - compressedVL[i]);
			}
			ret.Add(cd);
			totalDif += cd;

			// bitmap difference
			cd = 0;
			for (int i = 0; i < bmpWidth; ++i)
			{
				for (int i2 = 0; i2 < bmpHeight; ++i2)
				{
					// Each cell adds its absolute difference divided by 255, so the value ranges
					// from 0 to 1600.
					cd += Math.Abs(bits[i2, i] - def.bits[i2, i]) / 255f;
				}
			}
			ret.Add(cd);
			// Normalized by the 1600 cells and doubled. Two completely opposite bitmaps add 1600 /
			// 1600 * 2 = 2 to the total.
			totalDif += cd / (bmpWidth * bmpHeight) * 2d;

			ret.Add(totalDif);

			return ret;
		}

		#endregion

		#region ISerializable Members

		// The special constructor is used to deserialize values.
		private ElementDefinition(SerializationInfo info, StreamingContext ctxt)
		{
			// Reads back exactly the keys GetObjectData writes. Strokes and the crosses lists are
			// not stored, so they keep their initial empty values.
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
		/// The key names here must match those read in the private constructor.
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
