using System;
using System.Windows.Forms;
using GarreTix.Controls.Base.FormLayout;

namespace ElleRen.Dialogs.Properties.ModelPart
{
    /// <summary>
    /// Layout that represents component positioned from left to right and then
    /// after maximum width is reached continues to next row below.
    /// </summary>
    public class WrapLayout : LayoutComponent
    {
        /// <summary>
        /// Creates an instance of WrapLayout.
        /// </summary>
        /// <param name="aligned">Determines if component is supposed to be aligned to left.</param>
        /// <param name="alignIndex">Alignment index.</param>
        /// <param name="allowMergeWithNeighbours">Indicates that the wrap layout can be merged with its neighbours during transformations.</param>
        public WrapLayout(bool aligned, int alignIndex = 0, bool allowMergeWithNeighbours = false)
        {
            Aligned = aligned;
            AlignIndex = alignIndex;
            this.allowMergeWithNeighbours = allowMergeWithNeighbours;
        }

        /// <summary>
        /// Checks if layout can be merged with its neighbours.
        /// </summary>
        public bool AllowMergeWithNeighbours => allowMergeWithNeighbours;

        private readonly bool allowMergeWithNeighbours;

        /// <summary>
        /// Updates the layout.
        /// </summary>
        /// <param name="startLocation">Starting location.</param>
        /// <param name="maxWidth">Maximum width.</param>
        /// <returns></returns>
        public override System.Drawing.Rectangle UpdateLayout(System.Drawing.Point startLocation, int maxWidth)
        {
            // x and y are the content origin inside the padding; movingX and movingY track where
            // the next component goes.
            int x = startLocation.X + Padding.Left;
            int y = startLocation.Y + Padding.Top;

            int movingX = x;
            int movingY = y;

            int largestComponentInRow = 0;

            // From here on, maxWidth is the content width without horizontal padding.
            maxWidth -= Padding.Horizontal;

            foreach (LayoutComponent component in Components)
            {
                // Each component is offered the width left in the row, but never less than a
                // quarter of the full width, so late items in a row are not squeezed to nothing.
                int widthForComponent = Math.Max(maxWidth - movingX + x, maxWidth/4);
                
                System.Drawing.Rectangle newComponentBounds = component.UpdateLayout(new System.Drawing.Point(movingX, movingY), widthForComponent);

                // Wraps only when the component overflows and is not already first in its row, so
                // an oversized item stays alone in its row instead of wrapping forever.
                if ( movingX + newComponentBounds.Width - x > maxWidth && movingX != x)
                {
                    movingY += largestComponentInRow + OffsetY;
                    movingX = x;
                    largestComponentInRow = 0;
                    // The layout is redone at the row start with the whole width, because the
                    // first pass was sized for the leftover space.
                    newComponentBounds = component.UpdateLayout(new System.Drawing.Point(movingX, movingY), maxWidth - movingX + x);
                }
                // movingX ends one OffsetX past the last component, and that trailing gap is
                // included in the returned width.
                movingX += newComponentBounds.Width + OffsetX;

                largestComponentInRow = Math.Max(newComponentBounds.Height, largestComponentInRow);
            }

            // Adds the last row's height; rows above were already counted through the wrap step.
            movingY = movingY + largestComponentInRow;

            // Width and height are measured from the start location, so they include left and top
            // padding.
            Bounds = System.Drawing.Rectangle.FromLTRB(startLocation.X, startLocation.Y, movingX + Padding.Right, movingY + Padding.Bottom);
            return Bounds;
        }

        /// <summary>
        /// Centers every element.
        /// </summary>
        public void CenterToMiddle()
        {
            // Run after UpdateLayout; it reads Bounds from the last layout and sets only top
            // padding, so a new layout pass is needed to move anything.
            int height = GetMaximumHeight();

            foreach (LayoutComponent component in Components)
            {
                if ( component is ControlLayout controlLayout)
                {
                    System.Drawing.Rectangle bounds = controlLayout.Control.Bounds;

                    // For example, a maximum height of 30 and a component height of 20 give a top
                    // offset of 5.
                    int offset =(height - component.Bounds.Height) / 2;
                    
                    controlLayout.Control.Bounds = bounds;
                    controlLayout.Padding = new Padding(0, offset, 0, 0);
                }
            }

        }
        /// <summary>
        /// Gets the height of the highest element in this layout.
        /// </summary>
        /// <returns></returns>
        public int GetMaximumHeight() 
        {
            // Starts at 1, so an empty layout, or one with only zero-height components, reports 1.
            int result = 1;

            foreach(LayoutComponent component in Components)
            {
                if (component.Bounds.Height > result)
                    result = component.Bounds.Height;   
            }

            return result;
        }
    }
}
