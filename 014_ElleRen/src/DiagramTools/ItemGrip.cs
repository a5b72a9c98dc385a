using ElleRen.Core.DiagramRendering.Grips;

namespace ElleRen.DiagramTools {
    /// <summary>
    /// Identifies which handle of a diagram item is in use. Two grips are equal when their type and
    /// point index match, so a fresh instance equals the shared static of the same kind.
    /// </summary>
    public class ItemGrip {

        private GripType type = GripType.None;
        /// <summary>
        /// Gets the type of the grip.
        /// </summary>
        /// <value>The type.</value>
        public GripType Type {
            get { return type; }
            private set { type = value; }
        }

        /// <summary>
        /// -1 means the grip is not tied to a waypoint. Only the two-argument constructor sets a
        /// real index.
        /// </summary>
        private int pointIndex = -1;
        /// <summary>
        /// Gets the point index.
        /// </summary>
        /// <value>The point index.</value>
        public int PointIndex {
            get { return pointIndex; }
            private set { pointIndex = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemGrip"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public ItemGrip(GripType type) {
            this.type = type;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemGrip"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="pointIndex">The point index.</param>
        public ItemGrip(GripType type, int pointIndex) {
            this.type = type;
            this.pointIndex = pointIndex;
        }

        /// <summary>
        /// Shared instances. Callers may compare against these with == because equality is by
        /// value, not by reference.
        /// </summary>
        private static readonly ItemGrip moveGrip = new ItemGrip(GripType.Move);
        /// <summary>
        /// Gets an ItemGrip that is of type Move.
        /// </summary>
        public static ItemGrip MoveGrip {
            get { return moveGrip; }
        }

        private static readonly ItemGrip newPointGrip = new ItemGrip(GripType.NewPoint);
        /// <summary>
        /// Gets an instance of this class that identifies a new waypoint grip.
        /// </summary>
        /// <value>The new point grip.</value>
        public static ItemGrip NewPointGrip {
            get { return newPointGrip; }
        }

        private static readonly ItemGrip topSizeGrip = new ItemGrip(GripType.TopSize);
        /// <summary>
        /// Gets an instance of this class that identifies a TopSize grip.
        /// </summary>
        /// <value>The top size grip.</value>
        public static ItemGrip TopSizeGrip {
            get { return topSizeGrip; }
        }

        private static readonly ItemGrip startPointMoveGrip = new ItemGrip(GripType.StartPointMove);
        public static ItemGrip StartPointMoveGrip {
            get { return startPointMoveGrip; }
        }

        private static readonly ItemGrip endPointMoveGrip = new ItemGrip(GripType.EndPointMove);
        public static ItemGrip EndPointMoveGrip {
            get { return endPointMoveGrip; }
        }

        private static readonly ItemGrip noneGrip = new ItemGrip(GripType.None);
        /// <summary>
        /// Gets this grip singleton of type none.
        /// </summary>
        public static ItemGrip NoneGrip {
            get { return noneGrip; }
        }

        /// <summary>
        /// The cast to object avoids calling this operator recursively while checking for null. Two
        /// null grips are equal.
        /// </summary>
        public static bool operator==(ItemGrip a, ItemGrip b) {
            if (object.ReferenceEquals(a, b)) {
                return true;
            }
            if ((object)a == null || (object)b == null) {
                return false;
            }
            return a.type == b.type && a.pointIndex == b.pointIndex;
        }

        public static bool operator!=(ItemGrip a, ItemGrip b) {
            return !(a == b);
        }

        public override bool Equals(object obj) {
            if (!(obj is ItemGrip)) {
                return false;
            }
            return this == (ItemGrip)obj;
        }

        /// <summary>
        /// Combines exactly the two fields used by ==, so equal grips hash alike. Example: NoneGrip
        /// hashes to −1 plus the hash of GripType.None.
        /// </summary>
        public override int GetHashCode() {
            int hash = 0;
            hash += pointIndex.GetHashCode();
            hash += type.GetHashCode();
            return hash;
        }
    }
}
