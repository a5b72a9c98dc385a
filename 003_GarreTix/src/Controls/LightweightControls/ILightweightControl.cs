/*
 * A drawable element with Bounds, visibility and enabled state; callers pass hover, selected and
 * pressed state into Draw.
 */
using System.Drawing;

namespace GarreTix.Controls.LightweightControls
{
    public interface ILightweightControl
    {
        bool Enabled { get; set; }
        bool Visible { get; set; }

        Rectangle Bounds { get; set; }

        void Draw(Graphics graphics, bool isHover = false, bool isSelected = false, bool isPressed = false);

		void PerformClick();
    }
}
