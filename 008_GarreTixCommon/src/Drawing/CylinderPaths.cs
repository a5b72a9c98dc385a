/*
 * Bundles an outline, a body and an ellipse GraphicsPath with a radius Line for a cylinder shape.
 * The constructor keeps the references it receives, so later changes to those paths show here;
 * only the radius line can be reassigned.
 */
using System.Drawing.Drawing2D;
using GarreTix.Common.Geometry;

namespace GarreTix.Common.Drawing
{
	public class CylinderPaths
	{
		private GraphicsPath outlinePath;
		private GraphicsPath cylinderPath;
		private GraphicsPath ellipsePath;
		private Line ellipseRadiusLine;

		public GraphicsPath OutlinePath => outlinePath;
		public GraphicsPath CylinderPath => cylinderPath;
		public GraphicsPath EllipsePath => ellipsePath;
		public Line EllipseRadiusLine
		{
			get => ellipseRadiusLine;
			set => ellipseRadiusLine = value;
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
