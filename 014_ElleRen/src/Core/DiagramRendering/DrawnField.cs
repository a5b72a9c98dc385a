using System.Drawing;

namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// Represents a field drawn on the diagram along with its bounding box.
    /// </summary>
    public class DrawnField
    {
        /// <summary>
        /// Field name as given by the caller; the constructor stores it unchecked, so it may be
        /// null.
        /// </summary>
        public string FieldName { get; set; }
        
        /// <summary>
        /// The world coordinate bounds of the drawn field.
        /// </summary>
        public RectangleF Bounds { get; set; }

        /// <summary>
        /// The screen coordinate bounds of the drawn field.
        /// </summary>
        public Rectangle ScreenBounds { get; set; }

        /// <summary>
        /// Optional context object assigned when this field was drawn.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Leaves Bounds and ScreenBounds at their empty defaults and Tag null until set.
        /// </summary>
        public DrawnField() { }

        public DrawnField(string fieldName, RectangleF bounds, Rectangle screenBounds)
        {
            this.FieldName = fieldName;
            this.Bounds = bounds;
            this.ScreenBounds = screenBounds;
        }
    }
}
