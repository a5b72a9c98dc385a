using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Drawing
{
	/// <summary>
	/// This is a class that represents a stroke object that is created using the freehand tool.
	/// </summary>
    [Serializable()]
    public class Stroke : ISerializable
    {
		/// <summary>
		/// Constructs a default instance of the Stroke class.
		/// </summary>
        public Stroke()
        {
            this.points = new List<PointF>();
        }

        #region ISerializable Members

        /// <summary>
        /// Constructs an instance of the Stroke class from the given serialization info.
        /// </summary>
        private Stroke(SerializationInfo info, StreamingContext ctxt)
        {
            // The key must match the "Points" name written by GetObjectData, or deserialization of
            // a saved stroke fails.
            points = (List<PointF>)info.GetValue("Points", typeof(List<PointF>));
        }

        /// <summary>
        /// Sets the serialization info to the given info and given context.
        /// </summary>
        /// <param name="info">Contains all of the necessary information to 
        /// serialize or deserialize an object.</param>
        /// <param name="context">Describes the source of serialized stream.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The whole point list is written under one key so the private constructor can read it
            // back as a single list.
            info.AddValue("Points", points);
        }

        #endregion

		/// <summary>
		/// Returns the bounds of the stroke, which are defined by the points that make up the stroke.
		/// </summary>
        public RectangleF GetBounds()
        {
            // A stroke with no points has no extent, and Min or Max on an empty sequence would
            // throw.
            if (points.Count() > 0)
            {
                float minX = points.Min(x => x.X);
                float minY = points.Min(x => x.Y);
                float maxX = points.Max(x => x.X);
                float maxY = points.Max(x => x.Y);

                // Points (2,3), (10,1) and (4,7) give the rectangle at (2,1) with width 8 and
                // height 6; a single point gives a zero-size rectangle at that point.
                RectangleF r = new RectangleF(minX, minY, maxX - minX, maxY - minY);
                return r;
            }
            return RectangleF.Empty;
        }

        /// <summary>
        /// The points that define the stroke.
        /// </summary>
        /// <summary>
        /// Pen width the stroke is drawn with; null draws it with the default pen.
        /// </summary>
        public float? PreferredSize { get; set; }

        private List<PointF> points = new List<PointF>();
        /// <summary>
        /// The points that define the stroke.
        /// </summary>
        public List<PointF> Points
        {
            get { return points; }
            set { points = value; }
        }
    }
}
