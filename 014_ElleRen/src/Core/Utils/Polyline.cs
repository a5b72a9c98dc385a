/*
 * Ordered, growable list of PointF vertices with add and clear operations.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Core.Utils
{
    public class Polyline
    {
        #region Member Variables

        private List<PointF> points;

        /// <summary>
        /// Returns the live internal list, so callers can change the points directly.
        /// </summary>
        public List<PointF> Points
        {
            get { return this.points; }
        }

        #endregion

        #region Constructors

        public Polyline()
        {
            this.points = new List<PointF>();
        }

        public Polyline(IEnumerable<PointF> points)
        {
            // Copies the sequence, so later changes to the source do not reach this polyline.
            this.points = new List<PointF>(points);
        }

        #endregion

        #region Methods
        
        public void Add(PointF point)
        {
            points.Add(point);
        }

        public void Clear()
        {
            points.Clear();
        }

        #endregion

    }
}
