using System.Collections.Generic;
using System.Drawing;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Commands.CommandCategories;
using ElleRen.Projecting;
using ElleRen.DiagramItems.Common;
using ElleRen.Commands.Mementos;
using ElleRen.Diagram;
using System.Linq;

namespace ElleRen.Commands
{
    /// <summary>
    /// This class represents a command for realigning items on the diagram.
    /// </summary>
    public class AlignmentCommand : MementoGroupCommand<ConcreteDiagramItem>, IBoundsCommand
    {
        /// <summary>
        /// Creates an instance of the AlignmentCommand class with the given parameters.
        /// </summary>
        public AlignmentCommand(List<ConcreteDiagramItem> items, AligmentType alignmentType)
            : base(items)
        {
            this.alignmentType = alignmentType;
        }

        /// <summary>
        /// The type of alignment being done.
        /// </summary>
        private AligmentType alignmentType;
        /// <summary>
        /// The type of alignment being done.
        /// </summary>
        public AligmentType AlignmentType
        {
            get { return alignmentType; }
            set { alignmentType = value; }
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        public override Command Execute()
        {
            // The base call runs before any bounds change, so the group's state is captured before
            // the items move.
            base.Execute();
            switch (alignmentType)
            {
                case AligmentType.Left:
                    {
                        AlignLeft();
                        break;
                    }
                case AligmentType.Right:
                    {
                        AlignRight();
                        break;
                    }
                case AligmentType.Top:
                    {
                        AlignTop();
                        break;
                    }
                case AligmentType.Bottom:
                    {
                        AlignBottom();
                        break;
                    }
                case AligmentType.CenterVertically:
                    {
                        CenterVertically();
                        break;
                    }
                case AligmentType.CenterHorizontally:
                    {
                        CenterHorizontally();
                        break;
                    }
                case AligmentType.ToGrid:
                    {
                        CenterToGrid();
                        break;
                    }
            }

            return this;
        }

        /// <summary>
        /// Centers the items in the items list vertically.
        /// </summary>
        private void CenterVertically()
        {
            // Min and Max throw on an empty selection, so the same holds for every alignment that
            // reads them.
            float top = Items.Items.Min(x => x.Bounds.Y);
            float bottom = Items.Items.Max(x => x.Bounds.Bottom);
            // Tops at 10 and 40 with the lowest bottom at 100 give a center of 55, and each item's
            // middle is placed there.
            float center = top + (bottom - top) / 2f;
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                item.Bounds = new RectangleF(item.Bounds.X, center - item.Bounds.Height / 2f, item.Bounds.Width, item.Bounds.Height);
            }
        }
        /// <summary>
        /// Centers the items in the items list horizontally.
        /// </summary>
        private void CenterHorizontally()
        {
            float left = Items.Items.Min(x => x.Bounds.X);
            float right = Items.Items.Max(x => x.Bounds.Right);
            // A left edge of 0 and a right edge of 120 give a center of 60 for every item.
            float center = left + (right - left) / 2f;
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                item.Bounds = new RectangleF(center - item.Bounds.Width / 2f, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
            }
        }

        /// <summary>
        /// Centers the items in the items list to the grid.
        /// </summary>
        private void CenterToGrid()
        {
        }
        /// <summary>
        /// Aligns the items in the items list to the bottom.
        /// </summary>
        private void AlignBottom()
        {
            float bottom = Items.Items.Max(x => x.Bounds.Bottom);
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                // With the lowest bottom at 200, an item 50 high gets its top at 150 and keeps its
                // size.
                item.Bounds = new RectangleF(item.Bounds.X, bottom - item.Bounds.Height, item.Bounds.Width, item.Bounds.Height);
            }
        }

        /// <summary>
        /// Aligns the items in the items list to the top.
        /// </summary>
        private void AlignTop()
        {
            float top = Items.Items.Min(x => x.Bounds.Y);
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                item.Bounds = new RectangleF(item.Bounds.X, top, item.Bounds.Width, item.Bounds.Height);
            }
        }

        /// <summary>
        /// Aligns the items in the items list to the right.
        /// </summary>
        private void AlignRight()
        {
            float right = Items.Items.Max(x => x.Bounds.Right);
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                // Items keep their width, so only the X coordinate changes to line up the right
                // edges.
                item.Bounds = new RectangleF(right - item.Bounds.Width, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
            }
        }

        /// <summary>
        /// Aligns the items in the items list to the left.
        /// </summary>
        private void AlignLeft()
        {
            float left = Items.Items.Min(x => x.Bounds.X);
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                item.Bounds = new RectangleF(left, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
            }
        }

        /// <summary>
        /// Returns this command as a string.
        /// </summary>
        public override string ToString()
        {
            return "Alignment - " + alignmentType;
        }
    }
}
