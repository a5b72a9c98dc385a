/*
 * Base type for SVG transform steps, each of which applies itself to a GDI+ Matrix, plus the
 * parser that turns a transform attribute into an ordered list of such steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;


namespace ElleRen.Svg.Svg
{
	public abstract class SvgTransformation
	{
		public abstract void Transform(Matrix matrix);

		/// <summary>
		/// Returns null, not an empty list, for a null or empty string. Each name(args) group
		/// becomes one step, in order, and unrecognised names are skipped. For translate(10)
		/// scale(2,3), the list holds translation (10,0) and then scale (2,3).
		/// </summary>
		public static SvgTransformationList ParseTransform(string transform)
		{
			if (string.IsNullOrEmpty(transform))
			{
				return null;
			}

			List<SvgTransformation> transformations = new List<SvgTransformation>();		


			MatchCollection matches = Regex.Matches(transform, @"(\w+)\(([^)]+)\)");
			foreach (Match match in matches)
			{
				string matrixType = match.Groups[1].Value;
				// Arguments may be separated by commas or spaces and are parsed with the invariant
				// culture, so the decimal separator is a dot; non-numeric text throws.
				double[] vals = match.Groups[2].Value.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
				switch (matrixType)
				{
					case "matrix":
						transformations.Add(new SvgMatrix(vals[0], vals[1], vals[2], vals[3], vals[4], vals[5]));
						break;
					case "scale":
						transformations.Add(new SvgScaleTransform
						{
							Sx = vals[0],
							Sy = vals.Length > 1 ? vals[1] : vals[0]
						});
						break;
					case "translate":
						transformations.Add(new SvgTranslateTransform
						{
							Tx = vals[0],
							Ty = vals.Length > 1 ? vals[1] : 0
						});
						break;
					case "rotate":
						SvgRotateTransform rotateTransform = new SvgRotateTransform
						{
							Angle = vals[0]
						};
						// A rotation centre is taken only when at least three values are given;
						// otherwise it stays at (0,0).
						if (vals.Length > 2)
						{
							rotateTransform.Cx = vals[1];
							rotateTransform.Cy = vals[2];
						}
						transformations.Add(rotateTransform);
						break;
				}
			}

			return new SvgTransformationList(transformations);
		}

	}
}
