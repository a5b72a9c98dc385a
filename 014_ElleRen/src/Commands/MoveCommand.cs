using System.Collections.Generic;
using System.Drawing;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Commands.CommandCategories;

namespace ElleRen.Commands
{
    /// <summary>
    /// A command for moving concrete diagram items in a diagram.
    /// </summary>
    public class MoveCommand : GroupCommand<ConcreteDiagramItem>, IBoundsCommand
    {
        private float moveX;
        /// <summary>
        /// Gets or sets the x value of the item by which it should be moved.
        /// </summary>
        /// <value>The x.</value>
        public float MoveX
        {
            get { return moveX; }
            set { moveX = value; }
        }

        private float moveY;
        /// <summary>
        /// Gets or sets the y value of the item by which it should be moved.
        /// </summary>
        public float MoveY
        {
            get { return moveY; }
            set { moveY = value; }
        }

        /// <summary>
        /// Holds each item's location from the last Execute, so Undo restores exact positions
        /// rather than subtracting the offset.
        /// </summary>
        protected Dictionary<ConcreteDiagramItem, PointF> savedValues = new Dictionary<ConcreteDiagramItem, PointF>();

        /// <summary>
        /// Creates a new instance of a MoveCommand.
        /// </summary>
        /// <param name="items">Items to be moved.</param>
        /// <param name="x">X value by which the item should be moved.</param>
        /// <param name="y">Y value by which the item should be moved.</param>
        public MoveCommand(List<ConcreteDiagramItem> items, float x, float y)
            : base(items)
        {
            this.moveX = x;
            this.moveY = y;
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>A command that can actually be executed and undone.</returns>
        public override Command Execute()
        {
            // Cleared first so Redo, which runs Execute again, can add the same items again
            // without a duplicate key.
            savedValues.Clear();
            foreach (var item in this.Items.Items)
            {
                savedValues.Add(item, item.Location);
                // For a location (10,20) and a move of (5,-3) the item ends at (15,17).
                item.Location = new PointF(item.Location.X + moveX, item.Location.Y + moveY);
            }

            return this;
        }

        /// <summary>
        /// Gets the name of the command.
        /// </summary>
        /// <returns>Name.</returns>
        public override string ToString()
        {
            return "Move (" + this.moveX + ", " + this.moveY + ")";
        }

        /// <summary>
        /// Undoes the command.
        /// </summary>
        public override void Undo()
        {
            foreach (var item in this.Items.Items)
            {
                // Each item must have been moved by Execute, or the lookup throws.
                item.Location = savedValues[item];
            }
        }

        /// <summary>
        /// Redoes the command.
        /// </summary>
        public override void Redo()
        {
            // Redo re-applies the offset from the current locations and saves them anew.
            this.Execute();
        }
    }


}
