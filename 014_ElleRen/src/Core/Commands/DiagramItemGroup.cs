namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Describes a group of diagram items.
    /// </summary>
    internal class DiagramItemGroup
    {
        /// <summary>
        /// Creates a new instance of this group.
        /// </summary>
        public DiagramItemGroup()
        {
        }
    }
}
