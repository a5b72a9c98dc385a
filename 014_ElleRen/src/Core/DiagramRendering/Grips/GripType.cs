using System;

namespace ElleRen.Core.DiagramRendering.Grips
{
    #region Enum GripType

    /// <summary>
    /// Defines all possible items (grips) of diagram element.
    /// </summary>
    public enum GripType
    {
        /// <summary>
        /// None is -1, so Move is zero and default(GripType) is Move, not None.
        /// </summary>
        None = -1,

        Move,

        LeftSize,
        TopSize,
        RightSize,
        BottomSize,
        LeftTopSize,
        RightTopSize,
        LeftBottomSize,
        RightBottomSize,

        StartPointMove,
        EndPointMove,
        Point,
        NewPoint,
        StartMultiplicity,
        EndMultiplicity,
        StartRole,
        EndRole,
        Name,
        TimeRange,
        TimePoint,
        NormalMessage,
        ReverseMessage,

        TopAnchor,
        LeftAnchor,
        RightAnchor,
        BottomAnchor,

        Rotate,
        SelfRelationRotate,
        /// <summary>
        /// Fixed at 53, one past ReverseMessageSize (52). HorizontallLine then restarts at 28 after
        /// SelfRelationRotate (27), so a new member after ReverseMessageSize would also be 53.
        /// </summary>
        RotationCenter = 53,

        HorizontallLine = 28,
        VerticalLine,
        NameSize,

        Special1,
        Special2,
        Special3,
        Special4,
        Special5,
        Special6,
        Special7,
        Special8,
        Special9,
        Special10,

        Message,
        LabelWidth,
        MoveArea,
        MoveField,
        ActivationButton,
        ColumnWidth,
        RowHeight,
        HotArea,
        LinkButton,
        Label,
        NormalMessageSize,
        ReverseMessageSize,
        
        /// <summary>
        /// Starts at 100, which leaves 54 to 99 unassigned.
        /// </summary>
        ContainerLayoutCreatePoint = 100,
        ContainerLayout,
        ContainerLayout2,
        ContainerLayoutVerticalLine,
        ContainerLayoutHorizontalLine,

        // The graphics editor's grips: size grips at the corners and side centres, anchor grips
        // beyond the sides, and its own point and selection grips.
        TopLeft,
        TopCenter,
        TopRight,
        LeftCenter,
        RightCenter,
        BottomLeft,
        BottomCenter,
        BottomRight,
        MiddleTop,
        MiddleLeft,
        MiddleRight,
        MiddleBottom,
        DirectionPoint,
        TopRightBorder,
        BottomLeftBorder,
        Selection,

        // The selection layer's own grips (GripLayer): the side handles, the icons beside the
        // selection and the field handle, none of which an element returns itself.
        TopMiddle,
        BottomMiddle,
        Left,
        Right,
        MoveGrip,
        LineMoveGrip,
        FieldSize,
        ControlPoint,
        RotationAngle,
        ResizeToParent,
        ResizeHeight,
        ResizeWidth,
        SetMaxSize,
        SetMinSize,
        AutoSize,
        AutoWidth,
        AutoHeight,
        LinkTarget,
        Resize,
        SubResource,

        // Names the diagram control and the selection layer give to the grips above.
        NoGrip = None,
        BodyGrip = Name,
        StartPoint = StartPointMove,
        EndPoint = EndPointMove,
        RelationshipFirstPoint = StartPointMove,
        RelationshipLastPoint = EndPointMove,
        ResizeEndPoint = Point,
        StartMultiplicityLabelGrip = StartMultiplicity,
        EndMultiplicityLabelGrip = EndMultiplicity,
        StartRoleLabelGrip = StartRole,
        EndRoleLabelGrip = EndRole,
    }
 #endregion
}
