/*
 * Holds the drawing pieces of a cylinder shape: an outline path, a body path, an ellipse path and
 * a line for the ellipse radius. The three paths are fixed at construction and exposed read-only.
 * The radius line is the only member that can be replaced later.
 */
using GarreTix.Common.Geometry;
using System.Drawing.Drawing2D;
using ElleRen.Core.Utils;

namespace ElleRen.Core.Visualisation
{
    public class CylinderPaths
    {
        #region Properties

        private GraphicsPath outlinePath;
        private GraphicsPath cylinderPath;
        private GraphicsPath ellipsePath;
        private Line ellipseRadiusLine;

        public GraphicsPath OutlinePath
        {
            get { return outlinePath; }
        }

        public GraphicsPath CylinderPath
        {
            get { return cylinderPath; }
        }

        public GraphicsPath EllipsePath
        {
            get { return ellipsePath; }
        }

        public Line EllipseRadiusLine
        {
            get { return ellipseRadiusLine; }
            set { ellipseRadiusLine = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Stores the given path objects themselves without copying, so later changes to them
        /// through other references also show here.
        /// </summary>
        public CylinderPaths(GraphicsPath outlinePath, GraphicsPath cylinderPath, GraphicsPath ellipsePath, Line ellipseRadiusLine)
        {
            this.outlinePath = outlinePath;
            this.cylinderPath = cylinderPath;
            this.ellipsePath = ellipsePath;
            // The radius line is kept separately from the paths and can be replaced later through
            // the property setter.
            this.ellipseRadiusLine = ellipseRadiusLine;
        }

        #endregion
    }
}
