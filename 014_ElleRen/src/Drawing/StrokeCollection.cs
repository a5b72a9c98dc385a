using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace ElleRen.Drawing;

/// <summary>
/// Holds a collection of strokes.
/// </summary>
[Serializable]
public class StrokeCollection : ISerializable
{
    private DateTime lastStrokeCreated;

    private List<Stroke> strokes = new();

    public List<Stroke> Strokes
    {
        get { return strokes; }
        set { strokes = value; }
    }

    public DateTime LastStrokeCreated
    {
        get { return lastStrokeCreated; }
        private set { lastStrokeCreated = value; }
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public StrokeCollection()
    {
        // do nothing.
    }

    /// <summary>
    /// Adds a stroke to the collection.
    /// </summary>
    /// <param name="stroke"></param>
    public void AddStroke(Stroke stroke)
    {
        strokes.Add(stroke);
        // Local time is recorded, not UTC.
        lastStrokeCreated = DateTime.Now;
    }

    /// <summary>
    /// Gets the rectangle that bounds all strokes in this collection.
    /// </summary>
    /// <returns></returns>
    public RectangleF GetBounds()
    {
        // The query is lazy and is enumerated five times below: once for Count and once for each
        // Min and Max.
        var points = strokes.SelectMany(x => x.Points.Select(y => y));
        if (points.Count() > 0)
        {
            float left = points.Min(x => x.X);
            float top = points.Min(x => x.Y);
            float right = points.Max(x => x.X);
            float bottom = points.Max(x => x.Y);

            // A single point gives zero width and height, e.g. only (3,4) gives a rectangle at
            // (3,4) sized 0 by 0.
            return new RectangleF(left, top, right - left, bottom - top);
        }
        // With no strokes, or only strokes without points, the result is RectangleF.Empty rather
        // than a rectangle at the origin.
        return RectangleF.Empty;
    }

    /// <summary>
    /// Gets the rectangle that bounds all strokes in this collection
    /// as well as the stroke being added.
    /// </summary>
    /// <param name="withStroke"></param>
    /// <returns></returns>
    public RectangleF GetBounds(Stroke? withStroke)
    {
        if (withStroke == null) return GetBounds();
        // Union drops repeated points, which cannot change the min or max, so the bounds stay the
        // same as with a plain concatenation.
        var points = strokes.SelectMany(x => x.Points.Select(y => y)).Union(withStroke.Points);
        if (points.Count() > 0)
        {
            float left = points.Min(x => x.X);
            float top = points.Min(x => x.Y);
            float right = points.Max(x => x.X);
            float bottom = points.Max(x => x.Y);
            return new RectangleF(left, top, right - left, bottom - top);
        }
        return RectangleF.Empty;
    }

    #region ISerializable Members

    /// <summary>
    /// Custom deserialization constructor.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="ctxt"></param>
    StrokeCollection(SerializationInfo info, StreamingContext ctxt)
    {
        // Only the stroke list is restored; LastStrokeCreated is not serialized, so after loading
        // it stays at its default DateTime value until the next AddStroke.
        strokes = (List<Stroke>)info.GetValue("Strokes", typeof(List<Stroke>));
    }

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("Strokes", Strokes);
    }

    #endregion


}
