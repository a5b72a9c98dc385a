/*
 * Shifts a group of diagram items by a fixed offset as an undoable command. Execute stores each
 * item's location in savedValues before moving it, Undo writes those stored locations back, and
 * Redo just runs Execute again. Undo therefore relies on Execute having run for the same items.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Commands.CommandCategories;
using ElleRen.Commands.Mementos;
using ElleRen.Projecting;

namespace ElleRen.Commands {
    public class MoveCommand : GroupCommand<ConcreteDiagramItem>, IBoundsCommand {
        private float moveX, moveY;
        protected Dictionary<ConcreteDiagramItem, PointF> savedValues = new Dictionary<ConcreteDiagramItem, PointF>();

        public float MoveX { 
            get {
                return this.moveX;
            } 
            set {
                this.moveX = value;
            }
        }

        public float MoveY {
            get {
                return this.moveY;
            } 
            set {
                this.moveY = value;
            }
        }

        public MoveCommand(List<ConcreteDiagramItem> items, float x, float y) : base(items) {
            this.moveX = x;
            this.moveY = y;
        }

        public override Command Execute() {
            // Clearing first lets Redo rerun Execute without Add throwing on keys left from the
            // previous run; an item listed twice in Items would still make Add throw.
            this.savedValues.Clear();

            foreach (ConcreteDiagramItem item in Items.Items) {
                this.savedValues.Add(item, item.Location);

                // For example, location (10, 20) with MoveX 5 and MoveY -3 becomes (15, 17).
                item.Location = new PointF(item.Location.X + MoveX, item.Location.Y + MoveY);
            }
            return this;
        }

        public override string ToString() {
            return "Move (" + MoveX + ", " + MoveY + ")";
        }

        public override void Undo() {
            foreach (ConcreteDiagramItem item in Items.Items) {
                // The indexer throws for any item that the last Execute did not record.
                item.Location = savedValues[item];
            }
        }

        public override void Redo() {
            Execute();
        }
    }
}
