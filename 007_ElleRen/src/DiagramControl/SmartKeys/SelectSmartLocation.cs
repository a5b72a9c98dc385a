using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl.SmartKeys
{
    /// <summary>
    /// A smart location over a displayed element: its key selects that element.
    /// </summary>
    public class SelectSmartLocation : SmartLocation
    {
        public IConcreteDiagramElement Item { get; }

        public SelectSmartLocation(int index, RectangleF bounds, Keys shortcutKeys, Keys shortcutKeys2, IConcreteDiagramElement item)
            : base(index, bounds, shortcutKeys, shortcutKeys2)
        {
            Item = item;
        }
    }
}
