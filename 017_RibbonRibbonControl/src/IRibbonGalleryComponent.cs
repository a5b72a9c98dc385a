/*
 * Hit-testable gallery element with settable bounds that draws itself using a given font.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ribbon.RibbonControl
{
    public interface IRibbonGalleryComponent : IRibbonHitControl
    {
        Rectangle Bounds { get; set; }

        void Draw(PaintEventArgs e, Font font);
    }
}
