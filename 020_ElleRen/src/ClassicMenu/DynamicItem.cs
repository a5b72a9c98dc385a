/*
 * Pairs a ToolStripItem with data; ToolStripBuilder tags each placeholder separator with one
 * naming its hidden owner item.
 */
using System.Windows.Forms;

namespace ElleRen.ClassicMenu
{
    public class DynamicItem
    {
        public ToolStripItem Owner { get; set; }
        public object Data { get; set; }

        public DynamicItem(ToolStripItem owner, object data)
        {
            Owner = owner;
            Data = data;
        }
    }
}
