using System.Drawing;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An item drawn as part of a lifeline, with its own bounds.
    /// </summary>
    public interface IUmlLifelineItem
    {
        RectangleF Bounds { get; set; }

        /// <summary>
        /// The bounds the user gave the item, kept apart from the bounds the lifeline's layout
        /// gives it; the lifeline orders its items by them.
        /// </summary>
        RectangleF PreferredBounds { get; set; }

        /// <summary>
        /// Draws the item inside its bounds with the given drawer and parameters.
        /// </summary>
        void Draw(DiagramDrawer drawer, DrawingParameters param);
    }
}
