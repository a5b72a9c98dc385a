/*
 * Aligns a group of diagram elements to a shared edge or centre line chosen by AligmentType.
 * Execute calls the base first, then hands off to one aligner. Each aligner computes a single
 * reference coordinate over all items' Bounds: the least left or top, the greatest right or
 * bottom, or the midpoint of the overall span. It then gives every item a new Bounds that changes
 * only X or only Y, keeping width and height.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.CommandCategories;
using GarreTix.Common.Commands;

namespace ElleRen.Core.Commands.Layout
{
    public class AlignmentCommand : MementoGroupCommand<IConcreteDiagramElement>, IBoundsCommand, ILayoutCommand
    {
        private AligmentType alignmentType;

        public AligmentType AlignmentType
        {
            get { return alignmentType; }
            set { alignmentType = value; }
        }

        public AlignmentCommand(List<IConcreteDiagramElement> items, AligmentType alignmentType) : base(items)
        {
            this.alignmentType = alignmentType;
        }

        public override Command Execute()
        {
            // The base Execute runs before any item's Bounds is written.
            base.Execute();

            // An empty group is left untouched, which also keeps Min and Max from running on an
            // empty sequence, where they throw.
            if (Items.Items.Any())
            {
                switch (alignmentType)
                {
                    case AligmentType.Left:
                        AlignLeft();
                        break;
                    case AligmentType.Right:
                        AlignRight();
                        break;
                    case AligmentType.Top:
                        AlignTop();
                        break;
                    case AligmentType.Bottom:
                        AlignBottom();
                        break;
                    case AligmentType.CenterVertically:
                        CenterVertically();
                        break;
                    case AligmentType.CenterHorizontally:
                        CenterHorizontally();
                        break;
                    case AligmentType.ToGrid:
                        CenterToGrid();
                        break;
                    default:
                        break;
                }
            }

            return this;
        }

        /// <summary>
        /// Centres every item on the midpoint of the group's overall X span. Example: items at X 10
        /// width 20 and X 50 width 40 span 10 to 90, so the midpoint is 50 and their new X values
        /// are 40 and 30.
        /// </summary>
        private void CenterHorizontally()
        {
            float minX = Items.Items.Min(x => x.Bounds.X);
            float maxX = Items.Items.Max(x => x.Bounds.Right);
            float averageValue = (minX + (maxX - minX) / 2);
            foreach (var item in Items.Items)
            {
                item.Bounds = new RectangleF(averageValue - (item.Bounds.Width / 2), item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
            }
        }

        /// <summary>
        /// Same as CenterHorizontally on the Y axis, using tops and bottoms.
        /// </summary>
        private void CenterVertically()
        {
            float minY = Items.Items.Min(x => x.Bounds.Y);
            float maxY = Items.Items.Max(x => x.Bounds.Bottom);
            float averageValue = (minY + (maxY - minY) / 2);
            foreach (var item in Items.Items)
            {
                item.Bounds = new RectangleF(item.Bounds.X, averageValue - (item.Bounds.Height / 2), item.Bounds.Width, item.Bounds.Height);
            }
        }


        private void CenterToGrid()
        {
        }

        /// <summary>
        /// Each bottom moves to the greatest bottom in the group: Y = maxY - height.
        /// </summary>
        private void AlignBottom()
        {
            float maxY = Items.Items.Max(x => x.Bounds.Bottom);
            foreach (var item in Items.Items)
            {
                item.Bounds = new RectangleF(item.Bounds.X, maxY - item.Bounds.Height, item.Bounds.Width, item.Bounds.Height);
            }
        }

        private void AlignTop()
        {
            float minY = Items.Items.Min(x => x.Bounds.Y);
            foreach (var item in Items.Items)
            {
                item.Bounds = new RectangleF(item.Bounds.X, minY, item.Bounds.Width, item.Bounds.Height);
            }
        }

        /// <summary>
        /// Each right edge moves to the greatest right edge: X = maxX - width.
        /// </summary>
        private void AlignRight()
        {
            float maxX = Items.Items.Max(x => x.Bounds.Right);
            foreach (var item in Items.Items)
            {
                item.Bounds = new RectangleF(maxX - item.Bounds.Width, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
            }
        }

        private void AlignLeft()
        {
            float minX = Items.Items.Min(x => x.Bounds.X);
            foreach (var item in Items.Items)
            {
                item.Bounds = new RectangleF(minX, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
            }
        }

        public override string ToString()
        {
            // Gives text such as "Alignment - Left" from the enum member's name.
            return "Alignment - " + AlignmentType;
        }
    }


}
