using System.Collections.Generic;
using System.Drawing;
using ElleRen.Commands.Mementos;
using ElleRen.Projecting;
using ElleRen.Commands.CommandCategories;

#pragma warning disable 1591
namespace ElleRen.Commands
{
    /// <summary>
    /// Represents resize objects command.
    /// </summary>
    /// <example>
    /// The following example shows how you can include <see cref="ResizeCommand"/> in the your command manager.
    ///<code lang="cs" title="Add ResizeCommand to command manager">
    ///List&lt;IDiagramItem> items = DiagramInformation.SelectedDiagramItems.Items; //get selected items         
    ///CommandManager.AddCommand(new ResizeCommand(items, -7,-7,-7,-7));           //create and execute command
    ///</code>
    ///</example>
///<criterionref id="CRL-DUM-UW"/>
    public class ResizeCommand : GroupCommand<ConcreteDiagramItem>, IBoundsCommand
    {
        protected Dictionary<ConcreteDiagramItem, RectangleF> savedValues = new Dictionary<ConcreteDiagramItem, RectangleF>();
        private float left;
        /// <summary>
        /// Left side distance that object should be resized by.
        /// </summary>
        public float Left
        {
            get { return left; }
            set { left = value; }
        }
        private float right;
        /// <summary>
        /// Right side distance that object should be resized by.
        /// </summary>
        public float Right
        {
            get { return right; }
            set { right = value; }
        }
        private float top;
        /// <summary>
        /// Top side distance that object should be resized by.
        /// </summary>
        public float Top
        {
            get { return top; }
            set { top = value; }
        }
        private float bottom;
        /// <summary>
        /// Bottom side distance that object should be resized by.
        /// </summary>
        public float Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }
        public ResizeCommand(List<ConcreteDiagramItem> items, float left, float right, float top, float bottom) : base(items)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }
        /// <summary>
        /// The width and height are split evenly between opposite sides, so the item grows about
        /// its centre. For example, a width of 10 adds 5 on the left and 5 on the right.
        /// </summary>
        public ResizeCommand(List<ConcreteDiagramItem> items, float width, float height) : base(items)
        {
            this.left = width / 2; ;
            this.right = width / 2;
            this.top = height / 2;
            this.bottom = height / 2;
        }
        /// <summary>
        /// Saved bounds are cleared first, because repeating this on redo would otherwise throw on
        /// duplicate keys.
        /// </summary>
        public override Command Execute()
        {
            savedValues.Clear();
            foreach (var item in Items.Items)
            {
                savedValues.Add(item, item.Bounds);
                // Positive values grow the item outward on each side. For example, left=-7 moves X
                // right by 7 and reduces the width by 7.
                item.Bounds = new RectangleF(item.Bounds.X - left, item.Bounds.Y - top, item.Bounds.Width + right + left, item.Bounds.Height + bottom + top);
            }
            return this;
        }

        public override string ToString()
        {
            return string.Format("Resize ({0}, {1},{2},{3})", left, right, top, bottom);
        }

        /// <summary>
        /// Undo restores the exact saved rectangles, not an inverse resize, so it is exact even
        /// when items clamp or rescale their bounds.
        /// </summary>
        public override void Undo()
        {
            foreach (var item in Items.Items)
            {
                item.Bounds = savedValues[item];
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
#pragma warning restore 1591
