/*
 * Adapts a vertical-menu item, which is not itself a Control, to ITutorialTarget, exposing its
 * bounds, screen mapping and forwarding its clicks.
 */
using System;

namespace ElleRen.AppTutorial.Wrappers
{
    public class MenuItemWrapper : ITutorialTarget
    {
        GarreTix.Controls.VerticalMenu.MenuItem targetControl;
        public System.Drawing.Rectangle Bounds => targetControl.Bounds;

        public int X => Bounds.X;

        public int Y => Bounds.Y;

        public int Width => Bounds.Width;

        public int Height => Bounds.Height;

       

        public event EventHandler Click;

        public MenuItemWrapper(GarreTix.Controls.VerticalMenu.MenuItem targetControl)
        {
            this.targetControl = targetControl;
            this.targetControl.Click += TargetControl_Clicked;
        }
        public System.Drawing.Point PointToScreen(System.Drawing.Point point)
        {
            // Maps the point through the owning control, then shifts it by the item's Bounds
            // location: owner origin at screen (300, 50) and Bounds at (0, 40) turn point (0, 0)
            // into (300, 90).
            var screenLocation = ((System.Windows.Forms.Control)targetControl.Owner).PointToScreen(point);
            screenLocation.Offset(this.Bounds.Location);
            return screenLocation;
        }
        private void TargetControl_Clicked(object sender, EventArgs e)
        {
            // The wrapper, not the menu item, is passed as sender.
            Click?.Invoke(this, EventArgs.Empty);
           
        }
    }
}
