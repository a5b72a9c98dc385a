/*
 * Describes a radial gradient fill: centre, focal point, radius, colour stops, units and an
 * optional transform. It is built either from an SVG radialGradient element, which keeps the raw
 * cx/cy/fx/fy/r values, or from a GDI+ PathGradientBrush. In the brush case, IsPercent is set and
 * the centre is stored as a fraction of the brush rectangle. IsSameAs compares two gradients by
 * value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using RenneTo;
using RenneTo.Svg;
using GarreTix.Common.Utils;

using MathUtils = GarreTix.Common.Utils.MathUtils;

namespace ElleRen.Svg.Svg
{
	public class SvgRadialGradient : SvgFill
	{
		#region Private Variables

		private PointF centerPoint;
		private PointF endCenterPoint;
		private float radius;
		/// <summary>
		/// The brush constructor sets this to mark the centre points as fractions of the bounds;
		/// FromXElement leaves it false.
		/// </summary>
		private bool isPercent;
		private List<SvgGradientStop> stops = new List<SvgGradientStop>();

		private string gradientUnits;
		private SvgTransformationList gradientTransform;

		#endregion

		#region Public Properties
		

		public PointF CenterPoint
		{
			get
			{
				return centerPoint;
			}
			set
			{
				centerPoint = value;
			}
		}

		public PointF EndCenterPoint
		{
			get
			{
				return endCenterPoint;
			}
			set
			{
				endCenterPoint = value;
			}
		}

		public float Radius
		{
			get
			{
				return radius;
			}
			set
			{
				radius = value;
			}
		}

		public bool IsPercent
		{
			get
			{
				return isPercent;
			}
			set
			{
				isPercent = value;
			}
		}

		public List<SvgGradientStop> Stops
		{
			get
			{
				return stops;
			}
			set
			{
				stops = value;
			}
		}

		public string GradientUnits
		{
			get
			{
				return gradientUnits;
			}
			set
			{
				gradientUnits = value;
			}
		}

		public SvgTransformationList GradientTransform
		{
			get
			{
				return gradientTransform;
			}
			set
			{
				gradientTransform = value;
			}
		}

		#endregion

		public SvgRadialGradient(string name)
		{
			this.Name = name;
		}

		public SvgRadialGradient(PathGradientBrush brush)
		{
			float position = 0.0f;
			if (brush.InterpolationColors != null)
			{
				float[] positions = brush.InterpolationColors.Positions;
				Color[] colors = brush.InterpolationColors.Colors;
				// An empty blend, or a single fully transparent colour at position 0, is treated
				// as no interpolation. The stops then fall back to the centre colour at 0 and the
				// first surround colour at 1.
				if ((colors.Length == 0) || ((colors.Length == 1) && (positions[0] == 0f) && (colors[0].A == 0)))
				{
					Color center = brush.CenterColor;
					stops.Add(new SvgGradientStop(position, center));
					position += 1.0f;

					Color surround = brush.SurroundColors[0];
					stops.Add(new SvgGradientStop(position, surround));
				}
				else
				{
					// Each interpolation position and colour becomes a stop, and the first
					// surround colour is appended after them at 1.0.
					for (int i = 0; i < positions.Count(); i++)
					{
						Color color = colors[i];
						float location = positions[i];
						stops.Add(new SvgGradientStop(location, color));
					}
					Color surround = brush.SurroundColors[0];
					stops.Add(new SvgGradientStop(1.0, surround));
				}
			}
			else
			{
				Color center = brush.CenterColor;
				stops.Add(new SvgGradientStop(position, center));
				position += 1.0f;

				Color surround = brush.SurroundColors[0];
				stops.Add(new SvgGradientStop(position, surround));
			}

			// Only the centre is normalised: bounds (0,0,100,100) with centre (50,50) give
			// (0.5,0.5). The radius stays in brush units and is measured to the midpoint of the
			// left edge, here (0,50), so it is 50. The focal point is set equal to the centre.
			RectangleF bounds = brush.Rectangle;
			this.isPercent = true;
			this.centerPoint = new PointF(
				(float)(brush.CenterPoint.X - bounds.X) / bounds.Width,
				(float)(brush.CenterPoint.Y - bounds.Y) / bounds.Height);
			this.endCenterPoint = centerPoint;
			this.radius = (float)MathUtils.GetPointDistance(brush.CenterPoint, new PointF(bounds.X, bounds.Y + bounds.Height / 2));
		}

		/// <summary>
		/// Returns true only for another radial gradient with the same stop count, centre, radius
		/// and units string, the same transform list object, and equal stops in order. The focal
		/// point is not compared.
		/// </summary>
		public override bool IsSameAs(SvgFill fill)
		{
			SvgRadialGradient rg = fill as SvgRadialGradient;
			if (rg != null)
			{
				if (stops.Count != rg.stops.Count)
				{
					return false;
				}
				if (this.centerPoint != rg.centerPoint)
				{
					return false;
				}
				if (this.radius != rg.radius)
				{
					return false;
				}
				if (this.gradientUnits != rg.gradientUnits)
				{
					return false;
				}
				if (this.gradientTransform != rg.gradientTransform)
				{
					return false;
				}

				for (int i = 0; i < this.stops.Count; i++)
				{
					if (!this.stops[i].Equals(rg.stops[i]))
					{
						return false;
					}
				}

				return true;
			}

			return false;
		}

		#region From SVG
		/// <summary>
		/// Missing coordinates and radius default to 0. Only stop children in the SVG namespace are
		/// read, in document order.
		/// </summary>
		public static SvgRadialGradient FromXElement(SvgFile file, XElement xElement)
		{
			var radialGradient = new SvgRadialGradient("");

			radialGradient.Name = xElement.Attribute("id").GetValue();

			radialGradient.centerPoint = new System.Drawing.PointF(
				XmlUtils.GetFloatValue(xElement.Attribute("cx"), 0),
				XmlUtils.GetFloatValue(xElement.Attribute("cy"), 0));

			radialGradient.endCenterPoint = new System.Drawing.PointF(
				XmlUtils.GetFloatValue(xElement.Attribute("fx"), 0),
				XmlUtils.GetFloatValue(xElement.Attribute("fy"), 0));

			radialGradient.radius = XmlUtils.GetFloatValue(xElement.Attribute("r"), 0);

			radialGradient.gradientUnits = xElement.Attribute("gradientUnits").GetValue();
			radialGradient.gradientTransform = SvgTransformation.ParseTransform(xElement.Attribute("gradientTransform").GetValue());

			foreach (XElement child in xElement.Elements(SvgFile.svgNamespace + "stop"))
			{
				radialGradient.stops.Add(SvgGradientStop.FromXElement(file, child));
			}

			return radialGradient;
		}
		#endregion
	}
}
