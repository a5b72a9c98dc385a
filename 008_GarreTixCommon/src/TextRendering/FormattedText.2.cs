/*
 * Shared vocabulary of the formatted text engine: enums for bullets, numbering, alignment, tabs,
 * text parts, positions and render modes; delegates for selection events; and contracts for text
 * owners, styles, linkable objects and their owners, text objects and part selections.
 */
using GarreTix.Common.Utils;
using System;
using System.Drawing;

namespace GarreTix.Common.TextRendering;

public enum BulletType
{
    None,
    Dot,
    Square,
    Circle,
    Dash,
    Triangle
}

public enum EditActionNavigation
{
    /// <summary>
    /// Values start at 1, so a default zero EditActionNavigation matches none of the names.
    /// </summary>
    Next = 1,
    Previous = 2,
    Left = 3,
    Right = 4,
    Up = 5,
    Down = 6
}

public enum HorizontalAlignment
{
    Left,
    Center,
    Right,
    Justified,
    // the name the text command catalog gives it
    Justify = Justified
}

public interface IFormattedTextOwner
{
    FormattedText Text { get; }
    void NotifyTextChanged();
    FormattedText Owner { get; }
}

public interface IFormattedTextStyle
{
    string Name { get; set; }
}

public interface ILinkableObject
{
    string ObjectUid { get; }
    ILinkableObjectOwner ObjectOwner { get; }

    string GetName(LinkableObjectNameFormat format);
    LinkableObjectNameFormat[] GetFormats();
}

public interface ILinkableObjectOwner
{
    string Uid { get; }
    /// <summary>
    /// Takes a uid such as an object's ObjectUid; each ILinkableObject's ObjectOwner points back to
    /// an owner of this kind.
    /// </summary>
    ILinkableObject GetLinkableObjectByID(string uid);
}

public interface IObjectPartSelection
{
    Rectangle GetBounds(TextRenderer renderer);
}

public interface ITextControl
{
    void DoDragFor(int startIndex, int endIndex);
}

public interface ITextObject
{
    FormattedText Text { get; set; }
    RectangleF BoundsInMM { get; set; }
    EditAction GetNewEditAction(RenderedTextCache rendering, EditActionNavigation navigation);
    RectangleF GetOuterBounds(RenderedTextCache rendering);
    RectangleF GetBoundsInPx(int dpi);
}

public enum MarkedType
{
    Start,
    Body,
    End
}

public delegate void NestedSelectionChangedEventHandler(object sender, EventArgs e);

public enum NumberingType
{
    None,
    Numbers,
    CapitalLetters,
    SmallLetters,
    CapitalRoman,
    SmallRoman,
    /// <summary>
    /// NumbersAndStyles is an alias of Numbers (1), not a separate style.
    /// </summary>
    NumbersAndStyles = Numbers
}

public enum RenderingType
{
    /// <summary>
    /// The values are numbered out of order, with Continuous as 1 and Paged as 2, so a default zero
    /// is neither.
    /// </summary>
    Paged = 2,
    Continuous = 1
}

public enum RenderMode
{
    Draft,
    PrintLayout,
    /// <summary>
    /// Graphics is an alias of PrintLayout (1).
    /// </summary>
    Graphics = PrintLayout
}

public delegate void SelectedObjectChangedEventHandler(object sender, InlineObjectEventArgs e);

public delegate void SelectionChangedEventHandler(object sender, EventArgs e);

public enum TabAlignment
{
    Left,
    Center,
    Right
}

public enum TextPartType
{
    Text,
    LineBreak,
    ParagraphBreak,
    PageBreak,
    SectionBreak,
    NonSplittable,
    Marked,
    MarkedStart,
    MarkedEnd
}

public enum TextPositionKind
{
    Normal = 0,
    Subscript = 1,
    Superscript = 2
}
