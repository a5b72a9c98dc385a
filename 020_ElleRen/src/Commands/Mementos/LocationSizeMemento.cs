using System.Collections.Generic;
using System.Drawing;
namespace ElleRen.Commands.Mementos
{
	/// <summary>
	/// This memento is used to save state between Undo/Redo commands and allow the user to undo those commands.
	/// </summary>
    public class LocationSizeMemento : Memento
    {
        //Used for DrawingItems
        private RectangleF bounds = RectangleF.Empty;
		public RectangleF Bounds
        {
			get { return bounds; }
			set { bounds = value; }
		}

		//Used for Shapes
		private Dictionary<SpecialPosition, PointF> specialPositions = new Dictionary<SpecialPosition, PointF>();
		public Dictionary<SpecialPosition, PointF> SpecialPositions
        {
			get { return specialPositions; }
			set { specialPositions = value; }
		}

        //Used for connections
		private PointF startPoint;
		public PointF StartPoint
        {
			get { return startPoint; }
			set { startPoint = value; }
		}
		private PointF endPoint;
		public PointF EndPoint
        {
			get { return endPoint; }
			set { endPoint = value; }
		}

        //Used for Strokes
		private List<PointF> points = new List<PointF>();
		public List<PointF> Points
        {
			get { return points; }
			set { points = value; }
		}

    	//Used for Fish-eye lens
		private float position, position2;
		public float Position
    	{
			get { return position; }
			set { position = value; }
		}
		
		public float Position2
    	{
			get { return position2; }
			set { position2 = value; }
		}

        //Used for item bounds
        public LocationSizeMemento(RectangleF bounds)
        {
            // Only the bounds are recorded here; the connection end points stay at their default
            // of the origin.
            this.bounds = bounds;
        }

        //Used for fish-eye lens movement
        public LocationSizeMemento(float position, float position2)
        {
            // Both values are stored exactly as given; only the lens movement reads them back.
            this.position = position;
            this.position2 = position2;
        }

        //Used for Connection points
        public LocationSizeMemento(RectangleF bounds, PointF startPoint, PointF endPoint)
        {
            this.bounds = bounds;
            this.startPoint = startPoint;
            this.endPoint = endPoint;
        }

        //Used for Shapes
        public LocationSizeMemento(RectangleF bounds, SpecialPosition specialPositionType, PointF position)
        {
            this.bounds = bounds;
            // Records a single special position; more can be added through the SpecialPositions
            // dictionary, and a duplicate key there throws.
            this.specialPositions.Add(specialPositionType, position);
        }
    }
}
