/*
 * Identifies each style property by an explicit integer, so moving a member in the list keeps its
 * number. Values 1 to 45 are each used once, and the default value 0 matches no member, which
 * makes 46 the next free number.
 */
namespace ElleRen.Dialogs.Styles.Properties;

public enum StylePropertyType
{
    BackgroundType = 1,
    BackgroundColor = 2,
    BackgroundColor2 = 3,
    /// <summary>
    /// Numbered 41 though listed here: members are grouped by topic, not by value.
    /// </summary>
    BackgroundColors = 41,
    BackgroundTexture = 44,
    BorderColor = 4,
    BorderWidth = 5,
    BorderDashStyle = 6,
    Padding = 7,
    TextWrapping = 8,
    WrappingThreshold = 9,
    Font = 10,
    TextColor = 11,
    Alignment = 12,
    ShadowVisible = 13,
    ShadowType = 14,
    ShadowColor = 15,
    ShadowOffsetX = 16,
    ShadowOffsetY = 17,
    ShadowWidth = 18,
    ShadowHeight = 19,
    ShadowRadius = 20,
    GlowVisible = 21,
    GlowColor = 22,
    GlowOffsetX = 23,
    GlowOffsetY = 24,
    GlowWidth = 25,
    GlowHeight = 26,
    GlowRadius = 27,
    Gloss = 28,
    ShadingEffect = 29,
    CapSize = 30,
    RoundingModifier = 42,
    Sketching = 31,
    SketchingShaking = 32,
    SketchingAccuracy = 33,
    LabelConnectorVisible = 34,
    LabelConnectorColor = 35,
    LabelConnectorWidth = 36,
    LabelConnectorDashStyle = 37,
    UseDefaultTextStyle = 38,
    Margin = 39,
    TextShadow = 40,
    FitText = 43,
    FieldPadding = 45
}
