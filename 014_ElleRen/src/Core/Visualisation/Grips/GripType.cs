using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core;

namespace ElleRen.Core.Visualisation.Grips
{
    /// <summary>
    /// This enum represents grip types.
    /// </summary>
    public enum GripType
    {
        /// <summary>
        /// None.
        /// </summary>
        None = -1,
        /// <summary>
        /// Object moving.
        /// </summary>
        Move = 0,
        /// <summary>
        /// Left size.
        /// </summary>
        LeftSize = 1,
        /// <summary>
        /// Top size.
        /// </summary>
        TopSize = 2,
        /// <summary>
        /// Right size.
        /// </summary>
        RightSize = 3,
        /// <summary>
        /// Bottom size.
        /// </summary>
        BottomSize = 4,
        /// <summary>
        /// Left top size.
        /// </summary>
        LeftTopSize = 5,
        /// <summary>
        /// Right top size.
        /// </summary>
        RightTopSize = 6,
        /// <summary>
        /// Left bottom size.
        /// </summary>
        LeftBottomSize = 7,
        /// <summary>
        /// Right bottom size.
        /// </summary>
        RightBottomSize = 8,
        /// <summary>
        /// Start point moving.
        /// </summary>
        StartPointMove = 9,
        /// <summary>
        /// End point moving.
        /// </summary>
        EndPointMove = 10,
        /// <summary>
        /// Point.
        /// </summary>
        Point = 11,
        /// <summary>
        /// New point.
        /// </summary>
        NewPoint = 12,
        /// <summary>
        /// Start multiplicity.
        /// </summary>
        StartMultiplicity = 13,
        /// <summary>
        /// End multiplicity.
        /// </summary>
        EndMultiplicity = 14,
        /// <summary>
        /// Start role.
        /// </summary>
        StartRole = 15,
        /// <summary>
        /// End role.
        /// </summary>
        EndRole = 16,
        /// <summary>
        /// Name.
        /// </summary>
        Name = 17,
        /// <summary>
        /// Time range.
        /// </summary>
        TimeRange = 18,
        /// <summary>
        /// Time point.
        /// </summary>
        TimePoint = 19,
        /// <summary>
        /// Normal message.
        /// </summary>
        NormalMessage = 20,
        /// <summary>
        /// Reverse message.
        /// </summary>
        ReverseMessage = 21,
        /// <summary>
        /// Top anchor.
        /// </summary>
        TopAnchor = 22,
        /// <summary>
        /// Left anchor.
        /// </summary>
        LeftAnchor = 23,
        /// <summary>
        /// Right anchor.
        /// </summary>
        RightAnchor = 24,
        /// <summary>
        /// Bottom anchor.
        /// </summary>
        BottomAnchor = 25,
        /// <summary>
        /// Rotate.
        /// </summary>
        Rotate = 26,
        /// <summary>
        /// Self-relation rotate.
        /// </summary>
        SelfRelationRotate = 27,
        /// <summary>
        /// Horizontall line.
        /// </summary>
        HorizontallLine = 28,
        /// <summary>
        /// Vertical line.
        /// </summary>
        VerticalLine = 29,
        /// <summary>
        /// Name size.
        /// </summary>
        NameSize = 30,
        /// <summary>
        /// Special 1.
        /// </summary>
        Special1 = 31,
        /// <summary>
        /// Special 2.
        /// </summary>
        Special2 = 32,
        /// <summary>
        /// Special 3.
        /// </summary>
        Special3 = 33,
        /// <summary>
        /// Special 4.
        /// </summary>
        Special4 = 34,
        /// <summary>
        /// Special 5.
        /// </summary>
        Special5 = 35
    }
}
