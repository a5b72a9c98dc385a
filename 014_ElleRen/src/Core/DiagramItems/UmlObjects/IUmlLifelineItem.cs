/*
 * Anything with settable bounds that draws itself with a DiagramDrawer and drawing parameters.
 */
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public interface IUmlLifelineItem
    {
        System.Drawing.RectangleF Bounds { get; set; }
        void Draw(DiagramDrawer drawer, DrawingParameters param);
    }
}
