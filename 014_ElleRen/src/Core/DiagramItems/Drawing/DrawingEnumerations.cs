/*
 * Declares shape kinds and directions, connector end caps and block connector kinds, plus
 * interfaces for drawing elements exposing text, a navigable text field and polygon outlines.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.Drawing
{
    [Serializable]
    public enum ShapeType
    {
        Rectangle = 0,
        Ellipse,
        Triangle,
        RightTriangle,
        ArrowLeft,
        ArrowRight,
        ArrowDown,
        ArrowUp,
        Diamond,
        Pentagon,
        Hexagon,
        Octagon,
        ChevronLeft,
        ChevronRight,
        ChevronDown,
        ChevronUp,
        Parallelogram,
        Plus,
        Multiply
    }

    public enum ShapeDirection { Left = 0, Right, Up, Down }


    /// <summary>
    /// No member has value 1; Arrow to ComplementaryArc run from 2 to 16, and NarrowArrow and
    /// WideArrow sit apart at 1002 and 2002.
    /// </summary>
    public enum ConnectorCapType
    {
        None = 0,
        Arrow = 2,
        Triangle,
        FilledTriangle,
        DoubleArrow,
        Dot,
        Diamond,
        FilledDiamond,
        Cross,
        Square,
        ReverseArrow,
        FilledSquare,
        Circle,
        FilledCircle,
        Arc,
        ComplementaryArc,
        NarrowArrow = 1002,
        WideArrow = 2002
    }

    public enum BlockConnectorKind { Default = 0, None, GeneralLine, Arrow, BidirectionalArrow, Chevron, StripedArrow, Triangle }










    public interface IConcreteDrawingElement : Projecting.IConcreteDiagramElement
    {
        string Text { get; }

        Projecting.DiagramNavigableField GetTextField();

        /// <summary>
        /// Each inner list holds the points of one polygon.
        /// </summary>
        List<List<System.Drawing.PointF>> GetPolygons();
    }


    public interface IDrawingModelElement : IDrawingElement, Projecting.IModelElement
    {
        /// <summary>
        /// Unlike the concrete element's read-only Text, the model element's Text can be set.
        /// </summary>
        string Text { get; set; }
    }
}
