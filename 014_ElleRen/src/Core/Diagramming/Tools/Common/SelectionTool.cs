using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Common
{
    /// <summary>
    /// The default tool: a press on an element selects it (with Shift or Control it is added to
    /// or taken from the selection) and dragging moves the selection; a press on the background
    /// drags a selection rectangle, which selects the elements it meets or, by the tool setting,
    /// the elements it holds whole.
    /// </summary>
    public class SelectionTool : Tool
    {
        private bool moving;
        private bool selecting;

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
            if (e.Mode != PenMode.Primary)
                return;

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
                else if (!Canvas.Selection.Contains(over))
                {
                    Canvas.Selection.SelectElement(over);
                }
                moving = Canvas.Selection.Contains(over) && !Canvas.LockedPositions;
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

            if (moving)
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
