using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Drawing
{
    /// <summary>
    /// A collection of Strokes.
    /// </summary>
    [Serializable()]
    public class StrokeCollection : ISerializable
    {
        private List<Stroke> strokes = new List<Stroke>();
        /// <summary>
        /// The Strokes contained in this StrokCollection.
        /// </summary>
        public List<Stroke> Strokes
        {
            get { return strokes; }
            // Replacing the list does not touch LastStrokeCreated.
            set { strokes = value; }
        }

        private DateTime lastStrokeCreated;
        /// <summary>
        /// The date and time the last stroke was added to this StrokeCollection.
        /// </summary>
        public DateTime LastStrokeCreated
        {
            get { return lastStrokeCreated; }
            private set { lastStrokeCreated = value; }
        }

        #region Constructors
        /// <summary>
        /// Creates an new StrokeCollection.
        /// </summary>
        public StrokeCollection()
        {
        }
        #endregion

        /// <summary>
        /// Adds a Stroke to this StrokeCollection.
        /// </summary>
        /// <param name="stroke">The Stroke to add.</param>
        public void AddStroke(Stroke stroke)
        {
            strokes.Add(stroke);
            // Local time, updated only here; adding through the Strokes list directly leaves it
            // unchanged.
            lastStrokeCreated = DateTime.Now;
        }

        /// <summary>
        /// Determines the bounds of this StrokeCollection.
        /// </summary>
        /// <returns>A RectangleF that represents the bounds of this StrokeCollection WITHOUT ANY PADDING.</returns>
        public RectangleF GetBounds()
        {
            // Deferred query, re-evaluated by Count, Min and Max each; strokes with no points
            // contribute nothing.
            IEnumerable<PointF> points = strokes.SelectMany(x => x.Points.Select(y => y));

            // Min and Max throw on an empty sequence, so no strokes (or only pointless strokes)
            // yields RectangleF.Empty instead.
            if (points.Count() > 0)
            {
                float left = points.Min(x => x.X);
                float top = points.Min(x => x.Y);
                float right = points.Max(x => x.X);
                float bottom = points.Max(x => x.Y);
                // Points (2,5) and (10,1) give X 2, Y 1, width 8, height 4; a single point gives a
                // zero-size rectangle at that point.
                RectangleF bounds = new RectangleF(left, top, right - left, bottom - top);

                return bounds;
            }
            else
            {
                return RectangleF.Empty;
            }
        }

        /// <summary>
        /// Determines the bounds of this StrokeCollection including the provided Stroke.
        /// </summary>
        /// <param name="withStroke">A Stroke to include in considering the bounds of this StrokeCollection.</param>
        /// <returns>A RectangleF that represents the bounds of a StrokeCollection as if this StrokeCollection and <c>withStroke</c> were together and WITHOUT ANY PADDING.</returns>
        public RectangleF GetBounds(Stroke withStroke)
        {
            if (withStroke == null) return GetBounds();
            // Union drops duplicate points, which cannot change the extremes; a null stroke falls
            // back to the plain bounds.
            IEnumerable<PointF> points = strokes.SelectMany(x => x.Points.Select(y => y)).Union(withStroke.Points);

            if (points.Count() > 0)
            {
                float left = points.Min(x => x.X);
                float top = points.Min(x => x.Y);
                float right = points.Max(x => x.X);
                float bottom = points.Max(x => x.Y);
                RectangleF bounds = new RectangleF(left, top, right - left, bottom - top);

                return bounds;
            }
            else
            {
                return RectangleF.Empty;
            }
        }

        #region ISerializable Members
        /// <summary>
        /// Only the stroke list round-trips, so LastStrokeCreated stays at its default after
        /// deserialization.
        /// </summary>
        private StrokeCollection(SerializationInfo info, StreamingContext ctxt)
        {
            strokes = (List<Stroke>)info.GetValue("Strokes", typeof(List<Stroke>));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The key must match the one read in the deserialization constructor.
            info.AddValue("Strokes", Strokes);
        }
        #endregion
    }
}
