using System.Windows.Forms;

namespace GarreTix.Localization
{
    public partial class SpecializedLocalizer
    {
        /// <summary>
        /// Items whose text or tooltip holds a "##" or "%%" key get the translation, the items of
        /// drop-downs included.
        /// </summary>
        public void LocalizeToolStripItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = GetLocalizedByFormKey(item.Text);
                item.ToolTipText = GetLocalizedByFormKey(item.ToolTipText);
                if (item is ToolStripDropDownItem dropDownItem)
                    LocalizeToolStripItems(dropDownItem.DropDownItems);
            }
        }
    }
}
