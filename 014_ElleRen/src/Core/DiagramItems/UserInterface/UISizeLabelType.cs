using ElleRen.Resources;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    /// <summary>
    /// Defines position of the UI object size label.
    /// </summary>
    public enum UISizeLabelType
    {
        /// <summary>
        /// None size label.
        /// </summary>
        Hidden,

        /// <summary>
        /// Is position at middle of element.
        /// </summary>
        Middle,

        /// <summary>
        /// Is position inside top left corner.
        /// </summary>
        InsideTopLeft,
        /// <summary>
        /// Is position inside top center.
        /// </summary>
        InsideTopCenter,
        /// <summary>
        /// Is position inside top right corner.
        /// </summary>
        InsideTopRight,
        /// <summary>
        /// Is position inside left middle.
        /// </summary>
        InsideLeftMiddle,
        /// <summary>
        /// Is position inside right middle.
        /// </summary>
        InsideRightMiddle,
        /// <summary>
        /// Is position inside bottom left corner.
        /// </summary>
        InsideBottomLeft,
        /// <summary>
        /// Is position inside bottom center.
        /// </summary>
        InsideBottomCenter,
        /// <summary>
        /// Is position inside bottom right corner.
        /// </summary>
        InsideBottomRight,

        /// <summary>
        /// Is position at side at top left corner.
        /// </summary>
        OutsideTopLeft,
        /// <summary>
        /// Is position at side at top center.
        /// </summary>
        OutsideTopCenter,
        /// <summary>
        /// Is position at side at top right corner.
        /// </summary>
        OutsideTopRight,
        /// <summary>
        /// Is position at side at left top.
        /// </summary>
        OutsideLeftTop,
        /// <summary>
        /// Is position at side at left middle.
        /// </summary>
        OutsideLeftMiddle,
        /// <summary>
        /// Is position at side at left bottom.
        /// </summary>
        OutsideLeftBottom,
        /// <summary>
        /// Is position at side at bottom left corner.
        /// </summary>
        OutsideBottomLeft,
        /// <summary>
        /// Is position at side at bottom center.
        /// </summary>
        OutsideBottomCenter,
        /// <summary>
        /// Is position at side at bottom right corner.
        /// </summary>
        OutsideBottomRight,
        /// <summary>
        /// Is position at side at right top.
        /// </summary>
        OutsideRightTop,
        /// <summary>
        /// Is position at side at right middle.
        /// </summary>
        OutsideRightMiddle,
        /// <summary>
        /// Is position at side at right bottom. Members are numbered implicitly from Hidden at
        /// zero, so this last member is 21, and inserting a member above it renumbers every later
        /// one. A default value of this type means Hidden. IUIObject also uses this type for
        /// TabIndexLabel, so any change affects both labels.
        /// </summary>
        OutsideRightBottom
    }
}
