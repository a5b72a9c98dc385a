/*
 * Describes a linear gradient fill with start and end points, colour stops, units and an optional
 * transform. It is built either from an SVG linearGradient element, which keeps the raw
 * x1/y1/x2/y2 values, or from a GDI+ LinearGradientBrush, whose direction is converted to
 * fractions of the brush rectangle. IsSameAs lets callers detect gradients that are equal by
 * value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using RenneTo;
using RenneTo.Svg;
using GarreTix.Common.Utils;

using MathUtils = GarreTix.Common.Utils.MathUtils;

namespace ElleRen.Svg.Svg
{
	public class SvgLinearGradient : SvgFill
	{
		#region Private Variables

		PointF startPoint;
		PointF endPoint;

		List<SvgGradientStop> stops = new List<SvgGradientStop>();

		private string gradientUnits;
		private SvgTransformationList gradientTransform;

		#endregion

		#region Public Properties

		public PointF StartPoint
		{
			get
			{
				return startPoint;
			}
			set
			{
				startPoint = value;
			}
		}

		public PointF EndPoint
		{
			get
			{
				return endPoint;
			}
			set
			{
				endPoint = value;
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

		public SvgLinearGradient(string name)
		{
			this.Name = name;
		}

		/// <summary>
		/// Each brush colour becomes a stop at position 0, 1, 2 and so on, so a two-colour brush
		/// gives stops at 0 and 1. The rectangle's top-left and top-right corners are passed
		/// through the brush transform and then expressed relative to the rectangle: bounds
		/// (0,0,100,50) with an identity transform give start (0,0) and end (1,0).
		/// </summary>
		public SvgLinearGradient(LinearGradientBrush brush)
		{
			float position = 0.0f;
			for (int i = 0; i < brush.LinearColors.Length; i++)
			{
				Color c = brush.LinearColors[i];
				stops.Add(new SvgGradientStop(position, c));
				position += 1.0f;
			}

			RectangleF bounds = brush.Rectangle;
			PointF[] points = new PointF[] { new PointF(bounds.X, bounds.Y), new PointF(bounds.Right, bounds.Y) };
			brush.Transform.TransformPoints(points);
			startPoint = new PointF((float)(points[0].X - bounds.X) / bounds.Width, (float)(points[0].Y - bounds.Y) / bounds.Height);
			endPoint = new PointF((float)(points[1].X - bounds.X) / bounds.Width, (float)(points[1].Y - bounds.Y) / bounds.Height);
		}

		
		/// <summary>
		/// Returns true only for another linear gradient with the same endpoints and the same stops
		/// in the same order, each stop compared with Equals. Units and transform are not part of
		/// the test.
		/// </summary>
		public override bool IsSameAs(SvgFill fill)
		{
			SvgLinearGradient lg = fill as SvgLinearGradient;
			if (lg != null)
			{
				if (stops.Count != lg.stops.Count)
				{
					return false;
				}
				if (this.startPoint != lg.startPoint)
				{
					return false;
				}
				if (this.endPoint != lg.endPoint)
				{
					return false;
				}

				for (int i = 0; i < this.stops.Count; i++)
				{
					if (!this.stops[i].Equals(lg.stops[i]))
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
		/// Coordinates missing from the element default to 0. Only stop children in the SVG
		/// namespace are read, in document order.
		/// </summary>
		public static SvgLinearGradient FromXElement(SvgFile file, XElement xElement)
		{
			var linearGradient = new SvgLinearGradient("");

			linearGradient.Name = xElement.Attribute("id").GetValue();

			linearGradient.StartPoint = new System.Drawing.PointF(
				XmlUtils.GetFloatValue(xElement.Attribute("x1"), 0),
				XmlUtils.GetFloatValue(xElement.Attribute("y1"), 0));

			linearGradient.EndPoint = new System.Drawing.PointF(
				XmlUtils.GetFloatValue(xElement.Attribute("x2"), 0),
				XmlUtils.GetFloatValue(xElement.Attribute("y2"), 0));

			linearGradient.gradientUnits = xElement.Attribute("gradientUnits").GetValue();

			linearGradient.gradientTransform = SvgTransformation.ParseTransform(xElement.Attribute("gradientTransform").GetValue());

			foreach (XElement child in xElement.Elements(SvgFile.svgNamespace + "stop"))
			{
				linearGradient.stops.Add(SvgGradientStop.FromXElement(file, child));
			}

			return linearGradient;
		}
		#endregion
	}
}
