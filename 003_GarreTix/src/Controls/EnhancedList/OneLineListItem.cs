using System;
using System.Drawing;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.EnhancedList;

/// <summary>
/// This class represents a very basic, very generic item.  It represents an item where the
/// checkbox on the left is optional, and only contains text.  No icon or anything.  This class exists
/// just to provide basic behavior and to act as a base class.
/// 
/// </summary>
[Serializable]
public class OneLineListItem : EnhancedListItem
{
    public OneLineListItem()
        : base()
    {
    }

    public OneLineListItem(string text)
        : base(text)
    {
    }

    public OneLineListItem(string text, bool isChecked)
        : base(text, isChecked)
    {
    }

    public OneLineListItem(string text, bool isChecked, object tag)
        : base(text, isChecked, tag)
    {
    }

    public override void DrawText(Graphics g, bool isHover, bool isSelected, RectangleF bounds)
    {
        if (isSelected)
        {
            g.DrawString(Text, Owner.Font, new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionForeColor), bounds, oneLineStringFormat);
        }
        else
        {
            g.DrawString(Text, Owner.Font, new SolidBrush(ApplicationRenderer.BasicStyle.ListForeColor), bounds, oneLineStringFormat);
        }
    }

    /// <summary>
    /// Unlike the base format, this one trims at a word boundary before adding the ellipsis.
    /// DisplayMember is ignored here, so Text is always drawn.
    /// </summary>
    protected static readonly StringFormat oneLineStringFormat = new StringFormat
    {
        Alignment = StringAlignment.Near,
        LineAlignment = StringAlignment.Center,
        FormatFlags = StringFormatFlags.NoWrap,
        Trimming = StringTrimming.EllipsisWord
    };
}
