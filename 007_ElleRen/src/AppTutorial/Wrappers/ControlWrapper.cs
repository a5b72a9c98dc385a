/*
 * Adapts a WinForms Control to ITutorialTarget, exposing its bounds, screen mapping and clicks.
 */
using System;

namespace ElleRen.AppTutorial.Wrappers
{
    public class ControlWrapper : ITutorialTarget
    {
        System.Windows.Forms.Control targetControl;
        /// <summary>
        /// Control.Bounds is relative to the parent, so X and Y are parent coordinates, not screen
        /// ones.
        /// </summary>
        public System.Drawing.Rectangle Bounds => targetControl.Bounds;

        public int X => Bounds.X;

        public int Y => Bounds.Y;

        public int Width => Bounds.Width;

        public int Height => Bounds.Height;

        public event EventHandler Click;

        public ControlWrapper(System.Windows.Forms.Control targetControl)
        {
            this.targetControl = targetControl;
            // The subscription is never removed, so the wrapped control keeps a reference to this
            // wrapper.
            this.targetControl.Click += TargetControl_Clicked;
        }
        public System.Drawing.Point PointToScreen(System.Drawing.Point point)
        {
            var screenLocation = targetControl.PointToScreen(point);
            return screenLocation;
        }
        private void TargetControl_Clicked(object sender, EventArgs e)
        {
            // Re-raises with the wrapper as sender, so handlers never see the underlying control.
            Click?.Invoke(this, EventArgs.Empty);

        }
    }
}
