/*
 * Moves a group of diagram items so that they share one edge or one centre line along a single
 * axis. Execute first runs the base group step, then uses the stored AligmentType to pick one
 * private aligner. Each aligner finds the extreme coordinate over all items with LINQ Min or Max,
 * then rewrites every item's Bounds. Width, height and the coordinate on the other axis are copied
 * unchanged. ToString builds a label from the alignment type.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Projecting;
using ElleRen.Drawing;
using ElleRen.Commands.Mementos;
using ElleRen.Commands.CommandCategories;

#pragma warning disable 1591
namespace ElleRen.Commands
{
    /// <summary>
    /// Represents alignment objects command.
    /// </summary>
    /// <example>
    /// The following example shows how you can include AlignmentCommand in the your command manager.
    ///<code lang="cs" title="Add AlignmentCommand to command manager">
    ///List&lt;IDiagramItem> items = DiagramInformation.SelectedDiagramItems.Items; //get selected items         
    ///CommandManager.AddCommand(new AlignmentCommand(items, AligmentType.Bottom));  //create and execute command
    ///</code>
    ///</example>
///<criterionref id="CRL-DUM-WW"/>
    public class AlignmentCommand : MementoGroupCommand<ConcreteDiagramItem>, IBoundsCommand
    {
        /// <summary>
        /// Read only when Execute runs, so changing AlignmentType after execution does not move
        /// anything until Execute is called again.
        /// </summary>
        private AligmentType alignmentType;
        public AligmentType AlignmentType
        {
            get { return alignmentType; }
            set { alignmentType = value; }
        }
        public AlignmentCommand(List<ConcreteDiagramItem> items, AligmentType alignmentType)
            : base(items)
        {
            this.alignmentType = alignmentType;
        }

        public override Command Execute()
        {
            // The base step runs before any item's bounds are rewritten.
            base.Execute();
            // There is no default branch, so a value not listed here leaves every item where it
            // is, but the command is still returned.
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
            }
            return this;
        }

        private void CenterVertically()
        {
            // Min and Max throw InvalidOperationException on an empty item list, and the same
            // holds for every aligner below.
            float min = Items.Items.Min(x => x.Bounds.Y);
            float max = Items.Items.Max(x => x.Bounds.Bottom);
            // Example: items spanning Y 10..30 and Y 50..60 give min 10, max 60 and middle 35. The
            // first item (height 20) gets Y 25 and the second (height 10) gets Y 30.
            float middle = min + (max - min) / 2;
            foreach (var item in Items.Items)
            {
                item.Bounds = new RectangleF(item.Bounds.X, middle - item.Bounds.Height / 2, item.Bounds.Width, item.Bounds.Height);
            }
        }
        private void CenterHorizontally()
        {
            float min = Items.Items.Min(x => x.Bounds.X);
            float max = Items.Items.Max(x => x.Bounds.Right);
            // Takes the midpoint of the combined horizontal extent. Each item's X is then set so
            // that its own centre lies on that midpoint.
            float middle = min + (max - min) / 2;
            foreach (var item in Items.Items)
            {
                item.Bounds = new RectangleF(middle - item.Bounds.Width / 2, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
            }
        }
        private void CenterToGrid()
        {
        }
        private void AlignBottom()
        {
            float max = Items.Items.Max(x => x.Bounds.Bottom);
            foreach (var item in Items.Items)
            {
                // Keeps the height and shifts the top instead. Example: with the lowest bottom at
                // 60, an item of height 20 gets Y 40.
                item.Bounds = new RectangleF(item.Bounds.X, max - item.Bounds.Height, item.Bounds.Width, item.Bounds.Height);
            }
        }
        private void AlignTop()
        {
            float min = Items.Items.Min(x => x.Bounds.Y);
            foreach (var item in Items.Items)
            {
                item.Bounds = new RectangleF(item.Bounds.X, min, item.Bounds.Width, item.Bounds.Height);
            }
        }
        private void AlignRight()
        {
            float max = Items.Items.Max(x => x.Bounds.Right);
            foreach (var item in Items.Items)
            {
                // Right is X plus Width, so subtracting the width puts every right edge on the
                // largest right edge.
                item.Bounds = new RectangleF(max - item.Bounds.Width, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
            }
        }
        private void AlignLeft()
        {
            float min = Items.Items.Min(x => x.Bounds.X);
            foreach (var item in Items.Items)
            {
                item.Bounds = new RectangleF(min, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
            }
        }

        public override string ToString()
        {
            return "Alignment - " + AlignmentType.ToString ();
        }
    }
}
#pragma warning restore 1591
