namespace ElleRen.Utils
{
    /// <summary>
    /// Encapsulates expansion state of a viewport node.
    /// </summary>
    public class NodeExpansionState
    {
        /// <summary>
        /// The id is compared as an object, so its type decides whether two states count as the
        /// same node.
        /// </summary>
        private object id;
        private bool isExpanded;

        /// <summary>
        /// Gets or sets identifier of a node (usually an ID of a diagram
        /// which is represented by that node).
        /// </summary>
        /// <value>The node identifier.</value>
        public object Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Gets or sets value indicating whether the node is expanded.
        /// </summary>
        /// <value>Value indicating whether the node is expanded.</value>
        public bool IsExpanded
        {
            get { return this.isExpanded; }
            set { this.isExpanded = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeExpansionState"/> class.
        /// </summary>
        /// <param name="id">Node identifier.</param>
        /// <param name="isExpanded">If set to <c>true</c> the node is expanded.</param>
        public NodeExpansionState(object id, bool isExpanded)
        {
            this.id = id;
            this.isExpanded = isExpanded;
        }
    }
}
