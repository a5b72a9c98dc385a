/*
 * A list item whose tag is an icon enumeration value; it draws that value's icon and uses the
 * value's text when no text is given.
 */
using System.Windows.Forms;
using GarreTix.Common.CommonInterfaces;
using GarreTix.Common.Enumerations;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Svg;

namespace GarreTix.Controls.EnhancedList;

public class IconEnumerationListItem : IconListItem
{
    public IIconEnumeration EnumerationItem
    {
        get
        {
            return this.Tag as IIconEnumeration;
        }
    }

    public IconEnumerationListItem(IIconEnumeration enumerationItem, string text = null)
    {
        this.Tag = enumerationItem;
        // The text falls back from the argument to the enumeration item's own Text, then to an
        // empty string.
        this.Text = text ?? (enumerationItem as ITypedEnumerationItem)?.Text ?? "";
    }

    protected override System.Drawing.Image GetIcon(float zoom)
    {
        return EnumerationItem.Icon;
    }

    protected override bool IsDisposableIcon()
    {
        // The icon belongs to the enumeration value, so it is not disposed after drawing.
        return false;
    }

    protected override int GetIconSize(float zoom)
    {
        return this.Owner.ItemHeight - 2.Scale(zoom);
    }
}
