/*
 * Models an SVG linear gradient as a name, start and end points and ordered color stops, built
 * from a name or a LinearGradientBrush.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RenneTo
{
	public class SvgLinearGradient
	{
		String name;
		public String Name 
		{
			get { return name; }
			set { name = value; }
		}
		
		PointF startPoint;
		public PointF StartPoint
		{
			get { return startPoint; }
			set { startPoint = value; }
		}
		
		PointF endPoint;
		public PointF EndPoint
		{
			get { return endPoint; }
			set { endPoint = value; }
		}

		List<SvgGradientStop> stops = new List<SvgGradientStop> ();
		public List<SvgGradientStop> Stops
		{
			get { return stops; }
			set { stops = value; }
		}
		
		public SvgLinearGradient (String name)
		{
			this.name = name;
		}
		
		public SvgLinearGradient (LinearGradientBrush brush)
		{
			// Stop offsets count up by one per color: two LinearColors give stops at 0 and 1.
			float loc = 0.0f;
			for (int i = 0; i < brush.LinearColors.Length; i++)
			{
				Color color = brush.LinearColors [i];
				stops.Add (new SvgGradientStop (loc, color));
				loc += 1.0f;
			}
			
			// Points are fixed at (0,0) and (1,0), and the name stays null.
			startPoint = new PointF (0.0f, 0.0f);
			endPoint = new PointF (1.0f, 0.0f);
		}
		
		/// <summary>
		/// Compares everything but the name; stops must match pairwise in order.
		/// </summary>
		public bool IsSameAs (SvgLinearGradient gradient)
		{
			// Checking the counts first keeps the indexed loop below within both lists.
			if (stops.Count != gradient.stops.Count)
				return false;
			
			if (startPoint != gradient.startPoint)
				return false;
			
			if (endPoint != gradient.endPoint)
				return false;
			
			for (int i = 0; i < stops.Count; i++)
			{
				if (! stops [i].Equals (gradient.stops [i]))
					return false;
			}
			
			return true;
		}
	}
}
