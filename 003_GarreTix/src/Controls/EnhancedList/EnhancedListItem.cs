/*
 * A list row model with text, check state, tag, visibility, group and order, plus virtual drawing
 * steps that derived item types override. Bounds covers the full row and ContentBounds the content
 * area, and Draw paints highlights into the first and content into the second. The owner is not
 * serialized and must be set before drawing, since the font, display member and selection style
 * are read from it. Shown text comes from Text, which Localize can replace, or from a tag property
 * named by the owner's display member.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using GarreTix.Localization;

namespace GarreTix.Controls.EnhancedList;
/// <summary>
/// Used to draw an EnhancedListItem
/// </summary>
[Serializable]
public class EnhancedListItem
{
    private string localizationKey;

    /// <summary>
    /// Name of the item's localization key if it has one.
    /// </summary>
    public virtual string LocalizationKey
    {
        get { return localizationKey; }
        set { localizationKey = value; }
    }

    private string text;
    public virtual string Text
    {
        get { return text; }
        set { text = value; }
    }

    private Rectangle contentBounds;
    public Rectangle ContentBounds
    {
        get { return contentBounds; }
        set { contentBounds = value; }
    }

    private Rectangle bounds;
    public Rectangle Bounds
    {
        get { return bounds; }
        set { bounds = value; }
    }

    private bool isChecked;
    public bool IsChecked
    {
        get { return isChecked; }
        set { isChecked = value; }
    }

    private object tag;
    public object Tag
    {
        get { return tag; }
        set { tag = value; }
    }

    private bool visible = true;
    public bool Visible
    {
        get { return visible; }
        set { visible = value; }
    }

    private EnhancedListGroup parentGroup;
    public EnhancedListGroup ParentGroup
    {
        get { return parentGroup; }
        set { parentGroup = value; }
    }

    [NonSerialized]
    private IEnhancedListBox owner;
    public IEnhancedListBox Owner
    {
        get { return owner; }
        set { owner = value; }
    }

    private int orderIndex;
    public int OrderIndex
    {
        get { return orderIndex; }
        set { orderIndex = value; }
    }

    public EnhancedListItem()
    {
    }

    public EnhancedListItem(string text)
        : this()
    {
        this.text = text;
        // The text doubles as the localization key, so a later Localize call replaces it with the
        // localized string.
        this.localizationKey = text;
    }

    public EnhancedListItem(string text, bool isChecked)
        : this(text)
    {
        this.isChecked = isChecked;
    }

    public EnhancedListItem(string text, bool isChecked, object tag)
        : this(text, isChecked)
    {
        this.tag = tag;
    }

    /// <summary>
    /// Derived items override this to make room for icons or images.
    /// </summary>
    public virtual RectangleF GetTextBounds(Rectangle bounds, float zoom)
    {
        int iconSize = 18.Scale(zoom);
        // Leaves 4 scaled pixels at the left when the owner shows checkboxes; the right allowance
        // is 0, so the width stays the full row width.
        int leftCheckBoxMarginAllowance = Owner?.ShowCheckBoxes == true ? 4.Scale(zoom) : 0;
        int rightCheckBoxMarginAllowance = 0;
        return new RectangleF(bounds.X + leftCheckBoxMarginAllowance, bounds.Y, bounds.Width - rightCheckBoxMarginAllowance, bounds.Height);
    }

    public virtual Rectangle GetCheckBoxBounds(Rectangle bounds, float zoom)
    {
        int iconSize = 18.Scale(zoom);
        // An 18-pixel square scaled by zoom, placed 2 scaled pixels from the left and centered
        // vertically: in a 34-pixel row with an 18-pixel box, the top sits 8 pixels down.
        return new Rectangle(bounds.X + 2.Scale(zoom), bounds.Y + (bounds.Height - iconSize) / 2, iconSize, iconSize);
    }

    /// <summary>
    /// Overriden by derived classes to provide specific types of highlights.
    /// </summary>
    /// <param name="g"></param>
    /// <param name="bounds"></param>
    public virtual void DrawSelection(Graphics g, Rectangle bounds)
    {
        // A null owner falls back to the inactive selection look.
        if (owner != null && owner.RenderActiveSelection)
        {
            ApplicationRenderer.GetRenderer(g).DrawMainListSelection(g, bounds);
        }
        else
        {
            ApplicationRenderer.GetRenderer(g).DrawInactiveMainListSelection(g, bounds);
        }
    }

    /// <summary>
    /// Overriden by derived classes to provide specific types of highlights.
    /// </summary>
    /// <param name="g"></param>
    /// <param name="bounds"></param>
    public virtual void DrawHover(Graphics g, Rectangle bounds)
    {
        ApplicationRenderer.GetRenderer(g).DrawListHover(g, bounds);
    }

    /// <summary>
    /// Draws the item.
    /// </summary>
    /// <param name="g"></param>
    /// <param name="isHover"></param>
    /// <param name="isSelected"></param>
    public void Draw(Graphics g, bool isHover, bool isSelected)
    {
        // Highlights are painted first so the content is drawn over them.
        this.DrawUnderContent(g, bounds, isHover, isSelected);
        this.DrawContent(g, isHover, isSelected, contentBounds);
    }

    protected virtual void DrawUnderContent(Graphics g, Rectangle bounds, bool isHover, bool isSelected)
    {
        if (isSelected)
        {
            // Selection is painted before hover, so hover appears on top of a selected row.
            DrawSelection(g, bounds);
        }
        if (isHover)
        {
            DrawHover(g, bounds);
        }
    }

    /// <summary>
    /// Draws the content of the item.  Only responsibility is to provide an implementation 
    /// that allows for the overall background highlight to put underneath and have it shine through.
    /// </summary>
    /// <param name="g"></param>
    /// <param name="isHover"></param>
    /// <param name="isSelected"></param>
    /// <param name="bounds"></param>
    public virtual void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
    {
        // The scale factor is taken from the owner viewed as a Control.
        var scaleFactor = ApplicationRenderer.GetScaleFactor(owner as Control);
        DrawText(g, isHover, isSelected, this.GetTextBounds(bounds, scaleFactor));
    }

    /// <summary>
    /// This rectangle is relative to the EnhancedListItem
    /// </summary>
    public virtual void DrawText(Graphics g, bool isHover, bool isSelected, RectangleF bounds)
    {
        var drawnText = this.Text;
        // When the owner names a display member and a tag exists, the text is that property, read
        // by reflection from the tag's runtime type; a null value gives an empty string, and a
        // missing property leaves Text in use.
        if (owner.DisplayMember != null && this.tag != null)
        {
            PropertyInfo pi = this.tag.GetType().GetProperty(owner.DisplayMember);
            if (pi != null)
            {
                object o = pi.GetValue(this.tag);
                drawnText = o?.ToString() ?? "";
            }
        }
        if (isSelected)
        {
            g.DrawString(drawnText, owner.Font, new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionForeColor), bounds, defaultStringFormat);
        }
        else
        {
            g.DrawString(drawnText, owner.Font, new SolidBrush(ApplicationRenderer.BasicStyle.ListForeColor), bounds, defaultStringFormat);
        }
    }

    public virtual void DrawOddRow(Graphics g)
    {
        // Fills the whole row, not just the content area, with the alternate row color.
        g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ListAlternateRowColor), bounds);
    }
    protected static readonly StringFormat defaultStringFormat = new StringFormat
    {
        Alignment = StringAlignment.Near,
        LineAlignment = StringAlignment.Center,
        Trimming = StringTrimming.EllipsisCharacter,
        FormatFlags = StringFormatFlags.NoWrap
    };

    /// <summary>
    /// The same as the default format, but centered horizontally.
    /// </summary>
    protected static readonly StringFormat sideTextStringFormat = new StringFormat
    {
        Alignment = StringAlignment.Center,
        LineAlignment = StringAlignment.Center,
        Trimming = StringTrimming.EllipsisCharacter,
        FormatFlags = StringFormatFlags.NoWrap
    };

    /// <summary>
    /// item's Text property will contain a localization key.  Localize that.
    /// </summary>
    /// <param name="localizer"></param>
    public void Localize(SpecializedLocalizer localizer)
    {
        // Nothing changes when there is no key or no localizer.
        if (this.LocalizationKey == null || localizer == null)
        {
            return;
        }
        this.Text = localizer.Get(this.LocalizationKey, true);
    }
}
