using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Common
{
    /// <summary>
    /// The default tool: a press on an element selects it and the field pressed in it (with Shift
    /// or Control it is added to or taken from the selection) and dragging moves the selection; a press on the background
    /// drags a selection rectangle, which selects the elements it meets or, by the tool setting,
    /// the elements it holds whole; a press on a size handle of the selected element resizes it.
    /// </summary>
    public class SelectionTool : Tool
    {
        private bool moving;
        private bool selecting;
        private IConcreteDiagramElement resized;
        private ItemGrip resizeGrip;
        private LocationSizeMemento resizeMemento;

        public SelectionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override bool AllowRightButtonPanning => true;

        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);
            moving = false;
            selecting = false;
            resized = null;
            if (e.Mode != PenMode.Primary)
                return;

            // a size handle that the grip layer draws around the one selected element
            resizeGrip = GetSizeGrip(e.Grip);
            if (resizeGrip != null && Canvas.AllowedResizing && !Canvas.LockedPositions && Canvas.Selection.ElementCount == 1 && !Canvas.Selection.Element.IsPositionLocked)
            {
                resized = Canvas.Selection.Element;
                resizeMemento = resized.GetFullLayoutMemento(resizeGrip);
                return;
            }

            bool extend = e.Modifiers.Shift || e.Modifiers.Control;
            IConcreteDiagramElement over = e.OverElement;
            if (over != null)
            {
                if (extend)
                {
                    if (Canvas.Selection.Contains(over))
                        Canvas.Selection.Remove(over);
                    else
                        Canvas.Selection.Add(over);
                }
                else
                {
                    if (!Canvas.Selection.Contains(over))
                        Canvas.Selection.SelectElement(over);
                    // an attribute or operation pressed is selected in its element
                    Canvas.Selection.SelectField(over.GetFieldAt(e.Location)?.ConcreteField);
                }
                moving = Canvas.Selection.Contains(over) && !Canvas.LockedPositions;
                if (moving)
                    Canvas.OnElementDragStarted(new ElementDragEventArgs(Canvas.Selection.Elements.ToList(), e.Location));
            }
            else
            {
                if (!extend)
                    Canvas.Selection.Clear();
                selecting = true;
                Canvas.SelectionAreaType = SelectionAreaType.Selection;
                Canvas.SelectionBounds = Rectangle.Empty;
            }
            Canvas.Invalidate();
        }

        public override void PenMove(PenEventArgs e)
        {
            base.PenMove(e);
            if (e.Mode == PenMode.Primary && resized != null)
            {
                resized.DoGripAction(resizeGrip, startPosition, e.Location, resizeMemento, Canvas.GridSettings, new ChangeBoundsSettings());
                Canvas.Invalidate();
            }
            if (e.Mode == PenMode.Primary && moving)
                Canvas.OnElementDragged(new ElementDragEventArgs(Canvas.Selection.Elements.ToList(), e.Location));
            if (e.Mode == PenMode.Primary && selecting)
            {
                Canvas.SelectionBounds = Rectangle.Round(GetCurrentDrawedBounds());
                Canvas.Invalidate();
            }
        }

        public override void PenUp(PenEventArgs e)
        {
            base.PenUp(e);
            if (e.Mode != PenMode.Primary)
                return;

            if (resized != null)
            {
                // The preview is put back and the drag runs again as one command, which one undo
                // takes back.
                resized.SetMemento(resizeMemento);
                if (endPosition != startPosition)
                    Canvas.Project.Execute(new BoundsCommand(resized, resizeGrip, startPosition, endPosition, null, Canvas.GridSettings, new ChangeBoundsSettings()));
                resized = null;
            }
            else if (moving)
            {
                int dx = endPosition.X - startPosition.X;
                int dy = endPosition.Y - startPosition.Y;
                if (dx != 0 || dy != 0)
                {
                    // Connectors follow their end elements, so only the other selected elements
                    // are moved.
                    var elements = Canvas.Selection.Elements.Where(x => !(x is ConcreteRelation)).ToList();
                    Canvas.Project.Execute(new MoveCommand(elements, dx, dy));
                }
                Canvas.OnElementDragEnded(new ElementDragEventArgs(Canvas.Selection.Elements.ToList(), e.Location));
            }
            else if (selecting)
            {
                RectangleF area = GetCurrentDrawedBounds();
                var setting = ToolSettingManager.Default.GetSettingsFor(this, Name) as SelectionToolSetting;
                bool fullContainment = setting != null && setting.SelectionType == SelectionType.FullContainment;
                var selected = Canvas.Diagram.AllElements
                    .Where(x => fullContainment ? area.Contains(x.Bounds) : area.IntersectsWith(x.Bounds)).ToList();
                // Elements already selected with Shift or Control stay selected.
                selected.AddRange(Canvas.Selection.Elements.Where(x => !selected.Contains(x)));
                Canvas.Selection.SelectElements(selected);
                Canvas.SelectionAreaType = SelectionAreaType.None;
                Canvas.SelectionBounds = Rectangle.Empty;
            }
            moving = false;
            selecting = false;
            Canvas.Invalidate();
        }

        /// <summary>The element's resize grip for a size handle of the grip layer; null for any other grip.</summary>
        private static ItemGrip GetSizeGrip(ItemGrip grip)
        {
            switch (grip?.Type)
            {
                case GripType.TopLeft: return new ItemGrip(GripType.LeftTopSize);
                case GripType.TopMiddle: return new ItemGrip(GripType.TopSize);
                case GripType.TopRight: return new ItemGrip(GripType.RightTopSize);
                case GripType.Left: return new ItemGrip(GripType.LeftSize);
                case GripType.Right: return new ItemGrip(GripType.RightSize);
                case GripType.BottomLeft: return new ItemGrip(GripType.LeftBottomSize);
                case GripType.BottomMiddle: return new ItemGrip(GripType.BottomSize);
                case GripType.BottomRight: return new ItemGrip(GripType.RightBottomSize);
                default: return null;
            }
        }

        /// <summary>
        /// Whether a press with the pen's grip may move the element: never when its position is
        /// locked or it does not move; a press in the body of a container is left to the selection
        /// rectangle when the setting prefers selection inside containers.
        /// </summary>
        public static bool IsAllowedMoving(IConcreteDiagramElement element, PenEventArgs e, bool preferSelectionOverMoveInsideContainers)
        {
            if (element == null || element.IsPositionLocked || !element.IsAllowedMoving())
                return false;
            return !(preferSelectionOverMoveInsideContainers && element.IsContainer && e.Grip?.Type == GripType.MoveArea);
        }

        /// <summary>
        /// The containers that could take an element of the given bounds, by the adding rule:
        /// those that overlap the bounds partly, those that hold them whole, or those under the
        /// cursor; the excluded elements and the elements nested in them never count.
        /// </summary>
        public static List<IConcreteDiagramElement> GetContainerCandidates(Diagram diagram, RectangleF bounds, Point cursor,
            IEnumerable<IConcreteDiagramElement> excludedElements, AddingToContainerType addingType, bool includeNested)
        {
            var excluded = excludedElements?.ToList() ?? new List<IConcreteDiagramElement>();
            excluded.AddRange(GetAllNestedElements(excluded));
            var elements = includeNested ? diagram.AllElements.Concat(GetAllNestedElements(diagram.AllElements)) : diagram.AllElements;
            return elements.Where(x => x.IsContainer && !excluded.Contains(x) && (addingType == AddingToContainerType.PartiallyOverlapped ? x.Bounds.IntersectsWith(bounds)
                : addingType == AddingToContainerType.FullyOverlapped ? x.Bounds.Contains(bounds) : x.Bounds.Contains(cursor))).ToList();
        }

        /// <summary>
        /// The innermost candidate that can hold all the elements (the last one of the diagram's
        /// order among the smallest); null when none can.
        /// </summary>
        public static IConcreteDiagramElement GetSuitableContainer(Diagram diagram, List<IConcreteDiagramElement> candidates, List<IConcreteDiagramElement> elements)
        {
            var order = diagram.AllElements;
            return candidates.Where(x => elements.All(x.CanBeUsedAsContainerFor))
                .OrderBy(x => x.Bounds.Width * x.Bounds.Height).ThenByDescending(x => order.IndexOf(x)).FirstOrDefault();
        }

        /// <summary>Whether the container must grow to hold the bounds whole.</summary>
        public static bool IsContainerInflationNeeded(CanvasProcessor canvas, IConcreteDiagramElement container, RectangleF bounds)
        {
            return container != null && !container.Bounds.Contains(bounds);
        }

        /// <summary>
        /// The elements nested in the given ones, at every depth, without the given ones.
        /// </summary>
        public static List<IConcreteDiagramElement> GetAllNestedElements(IEnumerable<IConcreteDiagramElement> elements)
        {
            var result = new List<IConcreteDiagramElement>();
            var pending = new Stack<IConcreteDiagramElement>(elements);
            while (pending.Count > 0)
            {
                IConcreteDiagramElement element = pending.Pop();
                if (element.NestedElements == null)
                    continue;
                foreach (IConcreteDiagramElement nested in element.NestedElements)
                {
                    if (!result.Contains(nested))
                    {
                        result.Add(nested);
                        pending.Push(nested);
                    }
                }
            }
            return result;
        }
    }
}
