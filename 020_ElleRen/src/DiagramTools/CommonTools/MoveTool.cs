/*
 * Shifts every diagram item on one side of the press point by the drag distance, along a single
 * axis, to open or close space. MouseDown resets the state and clears the selection. MouseMove
 * locks the axis once the drag passes 15, then on each move replaces a preview MoveCommand.
 * MouseUp undoes the preview and runs the final command through the project. The orientation and
 * moveCommand fields carry this state between the three calls.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Messaging;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Formatting.Actions;
using ElleRen.Logging;
using ElleRen.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ElleRen.Core;

namespace ElleRen.DiagramTools.CommonTools {
    public class MoveTool : Tool {
        /// <summary>
        /// Returning false keeps right-button drags in this tool, where they count as a
        /// space-removing move.
        /// </summary>
        public override bool AllowRightButtonPanning {
            get {
                return false;
            }
        }

        public MoveTool(SimDiagramControl control)
            : base(control) {
            AllowTemporaryTools = false;
        }

        /// <summary>
        /// Stays Undefined until the drag has gone far enough to choose an axis; moveCommand holds
        /// the preview currently applied, or null before the first one.
        /// </summary>
        private MoveOrientation orientation;
        private MoveCommand moveCommand;

        public override void MouseDown(EnhancedMouseEventArgs e) {
            base.MouseDown(e);
            orientation = MoveOrientation.Undefined;
            moveCommand = null;
            Control.Selection.Element = null;
        }

        public override void MouseMove(EnhancedMouseEventArgs e) {
            base.MouseMove(e);

            // Tells the control, on every move, whether the current drag adds or removes space.
            Control.MoveToolAddSpace = IsAddSpaceTool(e);
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
                if (orientation == MoveOrientation.Undefined) {
                    Control.MoveLine = new Core.Utils.Line(startPosition, startPosition);
                    // Until the drag exceeds 15 from startPosition, only a zero-length guide line
                    // is set. A drag 20 right and 5 down locks HorizontalMove, since 20 > 5; a tie
                    // locks VerticalMove.
                    if (MathUtils.GetPointDistance(startPosition, e.Location) > 15) {
                        if (Math.Abs(e.Location.X - startPosition.X) > Math.Abs(e.Location.Y - startPosition.Y)) {
                            orientation = MoveOrientation.HorizontalMove;
                        } else {
                            orientation = MoveOrientation.VerticalMove;
                        }
                    }
                } else if (orientation == MoveOrientation.VerticalMove) {
                    // The previous preview is undone first, so each new command offsets items from
                    // their original positions rather than adding to the last offset.
                    if (moveCommand != null) moveCommand.Undo();
                    Control.MoveLine = new Core.Utils.Line(startPosition, new Point(startPosition.X, e.Location.Y));

                    List<ConcreteDiagramItem> list = new List<ConcreteDiagramItem>();
                    // Left button without Ctrl adds space: dragging down moves items at or below
                    // the start line, dragging up moves items above it. With Ctrl or the right
                    // button, the sides swap. For start Y 200 and cursor Y 260 in add-space mode,
                    // every item with Bounds.Y of 200 or more moves 60 down.
                    if (e.Location.Y > startPosition.Y && IsAddSpaceTool(e) || e.Location.Y < startPosition.Y && !IsAddSpaceTool(e)) {
                        list = GetItemsBelow(startPosition.Y);
                    } else {
                        list = GetItemsAbove(startPosition.Y);
                    }
                    int yDistance = e.Location.Y - startPosition.Y;
                    // Wrapping the items in one ElementGroup lets a single MoveCommand shift them
                    // all together.
                    moveCommand = new MoveCommand(new List<ConcreteDiagramItem>() { new ElementGroup(Control.Project, "", list) }, 0, yDistance);
                    moveCommand.Execute();
                } else if (orientation == MoveOrientation.HorizontalMove) {
                    if (moveCommand != null) moveCommand.Undo();
                    Control.MoveLine = new Core.Utils.Line(startPosition, new Point(e.Location.X, startPosition.Y));
                    List<ConcreteDiagramItem> list = new List<ConcreteDiagramItem>();
                    // The same side rule as the vertical case, applied to X.
                    if (e.Location.X > startPosition.X && IsAddSpaceTool(e) || e.Location.X < startPosition.X && !IsAddSpaceTool(e)) {
                        list = GetItemsOnRight(startPosition.X);
                    } else {
                        list = GetItemsOnLeft(startPosition.X);
                    }
                    int xDistance = e.Location.X - startPosition.X;
                    moveCommand = new MoveCommand(new List<ConcreteDiagramItem>() { new ElementGroup(Control.Project, "", list) }, xDistance, 0);
                    moveCommand.Execute();
                }
            }
            Control.Invalidate();
        }

        private bool IsAddSpaceTool(EnhancedMouseEventArgs e) {
            return !e.ControlPressed && e.Button == MouseButtons.Left;
        }

        private List<ConcreteDiagramItem> GetItemsOnLeft(int x) {
            // Items are split by their top-left corner. An item exactly on the line counts as
            // right or below, so each item falls on exactly one side.
            return Control.Diagram.AllItems.Where(i => i.Bounds.X < x).ToList();
        }

        private List<ConcreteDiagramItem> GetItemsOnRight(int x) {
            return Control.Diagram.AllItems.Where(i => i.Bounds.X >= x).ToList();
        }

        private List<ConcreteDiagramItem> GetItemsAbove(int y) {
            return Control.Diagram.AllItems.Where(i => i.Bounds.Y < y).ToList();
        }

        private List<ConcreteDiagramItem> GetItemsBelow(int y) {
            return Control.Diagram.AllItems.Where(i => i.Bounds.Y >= y).ToList();
        }

        public override void MouseUp(EnhancedMouseEventArgs e) {
            base.MouseUp(e);
            if (moveCommand != null) {
                // The preview is undone so the command runs once, through Project.Execute, from
                // the original positions. A press that never locked an axis leaves moveCommand
                // null and moves nothing.
                moveCommand.Undo();
                Control.Project.Execute(moveCommand);
            }
            Control.MoveLine = null;
            Control.Invalidate();
        }

        public override Type GetConcreteElementType() {
            return null;
        }

        public override Type GetElementType() {
            return null;
        }

        private enum MoveOrientation {
            Undefined,
            VerticalMove,
            HorizontalMove
        }
    }
}
