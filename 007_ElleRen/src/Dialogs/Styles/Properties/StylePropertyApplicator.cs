/*
 * Holds one pending style edit (a property kind, a group selector, an optional sub-style name and
 * a boxed value) and writes it into an ItemStyle when ApplyToStyle is called. ApplyToStyle first
 * resolves which style to change, either the target itself or a named alternate style. It then
 * switches on the property kind, creating a missing background or label connector on demand and
 * converting the value by cast or Convert. Text properties go through a text style chosen by the
 * group selector and, when that style is a group, ask the notify target to refresh everything. Two
 * private helpers split a ContentAlignment into vertical and horizontal StringAlignment values,
 * and a separate data class describes a button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using System.Drawing;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Dialogs.Styles.Properties;

namespace ElleRen.Dialogs.Styles.Properties
{
    /// <summary>
    /// Carries one edit as four settable properties; ApplyToStyle only reads them, so the same
    /// instance can be applied to several styles in turn.
    /// </summary>
    public class StylePropertyApplicator
    {
        /// <summary>
        /// Boxed value whose runtime type must suit the chosen property: Color for colors, bool for
        /// flags, Padding for margins, and any value Convert.ToSingle or Convert.ToInt32 accepts
        /// for numbers. A boxed value of the wrong type makes the direct casts throw
        /// InvalidCastException.
        /// </summary>
        public object Value { get; set; }
        public StylePropertyType StyleProperty { get; set; }
        /// <summary>
        /// Picks the border or text style to edit; for BorderWidth a null, empty or "All" selector
        /// also clears the four side borders.
        /// </summary>
        public string GroupSelector { get; set; }
        /// <summary>
        /// Null or empty means the edit goes to the target style itself rather than to an alternate
        /// style.
        /// </summary>
        public string SubStyleName { get; set; }

        public StylePropertyApplicator(StylePropertyType styleProperty, string groupSelector, object value, string subStyleName = null)
        {
            StyleProperty = styleProperty;
            GroupSelector = groupSelector;
            Value = value;
            SubStyleName = subStyleName;
        }

        /// <summary>
        /// Every case reads the value through this method, so reading it twice in one case, as
        /// Alignment and TextWrapping do, yields the same object.
        /// </summary>
        private object GetValue()
        {
            return Value;
        }

        /// <summary>
        /// Changes the resolved style in place and returns nothing. target may be null; it is only
        /// used to call UpdateAll after a text-style change. A property kind with no matching case
        /// leaves the style untouched.
        /// </summary>
        public void ApplyToStyle(ItemStyle targetStyle, IPropertyNotifyTarget target)
        {
            // The returned alternate style is used without a null check, so it must exist whenever
            // SubStyleName is set.
            ItemStyle baseStyle = string.IsNullOrEmpty(SubStyleName) ? targetStyle : targetStyle.GetAlternateStyle(SubStyleName, false, true);
            switch (StyleProperty)
            {
                case StylePropertyType.BackgroundColor:
                    // The background is created here if missing, so setting one color also works
                    // on a style that had no background.
                    if (baseStyle.Background == null) baseStyle.Background = ItemStyleBackground.CreateEmpty();
                    // BackgroundColor writes color slot 0 and BackgroundColor2 writes slot 1.
                    baseStyle.Background.SetColor(0, (Color)GetValue());
                    break;
                case StylePropertyType.BackgroundColor2:
                    if (baseStyle.Background == null) baseStyle.Background = ItemStyleBackground.CreateEmpty();
                    baseStyle.Background.SetColor(1, (Color)GetValue());
                    break;
                case StylePropertyType.BackgroundColors:
                    if (baseStyle.Background == null) baseStyle.Background = ItemStyleBackground.CreateEmpty();
                    object value = GetValue();
                    // Three value shapes are accepted: a sequence of colors, a sequence of
                    // IndexedColor (only their colors are kept, in sequence order), or one
                    // IndexedColor; any other value leaves the colors as they were.
                    if (value is IEnumerable<Color> enumerableColors)
                    {
                        baseStyle.Background.Colors = new List<Color>(enumerableColors);
                    }
                    else if (value is IEnumerable<IndexedColor> indexedColors)
                    {
                        baseStyle.Background.Colors = new List<Color>(indexedColors.Select(x => x.Color));
                    }
                    else if (value is IndexedColor indexedColor)
                    {
                        // The existing list is copied, padded with Transparent up to the index,
                        // changed, then assigned back as a whole. Example: colors [Red] and an
                        // IndexedColor with Index 3 and Blue give [Red, Transparent, Transparent,
                        // Blue]. A negative Index skips the padding and the indexer throws
                        // ArgumentOutOfRangeException.
                        List<Color> colors = new List<Color>(baseStyle.Background.Colors);
                        while (indexedColor.Index >= colors.Count) colors.Add(Color.Transparent);
                        colors[indexedColor.Index] = indexedColor.Color;
                        baseStyle.Background.Colors = colors;
                    }
                    break;
                case StylePropertyType.BackgroundType:
                    if (baseStyle.Background == null) baseStyle.Background = ItemStyleBackground.CreateEmpty();
                    object BackType = GetValue();
                    // The value may be the enum itself or an EnumItem whose Value holds it;
                    // anything else leaves the background type unchanged. Gloss and ShadowType
                    // below follow the same pattern.
                    if (BackType is ElleRen.Core.Projecting.BackgroundType)
                    {
                        baseStyle.Background.BackgroundType = (ElleRen.Core.Projecting.BackgroundType)BackType;
                    }
                    else if (BackType is EnumItem)
                    {
                        object o = ((EnumItem)BackType).Value;
                        if (o is ElleRen.Core.Projecting.BackgroundType)
                        {
                            baseStyle.Background.BackgroundType = (ElleRen.Core.Projecting.BackgroundType)o;
                        }
                    }
                    break;
                case StylePropertyType.BackgroundTexture:
                    if (baseStyle.Background == null) baseStyle.Background = ItemStyleBackground.CreateEmpty();
                    baseStyle.Background.TextureId = (string)GetValue();
                    break;
                case StylePropertyType.BorderColor:
                    // The border to edit is looked up by GroupSelector.
                    ItemStyleBorder bb = baseStyle.GetBorderStyle(GroupSelector, true);
                    if (bb == null) bb = ItemStyleBorder.CreateEmpty();
                    bb.BorderColor = (Color)GetValue();
                    break;
                case StylePropertyType.BorderDashStyle:
                    ItemStyleBorder b = baseStyle.GetBorderStyle(GroupSelector, true);
                    if (b == null) b = ItemStyleBorder.CreateEmpty();
                    b.BorderDashStyle = (CustomDashStyle)GetValue();
                    break;
                case StylePropertyType.BorderWidth:
                    ItemStyleBorder bw = baseStyle.GetBorderStyle(GroupSelector, true);
                    if (bw == null)
                        bw = ItemStyleBorder.CreateEmpty();
                    // Convert.ToSingle accepts any convertible value; a string that does not parse
                    // throws FormatException.
                    bw.BorderWidth = Convert.ToSingle(GetValue());
                    // Once the width is set for the empty or "All" selector, all four side borders
                    // are cleared, so none of them remains set on the style.
                    if (string.IsNullOrEmpty(GroupSelector) || GroupSelector == "All")
                    {
                        if (baseStyle.LeftBorder != null) baseStyle.LeftBorder = null;
                        if (baseStyle.RightBorder != null) baseStyle.RightBorder = null;
                        if (baseStyle.TopBorder != null) baseStyle.TopBorder = null;
                        if (baseStyle.BottomBorder != null) baseStyle.BottomBorder = null;
                    }
                    break;
                case StylePropertyType.Gloss:
                    object gloss = GetValue();
                    if (gloss is GlossEffectType)
                    {
                        baseStyle.GlossEffect = (GlossEffectType)gloss;
                    }
                    else if (gloss is EnumItem)
                    {
                        object o = ((EnumItem)gloss).Value;
                        if (o is GlossEffectType)
                        {
                            baseStyle.GlossEffect = (GlossEffectType)o;
                        }
                    }
                    break;
                case StylePropertyType.GlowColor:
                    baseStyle.GlowColor = (Color)GetValue();
                    break;
                case StylePropertyType.GlowHeight:
                    // SizeF is a struct, so the size is rebuilt with the old width kept. Example:
                    // GlowSize (4, 2) and value 6 give (4, 6). The offset and shadow cases below
                    // rebuild their pairs the same way.
                    baseStyle.GlowSize = new SizeF(baseStyle.GlowSize.Width, Convert.ToSingle(GetValue()));
                    break;
                case StylePropertyType.GlowOffsetX:
                    baseStyle.GlowOffset = new PointF(Convert.ToSingle(GetValue()), baseStyle.GlowOffset.Y);
                    break;
                case StylePropertyType.GlowOffsetY:
                    baseStyle.GlowOffset = new PointF(baseStyle.GlowOffset.X, Convert.ToSingle(GetValue()));
                    break;
                case StylePropertyType.GlowRadius:
                    // Convert.ToInt32 rounds a floating value to the nearest integer, with halves
                    // going to the even one: 2.5 gives 2 and 3.5 gives 4.
                    baseStyle.GlowRadius = Convert.ToInt32(GetValue());
                    break;
                case StylePropertyType.GlowVisible:
                    baseStyle.GlowVisible = (bool)GetValue();
                    break;
                case StylePropertyType.GlowWidth:
                    baseStyle.GlowSize = new SizeF(Convert.ToSingle(GetValue()), baseStyle.GlowSize.Height);
                    break;
                case StylePropertyType.Alignment:
                    // The text style is chosen by GroupSelector and its result is used without a
                    // null check.
                    TextStyle textStyleAlignment = baseStyle.GetTextStyle(GroupSelector);
                    // One ContentAlignment is split into two axes. Example: BottomRight gives Far
                    // vertically and Far horizontally, and MiddleLeft gives Center vertically and
                    // Near horizontally.
                    textStyleAlignment.VerticalAlignment = GetVerticalAlignment((ContentAlignment)GetValue());
                    textStyleAlignment.HorizontalAlignment = GetHorizontalAlignment((ContentAlignment)GetValue());
                    // A change on a TextStyleGroup affects more than one text, so the notify
                    // target is asked to refresh everything. The text cases below repeat this
                    // step.
                    if (textStyleAlignment is TextStyleGroup && target != null) target.UpdateAll();
                    break;
                case StylePropertyType.UseDefaultTextStyle:
                    TextStyle textStyleDefStyle = baseStyle.GetTextStyle(GroupSelector);
                    textStyleDefStyle.UseDefaultStyle = (bool)GetValue();
                    if (textStyleDefStyle is TextStyleGroup && target != null) target.UpdateAll();
                    break;
                case StylePropertyType.Font:
                    TextStyle textStyleFont = baseStyle.GetTextStyle(GroupSelector);
                    object val = GetValue();
                    // A full Font replaces the font, while each wrapper type changes only its own
                    // flag; an unrecognised value changes nothing, but the group refresh still
                    // runs.
                    if (val is System.Drawing.Font)
                    {
                        textStyleFont.Font = (System.Drawing.Font)val;
                    }
                    else if (val is FontBoldValue)
                    {
                        textStyleFont.FontBold = ((FontBoldValue)val).Value;
                    }
                    else if (val is FontItalicValue)
                    {
                        textStyleFont.FontItalic = ((FontItalicValue)val).Value;
                    }
                    else if (val is FontStrikeoutValue)
                    {
                        textStyleFont.FontStrikeout = ((FontStrikeoutValue)val).Value;
                    }
                    else if (val is FontUnderlineValue)
                    {
                        textStyleFont.FontUnderline = ((FontUnderlineValue)val).Value;
                    }
                    if (textStyleFont is TextStyleGroup && target != null) target.UpdateAll();
                    break;
                case StylePropertyType.TextColor:
                    TextStyle textStyleColor = baseStyle.GetTextStyle(GroupSelector);
                    textStyleColor.Color = (Color)GetValue();
                    if (textStyleColor is TextStyleGroup && target != null) target.UpdateAll();
                    break;
                case StylePropertyType.TextShadow:
                    TextStyle textStyleShadow = baseStyle.GetTextStyle(GroupSelector);
                    textStyleShadow.Shadow = (bool)GetValue();
                    if (textStyleShadow is TextStyleGroup && target != null) target.UpdateAll();
                    break;
                case StylePropertyType.FitText:
                    TextStyle textStyleFitText = baseStyle.GetTextStyle(GroupSelector);
                    textStyleFitText.FitTextToBounds = (bool)GetValue();
                    if (textStyleFitText is TextStyleGroup && target != null) target.UpdateAll();
                    break;
                case StylePropertyType.Margin:
                    // The value must be a boxed WinForms Padding; Padding and FieldPadding follow
                    // the same rule.
                    baseStyle.Margin = (System.Windows.Forms.Padding)GetValue();
                    break;
                case StylePropertyType.Padding:
                    baseStyle.Padding = (System.Windows.Forms.Padding)GetValue();
                    break;
                case StylePropertyType.FieldPadding:
                    baseStyle.FieldPadding = (System.Windows.Forms.Padding)GetValue();
                    break;
                case StylePropertyType.ShadingEffect:
                    // The ShadingEffect property is stored in GlossThreeDEffect.
                    baseStyle.GlossThreeDEffect = (bool)GetValue();
                    break;
                case StylePropertyType.ShadowColor:
                    baseStyle.ShadowColor = (Color)GetValue();
                    break;
                case StylePropertyType.ShadowHeight:
                    baseStyle.ShadowSize = new SizeF(baseStyle.ShadowSize.Width, Convert.ToSingle(GetValue()));
                    break;
                case StylePropertyType.ShadowOffsetX:
                    baseStyle.ShadowOffset = new PointF(Convert.ToSingle( GetValue()), baseStyle.ShadowOffset.Y);
                    break;
                case StylePropertyType.ShadowOffsetY:
                    baseStyle.ShadowOffset = new PointF(baseStyle.ShadowOffset.X, Convert.ToSingle(GetValue()));
                    break;
                case StylePropertyType.ShadowRadius:
                    baseStyle.ShadowRadius = Convert.ToInt32(GetValue());
                    break;
                case StylePropertyType.ShadowVisible:
                    baseStyle.ShadowVisible = (bool)GetValue();
                    break;
                case StylePropertyType.ShadowWidth:
                    baseStyle.ShadowSize = new SizeF(Convert.ToSingle(GetValue()), baseStyle.ShadowSize.Height);
                    break;
                case StylePropertyType.ShadowType:
                    object shadowType = GetValue();
                    if (shadowType is ShadowType)
                        baseStyle.ShadowType = (ShadowType)shadowType;
                    else if (shadowType is EnumItem)
                    {
                        object o = ((EnumItem)shadowType).Value;
                        if (o is ShadowType)
                            baseStyle.ShadowType = (ShadowType)o;
                    }
                    break;
                case StylePropertyType.Sketching:
                    baseStyle.Sketching = (bool)GetValue();
                    break;
                case StylePropertyType.SketchingShaking:
                    baseStyle.ShakingLevel = Convert.ToSingle(GetValue());
                    break;
                case StylePropertyType.SketchingAccuracy:
                    baseStyle.AccuracyLevel = Convert.ToSingle(GetValue());
                    break;
                case StylePropertyType.TextWrapping:
                    // One bool sets both wrapping flags, so name text and other texts always wrap
                    // together through this property.
                    baseStyle.WrapNameText = (bool)GetValue();
                    baseStyle.WrapOtherTexts = (bool)GetValue();
                    break;
                case StylePropertyType.WrappingThreshold:
                    // Casting to int truncates toward zero, unlike the rounding in
                    // Convert.ToInt32. Example: 2.7 gives 2 and -2.7 gives -2. RoundingModifier is
                    // converted the same way.
                    baseStyle.TextWrappingThreshold = (int)Convert.ToSingle(GetValue());
                    break;
                case StylePropertyType.CapSize:
                    baseStyle.CapSize = Convert.ToSingle(GetValue());
                    break;
                case StylePropertyType.RoundingModifier:
                    baseStyle.RoundingModifier = (int)Convert.ToSingle(GetValue());
                    break;
                case StylePropertyType.LabelConnectorVisible:
                    baseStyle.LabelConnectorsVisible = (bool)GetValue();
                    break;
                case StylePropertyType.LabelConnectorColor:
                    // The connector is created and stored on the style if missing, so each of the
                    // three connector cases can set its one field directly.
                    if (baseStyle.LabelConnector == null) baseStyle.LabelConnector = ItemStyleBorder.CreateEmpty();
                    baseStyle.LabelConnector.BorderColor = (Color)GetValue();
                    break;
                case StylePropertyType.LabelConnectorDashStyle:
                    if (baseStyle.LabelConnector == null) baseStyle.LabelConnector = ItemStyleBorder.CreateEmpty();
                    baseStyle.LabelConnector.BorderDashStyle = (CustomDashStyle)GetValue();
                    break;
                case StylePropertyType.LabelConnectorWidth:
                    if (baseStyle.LabelConnector == null) baseStyle.LabelConnector = ItemStyleBorder.CreateEmpty();
                    baseStyle.LabelConnector.BorderWidth = Convert.ToSingle(GetValue());
                    break;
            }
        }

        /// <summary>
        /// Maps the row of a ContentAlignment: Top gives Near, Middle gives Center and Bottom gives
        /// Far. A value outside the nine named members falls through to Near.
        /// </summary>
        private System.Drawing.StringAlignment GetVerticalAlignment(System.Drawing.ContentAlignment contentAlignment)
        {
            switch (contentAlignment)
            {
                case System.Drawing.ContentAlignment.BottomCenter:
                case System.Drawing.ContentAlignment.BottomLeft:
                case System.Drawing.ContentAlignment.BottomRight:
                    return System.Drawing.StringAlignment.Far;
                case System.Drawing.ContentAlignment.MiddleCenter:
                case System.Drawing.ContentAlignment.MiddleLeft:
                case System.Drawing.ContentAlignment.MiddleRight:
                    return System.Drawing.StringAlignment.Center;
                case System.Drawing.ContentAlignment.TopCenter:
                case System.Drawing.ContentAlignment.TopLeft:
                case System.Drawing.ContentAlignment.TopRight:
                    return System.Drawing.StringAlignment.Near;
            }
            return System.Drawing.StringAlignment.Near;
        }

        /// <summary>
        /// Maps the column of a ContentAlignment: Left gives Near, Center gives Center and Right
        /// gives Far. Any unnamed value also gives Near.
        /// </summary>
        private System.Drawing.StringAlignment GetHorizontalAlignment(System.Drawing.ContentAlignment contentAlignment)
        {
            switch (contentAlignment)
            {
                case System.Drawing.ContentAlignment.BottomLeft:
                case System.Drawing.ContentAlignment.MiddleLeft:
                case System.Drawing.ContentAlignment.TopLeft:
                    return System.Drawing.StringAlignment.Near;
                case System.Drawing.ContentAlignment.BottomCenter:
                case System.Drawing.ContentAlignment.MiddleCenter:
                case System.Drawing.ContentAlignment.TopCenter:
                    return System.Drawing.StringAlignment.Center;
                case System.Drawing.ContentAlignment.BottomRight:
                case System.Drawing.ContentAlignment.MiddleRight:
                case System.Drawing.ContentAlignment.TopRight:
                    return System.Drawing.StringAlignment.Far;
            }
            return System.Drawing.StringAlignment.Near;
        }
    }

    /// <summary>
    /// Plain data holder for one button: caption, image, bounds, a value and a GroupEnd flag. It
    /// has no logic, and setting its properties has no side effects.
    /// </summary>
    public class StylePropertyButton
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public Rectangle Bounds { get; set; }
        public object Value { get; set; }
        public bool GroupEnd { get; set; }
    }
}
