/*
 * Holds a cylinder shape's outline, body and ellipse GraphicsPath objects together with a Line for
 * the ellipse radius, so they can be passed around as one value. The constructor fixes the three
 * paths; after that only EllipseRadiusLine can be replaced.
 */
using ElleRen.Core.Geometry;
using ElleRen.Core.Utils;
using GarreTix.Common.Geometry;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramRendering
{
	public class CylinderPaths
	{
		private GraphicsPath outlinePath;
		public GraphicsPath OutlinePath
		{
			get { return outlinePath; }
		}

		private GraphicsPath cylinderPath;
		public GraphicsPath CylinderPath
		{
			get { return cylinderPath; }
		}

		private GraphicsPath ellipsePath;
		public GraphicsPath EllipsePath
		{
			get { return ellipsePath; }
		}

		private Line ellipseRadiusLine;
		public Line EllipseRadiusLine
		{
			get { return ellipseRadiusLine; }
			set { ellipseRadiusLine = value; }
		}

		public CylinderPaths(GraphicsPath outlinePath, GraphicsPath cylinderPath, GraphicsPath ellipsePath, Line ellipseRadiusLine)
		{
			this.outlinePath = outlinePath;
			this.cylinderPath = cylinderPath;
			this.ellipsePath = ellipsePath;
			this.ellipseRadiusLine = ellipseRadiusLine;
		}
	}
}
