/*
 * A group header in an enhanced list: it carries text, visibility, a tag, an order index and the
 * header and outline rectangles, and paints the header into HeaderBounds. The owner is excluded
 * from serialization. After deserialization, Owner must be set again before drawing, because the
 * header font comes from it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using GarreTix.Localization;

namespace GarreTix.Controls.EnhancedList;

[Serializable]
public class EnhancedListGroup
{
    [NonSerialized]
    private IEnhancedListBox owner;
    public IEnhancedListBox Owner
    {
        get { return owner; }
        set { owner = value; }
    }

    private string text;
    public virtual string Text
    {
        get { return text; }
        set { text = value; }
    }

    private bool visible = true;
    public bool Visible
    {
        get { return visible; }
        set { visible = value; }
    }

    private object tag;
    public object Tag
    {
        get { return tag; }
        set { tag = value; }
    }

    private int orderIndex;
    public int OrderIndex
    {
        get { return orderIndex; }
        set { orderIndex = value; }
    }

    private Rectangle headerBounds;
    public Rectangle HeaderBounds
    {
        get { return headerBounds; }
        set { headerBounds = value; }
    }

    private Rectangle outlineBounds;
    public Rectangle OutlineBounds
    {
        get { return outlineBounds; }
        set { outlineBounds = value; }
    }

    public EnhancedListGroup()
    {
    }

    public EnhancedListGroup(string text)
        : this()
    {
        this.text = text;
    }

    /// <summary>
    /// Drawing a group means only drawing its header text; derived groups can override either step.
    /// </summary>
    public virtual void Draw(Graphics g, bool isHover, bool isSelected)
    {
        DrawText(g, isHover, isSelected);
    }

    public virtual void DrawText(Graphics g, bool isHover, bool isSelected)
    {
        // The whole header is filled with the background first, then the text is drawn over it, in
        // the selection color when selected and otherwise in the group header color.
        g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ListGroupHeaderBackgroundColor), HeaderBounds);
        if (isSelected)
        {
            g.DrawString(Text, owner.ScaledGroupFont, new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionForeColor), HeaderBounds, defaultStringFormat);
        }
        else
        {
            g.DrawString(Text, owner.ScaledGroupFont, new SolidBrush(ApplicationRenderer.BasicStyle.ListGroupHeaderForeColor), HeaderBounds, defaultStringFormat);
        }
    }

    /// <summary>
    /// Single line, left aligned and vertically centered, with an ellipsis when the text is too
    /// wide.
    /// </summary>
    protected static readonly StringFormat defaultStringFormat = new StringFormat
    {
        Alignment = StringAlignment.Near,
        LineAlignment = StringAlignment.Center,
        Trimming = StringTrimming.EllipsisCharacter,
        FormatFlags = StringFormatFlags.NoWrap
    };
}
