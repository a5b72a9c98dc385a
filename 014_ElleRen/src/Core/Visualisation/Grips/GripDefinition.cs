/*
 * Pairs an ItemGrip with the Rectangle it occupies, as a mutable holder whose two values are set
 * by the constructor and can be replaced through the properties.
 */
using System.Drawing;

namespace ElleRen.Core.DiagramRendering.Grips
{
    public class GripDefinition
    {
        private ItemGrip grip;

        public ItemGrip Grip
        {
            get { return grip; }
            set { grip = value; }
        }
        private Rectangle bounds;

        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public GripDefinition(ItemGrip grip, Rectangle bounds)
        {
            this.grip = grip;
            this.bounds = bounds;
        }
    }
}
