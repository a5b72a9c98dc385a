/*
 * Pushes a group of diagram items away from a center point as an undoable command. Execute saves
 * each item's whole bounds, builds a Line from the center to the item's location, and moves the
 * item to a point on that line chosen from its length and MoveSize. Undo restores the saved
 * bounds, and Redo reruns Execute. The push shrinks with distance, so nearby items move relatively
 * further.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Commands.CommandCategories;
using ElleRen.Commands.Mementos;
using ElleRen.Projecting;
using ElleRen.Utils;

namespace ElleRen.Commands {
    public class MoveElementsAroundFurtherCommand : GroupCommand<ConcreteDiagramItem>, IBoundsCommand {
        private float moveSize;
        private PointF centerPoint;
        protected Dictionary<ConcreteDiagramItem, RectangleF> savedValues = new Dictionary<ConcreteDiagramItem, RectangleF>();

        public float MoveSize {
            get {
                return this.moveSize;
            }
            private set {
                this.moveSize = value;
            }
        }

        public PointF CenterPoint {
            get {
                return this.centerPoint;
            }
            set {
                this.centerPoint = value;
            }
        }


        public MoveElementsAroundFurtherCommand(List<ConcreteDiagramItem> items, PointF centerPoint, float moveSize)
            : base(items) {
            this.moveSize = moveSize;
            this.centerPoint = centerPoint;
        }

        public override Command Execute() {
            this.savedValues.Clear();

            foreach (ConcreteDiagramItem item in Items.Items) {
                // The whole rectangle is saved so that Undo can restore the item by assigning
                // Bounds directly.
                this.savedValues.Add(item, item.Bounds);

                Line l = new Line(this.centerPoint, item.Location);
                double length = l.GetLength();

                // The factor is 100 / length, capped at 4: a length of 50 gives 2, while a length
                // of 10 would give 10 and is capped to 4.
                double val = Math.Min((1 / length * 100), 4);

                // With length 50 and moveSize 10, the parameter passed is 1 + 10 / 50 * 2 = 1.4.
                PointF pt = l.GetPointOfLine((float)(1 + this.moveSize / length * val));
                // Only the position changes; the current size is kept.
                item.Bounds = new RectangleF(pt, item.Bounds.Size);
            }
            return this;
        }

        public override string ToString() {
            return "Move Elements Around Further (" + this.moveSize + ")";
        }

        public override void Undo() {
            foreach (ConcreteDiagramItem item in Items.Items) {
                item.Bounds = (RectangleF)this.savedValues[item];
            }
        }

        public override void Redo() {
            Execute();
        }
    }
}
