namespace ElleRen.Core.Projecting.Settings
{
    /// <summary>
    /// A guide line that a moved element snaps to: vertical lines stand at an X, horizontal ones
    /// at a Y. TargetAnchor is the edge (or center) of the moved element that snaps to it,
    /// ReferenceAnchor the one of the element that the line comes from.
    /// </summary>
    public class SnapLine
    {
        public SnapLineOrientation Orientation { get; set; }
        public SnapLineType Type { get; set; }
        public float Position { get; set; }
        public SnapAnchor TargetAnchor { get; set; }
        public SnapAnchor ReferenceAnchor { get; set; }
        /// <summary>How far the pointer is from the line.</summary>
        public float LocalityDistance { get; set; }
        /// <summary>How far the moved element is from the element that the line comes from.</summary>
        public float ReferenceElementDistance { get; set; }
    }
}
