/*
 * An entry of a StylishList with a name and tooltip that draws itself into given bounds, returning
 * a bool.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common;

namespace GarreTix.Controls.StylishList
{
    public interface IStylishCollectionItem
    {
        string Name { get; set; }
        string Tooltip { get; set; }
		bool Draw(Graphics g, Rectangle bounds, StylishList control, bool isHover);
	}
}
