/*
 * Grows or shrinks the bounds of every item in a group by a separate margin on each side. Before
 * changing anything, it records each item's bounds so they can be restored. Execute saves and then
 * changes the bounds, Undo restores them from that record, and Redo simply runs Execute again.
 * Undo therefore needs Execute to have run first.
 */
using System.Collections.Generic;
using System.Drawing;

using ElleRen.Projecting;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Commands.CommandCategories;
using ElleRen.Logic;
using ElleRen.Logic.Compass;

namespace ElleRen.Commands
{
    public class ResizeCommand : GroupCommand<ConcreteDiagramItem>, IBoundsCommand
    {
        private float left;
        public float Left
        {
            get { return left; }
            set { left = value; }
        }

        private float right;
        public float Right
        {
            get { return right; }
            set { right = value; }
        }

        private float top;
        public float Top
        {
            get { return top; }
            set { top = value; }
        }

        private float bottom;
        public float Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }

        /// <summary>
        /// Содержит информацию о том как были расположены фигуры до выполнения команды
        /// </summary>
        protected Dictionary<ConcreteDiagramItem, RectangleF> savedValues =
                           new Dictionary<ConcreteDiagramItem, RectangleF>();

        public ResizeCommand(List<ConcreteDiagramItem> items, float left, float right, float top, float bottom)
            : base(items)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        /// <summary>
        /// Splits each total evenly between opposite sides so the item grows about its center;
        /// width 10 gives left = right = 5.
        /// </summary>
        public ResizeCommand(List<ConcreteDiagramItem> items, float width, float height) : 
                                                                     base(items)
        {
            this.left = width / 2.0f;
            this.right = width / 2.0f;
            this.top = height / 2.0f;
            this.bottom = height / 2.0f;
        }

        #region IUndoRedoCommand Members
        public override Command Execute()
        {
            // Clearing first lets Redo call Execute again without Add throwing on keys already
            // saved; an item listed twice in the group would still make Add throw.
            savedValues.Clear();

            foreach (ConcreteDiagramItem item in this.Items.Items)
            {
                savedValues.Add(item, item.Bounds);

                // Left and top shift the origin outward while all four margins add to the size, so
                // bounds (10, 10, 20, 20) with left 2, right 3, top 1, bottom 4 become (8, 9, 25,
                // 25); negative margins shrink the item.
                item.Bounds = new RectangleF(item.Bounds.X - left, item.Bounds.Y - top,
                                         item.Bounds.Width + right + left,
                                         item.Bounds.Height + bottom + top);
            }
            return this;
        }

        public override string ToString()
        {
            return "Resize (" + left + ", " + right + "," + top + "," + bottom + ")";
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in this.Items.Items)
            {
                item.Bounds = savedValues[item];
            }
        }

        public override void Redo()
        {
            Execute();
        }
        #endregion
    }
}
