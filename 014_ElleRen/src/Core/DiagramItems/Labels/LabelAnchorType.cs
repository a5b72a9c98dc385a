/*
 * Places a label can anchor to, numbered from 1 (ToDiagram). The value 0, the type's default,
 * names no member.
 */
namespace ElleRen.Core.DiagramItems.Labels
{
    public enum LabelAnchorType
    {
        ToDiagram=1,
        ToElement,
        ToStartElement,
        ToEndElement,
        ToStartPoint,
        ToEndPoint,
        ToMiddlePoint,
        Left,
        Right,
        Top,
        Bottom,
        Custom,

        /// <summary>
        /// The explicit 13 simply continues after Custom (12). The inside anchors run from 13 to
        /// 20.
        /// </summary>
        LeftTopCornerInside=13,
        RightTopCornerInside,
        LeftBottomCornerInside,
        RightBottomCornerInside,

        LeftInside,
        RightInside,
        TopInside,
        BottomInside
    }
}
