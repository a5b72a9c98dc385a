using System.Linq;

namespace ElleRen.Core.Algorithms.PathFinding
{
    /// <summary>
    /// A struct used to provide a consistent
    /// data storage for a diagram node.
    /// </summary>
    public struct DiagramNode
    {
        #region Private Members

        private int x;

        private int y;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the x coordinate for this node.
        /// </summary>
        public int X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        /// <summary>
        /// Gets or sets the y coordinate for this node.
        /// </summary>
        public int Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:DiagramNode"/> struct.
        /// </summary>
        public DiagramNode(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets a hash code that represents this object.
        /// </summary>
        public override int GetHashCode()
        {
            // some random prime numbers
            var hash = 7;
            // Mixes x then y with the multiplier 71, so swapped coordinates hash differently. For
            // example (1,0) gives 71 * (497 + 1) + 0 = 35358, while (0,1) gives 71 * 497 + 1 =
            // 35288. Equal nodes always give equal hashes because only x and y feed in.
            hash = 71 * hash + this.x;
            hash = 71 * hash + this.y;
            return hash;
        }

        /// <summary>
        /// Determines whether two objects have an equal value.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality is by value of both coordinates. A boxed node with the same x and y is
            // equal; anything else, null included, is not.
            if (obj is DiagramNode)
            {
                DiagramNode otherNode = (DiagramNode)obj;

                if (this.x != otherNode.x)
                {
                    return false;
                }
                if (this.y != otherNode.y)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates and returns a new diagram node
        /// from this one and the specified x and
        /// y offest.
        /// </summary>
        /// <param name="x">The x offset.</param>
        /// <param name="y">The y offset.</param>
        public DiagramNode Add(int x, int y)
        {
            // Returns a new node and leaves this one unchanged. For example (2,3).Add(-1,0) gives
            // (1,3).
            DiagramNode newNode = new DiagramNode(this.X, this.Y);
            newNode.x += x;
            newNode.y += y;

            return newNode;
        }

        /// <summary>
        /// Returns the string representation for this node;
        /// </summary>
        public override string ToString()
        {
            // Formats as "x, y", for example "2, 3".
            return this.x.ToString() + ", " + this.y.ToString();
        }

        #endregion
    }
}
