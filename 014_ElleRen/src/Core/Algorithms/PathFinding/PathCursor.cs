/*
 * Represents one step of a grid path search: a node linked back to the cursor it came from,
 * forming a chain that GetPreviousCursors walks from the newest step back to the start. Add and
 * the copy constructor each build a new cursor whose previous link is the source and which carries
 * over its direction index and line-crossing count. Earlier cursors are never changed by later
 * steps.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Algorithms.PathFinding
{
    public class PathCursor
    {
        #region Private Members

        private DiagramNode node;

        /// <summary>
        /// Null only for a cursor built from coordinates or from a node, which marks the start of a
        /// chain.
        /// </summary>
        private PathCursor previousCursor;

        private int crossLineSteps;

        private int directionIndex;

        #endregion

        #region Public Properties

        public DiagramNode Node
        {
            get
            {
                return this.node;
            }
            set
            {
                this.node = value;
            }
        }

        public PathCursor PreviousCursor
        {
            get
            {
                return this.previousCursor;
            }
        }

        /// <summary>
        /// Gets or sets the number of cross line
        /// steps used up to get to this cursor.
        /// This is out of a total of 2.
        /// </summary>
        public int CrossLineSteps
        {
            get
            {
                return this.crossLineSteps;
            }
            set
            {
                this.crossLineSteps = value;
            }
        }

        /// <summary>
        /// Chooses which of the four neighbours is tried first; PathFinder reads it modulo 4 in the
        /// order left, up, right, down.
        /// </summary>
        public int DirectionIndex
        {
            get
            {
                return this.directionIndex;
            }
            set
            {
                this.directionIndex = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        public PathCursor(int x, int y)
        {
            this.node = new DiagramNode(x, y);
        }

        public PathCursor(DiagramNode node)
            : this(node.X, node.Y)
        {
        }

        /// <summary>
        /// Copies the position and both counters and links back to cursor as the previous step.
        /// </summary>
        public PathCursor(PathCursor cursor)
        {
            this.node = new DiagramNode(cursor.node.X, cursor.node.Y);
            this.previousCursor = cursor;
            this.directionIndex = cursor.directionIndex;
            this.crossLineSteps = cursor.crossLineSteps;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Example: Add(1, 0) on a cursor at (3, 4) gives a new cursor at (4, 4) whose
        /// PreviousCursor is the one at (3, 4).
        /// </summary>
        public PathCursor Add(int x, int y)
        {
            PathCursor newCursor = new PathCursor(this);
            newCursor.node = newCursor.Node.Add(x, y);
            return newCursor;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets an enumerable for all the node
        /// in reverse order.
        /// </summary>
        public IEnumerable<PathCursor> GetPreviousCursors()
        {
            // Lazy: nothing is walked until the result is enumerated. It yields this cursor first
            // and stops after the cursor whose previous link is null.
            PathCursor currentNode = this;
            while (currentNode != null)
            {
                yield return currentNode;
                currentNode = currentNode.PreviousCursor;
            }
        }

        #endregion
    }
}
