using System;

namespace ElleRen.Core.Algorithms.PathFinding
{
    /// <summary>
    /// A data storage object for a diagram node.
    /// </summary>
    public class DiagramNodeData
    {
        #region Private Members

        private DiagramNodeType type;

        /// <summary>
        /// A value of 0 means the cell has not been reached yet. The path finder only claims cells
        /// whose steps are still 0 and writes its current step number into them.
        /// </summary>
        private int steps;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the diagram node type.
        /// </summary>
        public DiagramNodeType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of steps required to reach
        /// the start (point on this node).
        /// </summary>
        public int Steps
        {
            get
            {
                return this.steps;
            }
            set
            {
                this.steps = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:DiagramNodeData"/> class.
        /// </summary>
        public DiagramNodeData(DiagramNodeType type)
        {
            // Steps starts at 0, so a freshly created cell counts as unreached.
            this.type = type;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:DiagramNodeData"/> class
        /// by copying another <see cref="T:DiagramNodeData"/> instance.
        /// </summary>
        public DiagramNodeData(DiagramNodeData other)
        {
            // Copies both the type and the step mark, so the copy keeps the reached state of the
            // source.
            this.type = other.type;
            this.steps = other.steps;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            return this.type.ToString() + " (" + this.steps.ToString() + ")";
        }

        #endregion
    }
}
