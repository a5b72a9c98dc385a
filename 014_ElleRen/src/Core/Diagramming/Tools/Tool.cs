using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools
{
    /// <summary>
    /// Base of the diagram tools. The canvas processor hands each pointer event to the active tool
    /// (PenDown, PenMove, PenUp); a click that creates nothing runs the tool's default command.
    /// The tool keeps the pressed and the current point in diagram coordinates.
    /// </summary>
    public abstract class Tool
    {
        protected Point startPosition;
        protected Point endPosition;
        /// <summary>
        /// The press point as it was, before constraints moved startPosition.
        /// </summary>
        protected Point originalStartPoint;

        protected Tool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
        {
            Canvas = canvas;
            Definition = definition;
            Parameters = parameters;
        }

        public CanvasProcessor Canvas { get; set; }

        public ToolDefinition Definition { get; }

        public ToolParameters Parameters { get; }

        public string Name => Definition?.Name;

        /// <summary>
        /// A locked tool stays active after it was used.
        /// </summary>
        public bool IsLocked { get; set; }

        /// <summary>
        /// Shift state for commands made outside a pointer event (the default command).
        /// </summary>
        public bool ShiftModifier { get; set; }

        /// <summary>
        /// Whether a grip or a hover action may take over from this tool for one gesture.
        /// </summary>
        public bool AllowTemporaryTools { get; set; } = true;

        public virtual bool AllowMultipleElementInsert => false;

        public virtual bool AllowRightButtonPanning => true;

        public virtual bool AllowAutoScroll => true;

        public virtual bool SuppressContextMenu => false;

        protected List<Stereotype> stereotypes;

        /// <summary>
        /// Stereotypes given to every element the tool creates: those of its parameters, and those
        /// the tool adds itself (a default layer, say).
        /// </summary>
        public List<Stereotype> Stereotypes => stereotypes ??= new List<Stereotype>(Parameters?.Stereotypes ?? new List<Stereotype>());

        public bool HasStereotypes => Stereotypes.Count > 0;

        /// <summary>
        /// The first of the stereotypes, for the tools that give one; null for none.
        /// </summary>
        public Stereotype Stereotype => Stereotypes.FirstOrDefault();

        public virtual Type GetElementType() => null;

        /// <summary>
        /// The text that the tool asked for through CanvasProcessor.RequestTextInput, as the user
        /// confirmed it; a tool that asks for none ignores it.
        /// </summary>
        public virtual void ConfirmText(string text)
        {
        }

        public virtual Type GetConcreteElementType() => null;

        /// <summary>
        /// The element the tool would create, not added to any diagram; null for tools that
        /// create none.
        /// </summary>
        public virtual IConcreteDiagramElement GetElement() => null;

        /// <summary>
        /// The size of a newly created element: that of a fresh element of the tool.
        /// </summary>
        public virtual SizeF GetDefaultSize()
        {
            IConcreteDiagramElement element = GetElement();
            return element == null ? SizeF.Empty : element.Bounds.Size;
        }

        /// <summary>
        /// The command that a click at location (over overItem, or null) runs; null for none.
        /// </summary>
        public virtual Command GetDefaultCommand(PointF location, IConcreteDiagramElement overItem) => null;

        public virtual void PenDown(PenEventArgs e)
        {
            startPosition = e.Location;
            originalStartPoint = e.Location;
            endPosition = e.Location;
        }

        public virtual void PenMove(PenEventArgs e)
        {
            endPosition = e.Location;
        }

        public virtual void PenUp(PenEventArgs e)
        {
            endPosition = e.Location;
        }

        /// <summary>
        /// Shift makes the dragged rectangle a square, keeping the side that moved most.
        /// </summary>
        protected virtual void ApplyConstraints(PenEventArgs e)
        {
            if (e.Modifiers != null && e.Modifiers.Shift)
            {
                int dx = endPosition.X - startPosition.X;
                int dy = endPosition.Y - startPosition.Y;
                int side = Math.Max(Math.Abs(dx), Math.Abs(dy));
                endPosition = new Point(startPosition.X + (dx < 0 ? -side : side), startPosition.Y + (dy < 0 ? -side : side));
            }
        }

        /// <summary>
        /// The rectangle dragged so far, with positive width and height.
        /// </summary>
        protected RectangleF GetCurrentDrawedBounds()
        {
            return RectangleF.FromLTRB(Math.Min(startPosition.X, endPosition.X), Math.Min(startPosition.Y, endPosition.Y),
                Math.Max(startPosition.X, endPosition.X), Math.Max(startPosition.Y, endPosition.Y));
        }

        /// <summary>
        /// Adds to commands the insertion of element into overItem when overItem can hold it; the
        /// element's location becomes relative to the container.
        /// </summary>
        protected void TryToAddToContainer(List<ElleRen.Core.Commands.Command> commands, IConcreteDiagramElement element, IConcreteDiagramElement overItem, PointF location)
        {
            if (overItem != null && overItem.IsContainer && overItem.CanBeUsedAsContainerFor(element))
            {
                commands.Add(new AddToContainerCommand(new List<IConcreteDiagramElement> { element }, overItem));
            }
        }

        public void AddStereotypeTo(IStereotypable element)
        {
            element.AddStereotypes(Stereotypes);
        }

        /// <summary>
        /// Places insertingBounds on the nearest border of overElement (a scroll bar on the side
        /// of a window, say) and tells which border it is anchored to.
        /// </summary>
        public virtual RectangleF SnapBoundsToOtherElement(IConcreteDiagramElement overElement, RectangleF insertingBounds, out ElementAnchorStyles anchorStyles)
        {
            anchorStyles = ElementAnchorStyles.None;
            return insertingBounds;
        }

        protected RectangleF SnapBoundsToElementBorder(IConcreteDiagramElement overElement, RectangleF insertingBounds, out ElementAnchorStyles anchorStyles)
        {
            anchorStyles = ElementAnchorStyles.None;
            if (overElement == null)
                return insertingBounds;

            RectangleF target = overElement.Bounds;
            float left = Math.Abs(insertingBounds.Left - target.Left);
            float right = Math.Abs(target.Right - insertingBounds.Right);
            float top = Math.Abs(insertingBounds.Top - target.Top);
            float bottom = Math.Abs(target.Bottom - insertingBounds.Bottom);
            float nearest = Math.Min(Math.Min(left, right), Math.Min(top, bottom));

            RectangleF result = insertingBounds;
            if (nearest == left || nearest == right)
            {
                // A vertical border: the bounds span the whole height.
                result = new RectangleF(nearest == left ? target.Left : target.Right - insertingBounds.Width, target.Top, insertingBounds.Width, target.Height);
                anchorStyles = (nearest == left ? ElementAnchorStyles.Left : ElementAnchorStyles.Right) | ElementAnchorStyles.Top | ElementAnchorStyles.Bottom;
            }
            else
            {
                result = new RectangleF(target.Left, nearest == top ? target.Top : target.Bottom - insertingBounds.Height, target.Width, insertingBounds.Height);
                anchorStyles = (nearest == top ? ElementAnchorStyles.Top : ElementAnchorStyles.Bottom) | ElementAnchorStyles.Left | ElementAnchorStyles.Right;
            }
            return result;
        }
    }
}
