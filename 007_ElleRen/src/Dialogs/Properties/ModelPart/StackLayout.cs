/*
 * Stacks its child components from top to bottom inside its padding, giving each child the full
 * inner width and placing OffsetY between them. Children that report zero height, such as hidden
 * InspectorFieldLayout rows, take no space and add no gap.
 */
using GarreTix.Controls;
using GarreTix.Controls.ThemedControls;
using ElleRen.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.ModelPart
{
    public class StackLayout : LayoutComponent
    {
        public override Rectangle UpdateLayout(Point startLocation, int maxWidth)
        {
            
            int x = startLocation.X + Padding.Left;
            int y = startLocation.Y + Padding.Top;

            int currentX = x;
            int currentY = y;

            // With a maxWidth of 300 and a padding of 4 on each side, every child gets a width of
            // 292.
            maxWidth -= Padding.Horizontal;

            foreach (LayoutComponent c in Components)
            {
                Rectangle loc = c.UpdateLayout(new Point(currentX, currentY), maxWidth);
                if(loc.Height > 0)
                    currentY = currentY + loc.Height + OffsetY;                
            }

            // The height includes the OffsetY added after the last visible child. With no padding,
            // two children of height 25 and an OffsetY of 6 give 62. The width is the reduced
            // maxWidth plus the right padding, which is 296 in the example above.
            Bounds = new Rectangle(startLocation.X, startLocation.Y, maxWidth + Padding.Right, currentY - startLocation.Y + Padding.Bottom);
            return Bounds;
            
        }

        
    }
}
