/*
 * Holds every visual setting of a diagram element, and copies, edits, picks variants of and
 * serializes them. Borders, background, name and text styles sit behind setters that call
 * CheckWritable, so those throw InvalidOperationException on a read-only style, while the plain
 * auto-properties are written freely. Alternate styles are a list of variants that
 * GetAlternateStyle hands out by turn, by name or by index; GetColorCodeStyles falls back to
 * hue-shifted copies when the list is empty. Save writes attributes and child elements that
 * FromXElement reads back, and any value missing from the element keeps the constructor's default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// How a diagram element looks: its border, background, the styles of its texts (name,
    /// text, stereotypes, tagged values, part headers), shadow, glow, gloss, sketching, padding and
    /// margins. A style set (Owner) holds named styles; alternate styles are the variants of a style
    /// (rows of a table, series of a chart). A read-only style refuses changes.
    /// </summary>
    [Serializable]
    public partial class ItemStyle
    {
        /// <summary>
        /// Read whenever a new style's field initializers run, so changing it affects only the
        /// styles created afterwards.
        /// </summary>
        public static string DefaultElementFontName = "Arial";
        internal static readonly string ReadOnlyExceptionMessage = "Style is in read-only state.";

        /// <summary>The style that stands for "no style of its own".</summary>
        public static readonly ItemStyle EmptyStyle = new ItemStyle("");

        private string name;
        private bool isReadOnly;
        private ItemStyleBorder border = new ItemStyleBorder();
        private ItemStyleBackground background = new ItemStyleBackground();
        private ItemStyleBorder labelConnector = new ItemStyleBorder { BorderColor = Color.Gray };
        /// <summary>
        /// Each new style gets its own Font objects for all six text styles. The name style is bold
        /// 10 centered, the stereotype style italic 9, and the others follow the same pattern.
        /// </summary>
        private TextStyle nameStyle = new TextStyle(new Font(DefaultElementFontName, 10, FontStyle.Bold), Color.Black, StringAlignment.Center, StringAlignment.Near);
        private TextStyle textStyle = new TextStyle(new Font(DefaultElementFontName, 10), Color.Black, StringAlignment.Near, StringAlignment.Near);
        private TextStyle strongTextStyle = new TextStyle(new Font(DefaultElementFontName, 10, FontStyle.Bold), Color.Black, StringAlignment.Near, StringAlignment.Near);
        private TextStyle stereotypeTextStyle = new TextStyle(new Font(DefaultElementFontName, 9, FontStyle.Italic), Color.FromArgb(30, 30, 30), StringAlignment.Center, StringAlignment.Near);
        private TextStyle taggedValueTextStyle = new TextStyle(new Font(DefaultElementFontName, 9), Color.FromArgb(30, 30, 30), StringAlignment.Near, StringAlignment.Near);
        private TextStyle partHeaderTextStyle = new TextStyle(new Font(DefaultElementFontName, 9, FontStyle.Bold), Color.Black, StringAlignment.Center, StringAlignment.Near);
        /// <summary>
        /// An alpha of 80 over black gives a translucent shadow; ShadowBrush builds its brush from
        /// this color when asked.
        /// </summary>
        private Color shadowColor = Color.FromArgb(80, Color.Black);
        /// <summary>
        /// Kept out of serialization. After deserialization the field is null, and ShadowBrush
        /// recreates the brush on its next read.
        /// </summary>
        [NonSerialized]
        private Brush shadowBrush;
        /// <summary>
        /// The list reference never changes. It is edited only through the Add, Remove and Clear
        /// methods and exposed read-only through AlternateStyles.
        /// </summary>
        private readonly List<ItemStyle> alternateStyles = new List<ItemStyle>();
        /// <summary>
        /// The turn used by the parameterless GetAlternateStyle. It belongs to the instance, so
        /// every caller sharing this style advances the same turn.
        /// </summary>
        private int alternateStyleIndex;

        public ItemStyle(string name)
        {
            // Apart from the name, everything keeps the field and property defaults.
            this.name = name;
        }

        /// <summary>A copy of the style under another name.</summary>
        public ItemStyle(string name, ItemStyle style) : this(style)
        {
            // The copy constructor runs first. The name is then written to the field directly,
            // which skips CheckWritable.
            this.name = name;
        }

        /// <summary>
        /// A copy: its border, background and text styles are its own; it is not read-only and
        /// belongs to no style set.
        /// </summary>
        public ItemStyle(ItemStyle style)
        {
            name = style.name;
            border = new ItemStyleBorder(style.border);
            background = new ItemStyleBackground(style.background);
            labelConnector = new ItemStyleBorder(style.labelConnector);
            // Side borders go through CopyBorder because they may be null. A null side must stay
            // null so that side still has no border of its own.
            LeftBorder = CopyBorder(style.LeftBorder);
            RightBorder = CopyBorder(style.RightBorder);
            TopBorder = CopyBorder(style.TopBorder);
            BottomBorder = CopyBorder(style.BottomBorder);
            nameStyle = new TextStyle(style.nameStyle);
            textStyle = new TextStyle(style.textStyle);
            strongTextStyle = new TextStyle(style.strongTextStyle);
            stereotypeTextStyle = new TextStyle(style.stereotypeTextStyle);
            taggedValueTextStyle = new TextStyle(style.taggedValueTextStyle);
            partHeaderTextStyle = new TextStyle(style.partHeaderTextStyle);
            LabelConnectorsVisible = style.LabelConnectorsVisible;
            ShadowVisible = style.ShadowVisible;
            // The field is copied, not the brush. The copy's shadowBrush starts null and it builds
            // its own brush on first use.
            shadowColor = style.shadowColor;
            ShadowType = style.ShadowType;
            ShadowOffset = style.ShadowOffset;
            ShadowRadius = style.ShadowRadius;
            ShadowSize = style.ShadowSize;
            GlowVisible = style.GlowVisible;
            GlowColor = style.GlowColor;
            GlowRadius = style.GlowRadius;
            GlowSize = style.GlowSize;
            GlowOffset = style.GlowOffset;
            GlossEffect = style.GlossEffect;
            GlossThreeDEffect = style.GlossThreeDEffect;
            Sketching = style.Sketching;
            ShakingLevel = style.ShakingLevel;
            AccuracyLevel = style.AccuracyLevel;
            WrapNameText = style.WrapNameText;
            WrapOtherTexts = style.WrapOtherTexts;
            TextWrappingThreshold = style.TextWrappingThreshold;
            CapSize = style.CapSize;
            RoundingModifier = style.RoundingModifier;
            Padding = style.Padding;
            FieldPadding = style.FieldPadding;
            Margin = style.Margin;
            // Alternates are copied through this same constructor, recursively for alternates of
            // alternates. alternateStyleIndex is not taken over, so the copy's turn starts at the
            // first alternate.
            alternateStyles.AddRange(style.alternateStyles.Select(x => new ItemStyle(x)));
        }

        public string Name
        {
            get { return name; }
            // Like the other guarded setters, this throws InvalidOperationException while the
            // style is read-only.
            set { CheckWritable(); name = value; }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            // Not guarded itself, so read-only state can be switched off again.
            set { isReadOnly = value; }
        }

        public ItemStyleBorder Border
        {
            get { return border; }
            set { CheckWritable(); border = value; }
        }

        public ItemStyleBackground Background
        {
            get { return background; }
            set { CheckWritable(); background = value; }
        }

        public ItemStyleBorder LabelConnector
        {
            get { return labelConnector; }
            set { CheckWritable(); labelConnector = value; }
        }

        public bool LabelConnectorsVisible { get; set; } = true;

        /// <summary>The border of one side, drawn instead of the whole border's there; null: none of its own.</summary>
        public ItemStyleBorder LeftBorder { get; set; }
        public ItemStyleBorder RightBorder { get; set; }
        public ItemStyleBorder TopBorder { get; set; }
        public ItemStyleBorder BottomBorder { get; set; }

        public TextStyle NameStyle
        {
            get { return nameStyle; }
            set { CheckWritable(); nameStyle = value; }
        }

        public TextStyle TextStyle
        {
            get { return textStyle; }
            set { CheckWritable(); textStyle = value; }
        }

        public TextStyle StrongTextStyle
        {
            get { return strongTextStyle; }
            set { CheckWritable(); strongTextStyle = value; }
        }

        public TextStyle StereotypeTextStyle
        {
            get { return stereotypeTextStyle; }
            set { CheckWritable(); stereotypeTextStyle = value; }
        }

        public TextStyle TaggedValueTextStyle
        {
            get { return taggedValueTextStyle; }
            set { CheckWritable(); taggedValueTextStyle = value; }
        }

        public TextStyle PartHeaderTextStyle
        {
            get { return partHeaderTextStyle; }
            set { CheckWritable(); partHeaderTextStyle = value; }
        }

        public Font NameFont { get { return nameStyle.Font; } }
        public Font TextFont { get { return textStyle.Font; } }
        public Font StereotypeFont { get { return stereotypeTextStyle.Font; } }
        /// <summary>
        /// These read through the current text styles and border, so they follow any later
        /// replacement of them.
        /// </summary>
        public Pen BorderPen { get { return border.BorderPen; } }

        public Color BackgroundColor
        {
            get { return background.BackgroundColor; }
            // Writes slot 0 of the background's colors; BackgroundColor2 writes slot 1.
            set { CheckWritable(); background.SetColor(0, value); }
        }

        /// <summary>The second color of a gradient; the first when there is only one.</summary>
        public Color BackgroundColor2
        {
            // With a single color both properties return the same value. GetBackgroundBrush treats
            // equal colors as a solid fill.
            get { return background.Colors != null && background.Colors.Count > 1 ? background.Colors[1] : BackgroundColor; }
            set { CheckWritable(); background.SetColor(1, value); }
        }

        public BackgroundType BackgroundType
        {
            get { return background.BackgroundType; }
            set { CheckWritable(); background.BackgroundType = value; }
        }

        /// <summary>
        /// These shadow and effect settings are auto-properties, so read-only state does not stop
        /// writes to them.
        /// </summary>
        public bool ShadowVisible { get; set; } = true;
        public ShadowType ShadowType { get; set; } = ShadowType.Smooth;
        public PointF ShadowOffset { get; set; } = new PointF(-2, -2);
        public int ShadowRadius { get; set; } = 6;
        public SizeF ShadowSize { get; set; } = new SizeF(6, 6);

        public Color ShadowColor
        {
            get { return shadowColor; }
            set
            {
                CheckWritable();
                shadowColor = value;
                // Dropping the cached brush makes ShadowBrush build a new one in the new color on
                // its next read.
                shadowBrush = null;
            }
        }

        public Brush ShadowBrush
        {
            // Built lazily and kept until ShadowColor changes. The same instance is returned to
            // every caller, so disposing it would break later reads.
            get { return shadowBrush ?? (shadowBrush = new SolidBrush(shadowColor)); }
        }

        public bool GlowVisible { get; set; }
        public Color GlowColor { get; set; } = Color.FromArgb(120, Color.Gold);
        public int GlowRadius { get; set; } = 6;
        public SizeF GlowSize { get; set; } = new SizeF(6, 6);
        public PointF GlowOffset { get; set; }
        public GlossEffectType GlossEffect { get; set; } = GlossEffectType.Flat;
        public bool GlossThreeDEffect { get; set; }
        public bool Sketching { get; set; }
        public float ShakingLevel { get; set; } = 1;
        public float AccuracyLevel { get; set; } = 1;
        public bool WrapNameText { get; set; } = true;
        public bool WrapOtherTexts { get; set; } = true;
        /// <summary>How many characters a text runs before it wraps; 0 wraps at the element's width.</summary>
        public int TextWrappingThreshold { get; set; }
        /// <summary>The scale of relationship ends (arrows, diamonds): 1 is the normal size.</summary>
        public float CapSize { get; set; } = 1;
        /// <summary>How much rounder (or, negative, sharper) the corners are than the shape's own.</summary>
        public int RoundingModifier { get; set; }
        /// <summary>
        /// Four units on every side by default. GetInnerBounds subtracts this padding.
        /// </summary>
        public Padding Padding { get; set; } = new Padding(4);
        public Padding FieldPadding { get; set; } = new Padding(2);
        public Padding Margin { get; set; }

        public IReadOnlyList<ItemStyle> AlternateStyles { get { return alternateStyles; } }

        public void AddAlternateStyle(ItemStyle style)
        {
            // The same style can be added more than once and then takes more than one turn.
            alternateStyles.Add(style);
        }

        public void RemoveAlternateStyle(ItemStyle style)
        {
            // A removal can leave alternateStyleIndex at or past the new count. GetAlternateStyle
            // takes it modulo the count.
            alternateStyles.Remove(style);
        }

        public void ClearAlternateStyles()
        {
            alternateStyles.Clear();
        }

        /// <summary>
        /// Returns -1 when the style is not in the list.
        /// </summary>
        public int GetIndexOfAlternateStyle(ItemStyle style)
        {
            return alternateStyles.IndexOf(style);
        }

        /// <summary>
        /// The next alternate style, in turn (the style itself when it has none): each call moves
        /// on, so rows and series drawn one after another take them one by one.
        /// </summary>
        public ItemStyle GetAlternateStyle()
        {
            // Without alternates the style itself is returned and the turn does not move.
            if (alternateStyles.Count == 0) return this;
            // The modulo covers an index left past the end by a removal. With three alternates,
            // successive calls return the alternates at 0, 1, 2, 0 and so on.
            ItemStyle result = alternateStyles[alternateStyleIndex % alternateStyles.Count];
            alternateStyleIndex = (alternateStyleIndex + 1) % alternateStyles.Count;
            return result;
        }

        /// <summary>
        /// The alternate style of the name ("Warning", "Error" ...); when there is none, a copy of the
        /// style under that name added as an alternate (createIfMissing), else the style itself
        /// (orSelf) or null.
        /// </summary>
        public ItemStyle GetAlternateStyle(string name, bool createIfMissing, bool orSelf)
        {
            // Names match regardless of case, so "warning" finds "Warning", and the first match
            // wins.
            ItemStyle found = alternateStyles.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            if (found == null && createIfMissing)
            {
                // The copy takes over this style's alternates as well. Being added to this style's
                // list, it also joins the turn of the parameterless GetAlternateStyle.
                found = new ItemStyle(this) { Name = name };
                AddAlternateStyle(found);
            }
            return found ?? (orSelf ? this : null);
        }

        /// <summary>The alternate style at the index; below 0 (or with none) the style itself.</summary>
        public ItemStyle GetAlternateStyle(int index)
        {
            // An index past the end clamps to the last alternate: with three alternates, index 5
            // gives the third.
            if (index < 0 || alternateStyles.Count == 0) return this;
            return alternateStyles[Math.Min(index, alternateStyles.Count - 1)];
        }

        /// <summary>
        /// Styles for count data series: the alternate styles in turn, else copies of the style
        /// with their hue turned around the color wheel.
        /// </summary>
        public List<ItemStyle> GetColorCodeStyles(int count)
        {
            List<ItemStyle> result = new List<ItemStyle>();
            for (int i = 0; i < count; i++)
            {
                // With alternates, the count wraps around them: 5 series over 2 alternates take 0,
                // 1, 0, 1, 0. These are the list's own instances, not copies.
                if (alternateStyles.Count > 0)
                {
                    result.Add(alternateStyles[i % alternateStyles.Count]);
                    continue;
                }
                ItemStyle style = new ItemStyle(this);
                Color color = BackgroundColor;
                // Hues are spread evenly from the background's own hue. A count of 4 from hue 200
                // gives 200, 290, 20 (380 mod 360) and 110.
                float hue = (color.GetHue() + 360f * i / Math.Max(1, count)) % 360f;
                // Saturation is raised to at least 0.5 and brightness held between 0.35 and 0.75,
                // so a grey, near-white or near-black base still gives distinct colors. Alpha is
                // kept.
                style.BackgroundColor = FromHsb(color.A, hue, Math.Max(color.GetSaturation(), 0.5f), Math.Min(Math.Max(color.GetBrightness(), 0.35f), 0.75f));
                // Setting both colors equal makes the background brush solid.
                style.BackgroundColor2 = style.BackgroundColor;
                result.Add(style);
            }
            return result;
        }

        /// <summary>The width of the border, as drawn.</summary>
        public float GetBorderWidth()
        {
            return border.BorderWidth;
        }

        /// <summary>The bounds less the padding.</summary>
        public RectangleF GetInnerBounds(RectangleF bounds)
        {
            // Example: bounds (10,10,100,50) with padding 4 on each side give (14,14,92,42). Width
            // and height stop at 0 when the padding exceeds them.
            return new RectangleF(bounds.X + Padding.Left, bounds.Y + Padding.Top,
                Math.Max(0, bounds.Width - Padding.Horizontal), Math.Max(0, bounds.Height - Padding.Vertical));
        }

        /// <summary>Gives every text style of the element the font's family and size, each keeping its own style.</summary>
        public void SetFont(Font font)
        {
            // Each text style gets a new Font. Given a 12 point font, the bold name style becomes
            // bold 12 in that family and the italic stereotype style italic 12.
            foreach (TextStyle style in GetTextStyles())
                style.Font = new Font(font.FontFamily, font.Size, style.Font.Style);
        }

        /// <summary>
        /// The text style that a group of the style editor names ("Name", "Stereotype",
        /// "TaggedValue", "PartHeader", "StrongText", or "All" for all of them together); any other
        /// group edits the text style.
        /// </summary>
        public TextStyle GetTextStyle(string groupSelector)
        {
            // Matching is exact and case-sensitive. An unknown or null selector falls to the
            // default branch and gets textStyle.
            switch (groupSelector)
            {
                case "Name": return nameStyle;
                case "Stereotype": return stereotypeTextStyle;
                case "TaggedValue": return taggedValueTextStyle;
                case "PartHeader": return partHeaderTextStyle;
                case "StrongText": return strongTextStyle;
                // A new group is built on each call from the six text styles in GetTextStyles'
                // order.
                case "All": return new TextStyleGroup(GetTextStyles());
                default: return textStyle;
            }
        }

        /// <summary>
        /// The border that a group of the style editor names: "LabelConnector", one side ("Left",
        /// "Right", "Top", "Bottom") or the element's border. With create, a missing one is made (empty).
        /// </summary>
        public ItemStyleBorder GetBorderStyle(string groupSelector, bool create)
        {
            switch (groupSelector)
            {
                // A missing side border is created and stored only when create is true. Otherwise
                // null is returned, so the caller can tell that the side has none.
                case "Left": return LeftBorder ?? (create ? LeftBorder = ItemStyleBorder.CreateEmpty() : null);
                case "Right": return RightBorder ?? (create ? RightBorder = ItemStyleBorder.CreateEmpty() : null);
                case "Top": return TopBorder ?? (create ? TopBorder = ItemStyleBorder.CreateEmpty() : null);
                case "Bottom": return BottomBorder ?? (create ? BottomBorder = ItemStyleBorder.CreateEmpty() : null);
            }
            // Any selector not matched above, null included, reaches these checks and ends at the
            // element's own border unless it is "LabelConnector".
            if (groupSelector == "LabelConnector")
            {
                if (labelConnector == null && create) labelConnector = ItemStyleBorder.CreateEmpty();
                return labelConnector;
            }
            if (border == null && create) border = ItemStyleBorder.CreateEmpty();
            return border;
        }

        private static ItemStyleBorder CopyBorder(ItemStyleBorder border)
        {
            return border == null ? null : new ItemStyleBorder(border);
        }

        private IEnumerable<TextStyle> GetTextStyles()
        {
            // The fixed order of the six text styles, shared by SetFont and the "All" group.
            return new[] { nameStyle, textStyle, strongTextStyle, stereotypeTextStyle, taggedValueTextStyle, partHeaderTextStyle };
        }

        /// <summary>
        /// Called first in every guarded setter, before the field changes, so a refused write
        /// leaves the style as it was.
        /// </summary>
        private void CheckWritable()
        {
            if (isReadOnly)
                throw new InvalidOperationException(ReadOnlyExceptionMessage);
        }

        /// <summary>
        /// Writes the style; wrapped in a "style-definition" element, or (wrapWithElement false)
        /// into the element that the caller has opened.
        /// </summary>
        public void Save(XmlWriter xw, bool wrapWithElement = true)
        {
            // With wrapWithElement false, the attributes land on the element the caller opened.
            // The alternates below are nested this way.
            if (wrapWithElement) xw.WriteStartElement("style-definition");
            // Flags are written as "true" or "false" and numbers in the invariant culture, so a
            // file reads back the same under any locale.
            xw.WriteAttributeString("shadow-visible", ShadowVisible ? "true" : "false");
            xw.WriteAttributeString("shadow-type", ShadowType.ToString());
            xw.WriteAttributeString("shadow-color", ColorToString(shadowColor));
            xw.WriteAttributeString("shadow-offset", GarreTix.Common.Utils.XmlUtils.PointToString(ShadowOffset));
            // Sizes use the point format, with width as X and height as Y, and FromXElement reads
            // them back the same way.
            xw.WriteAttributeString("shadow-size", GarreTix.Common.Utils.XmlUtils.PointToString(new PointF(ShadowSize.Width, ShadowSize.Height)));
            xw.WriteAttributeString("shadow-radius", ShadowRadius.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("glow-visible", GlowVisible ? "true" : "false");
            xw.WriteAttributeString("glow-color", ColorToString(GlowColor));
            xw.WriteAttributeString("glow-radius", GlowRadius.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("glow-size", GarreTix.Common.Utils.XmlUtils.PointToString(new PointF(GlowSize.Width, GlowSize.Height)));
            xw.WriteAttributeString("glow-offset", GarreTix.Common.Utils.XmlUtils.PointToString(GlowOffset));
            xw.WriteAttributeString("gloss-effect", GlossEffect.ToString());
            xw.WriteAttributeString("threed-gloss-effect", GlossThreeDEffect ? "true" : "false");
            xw.WriteAttributeString("sketching", Sketching ? "true" : "false");
            xw.WriteAttributeString("shaking-level", ShakingLevel.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("accuracy-level", AccuracyLevel.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("wrap-name-text", WrapNameText ? "true" : "false");
            xw.WriteAttributeString("wrap-other-text", WrapOtherTexts ? "true" : "false");
            xw.WriteAttributeString("wrapping-threshold", TextWrappingThreshold.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("cap-size", CapSize.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("rounding", RoundingModifier.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("padding", PaddingToString(Padding));
            xw.WriteAttributeString("field-padding", PaddingToString(FieldPadding));
            xw.WriteAttributeString("margin", PaddingToString(Margin));
            xw.WriteAttributeString("label-connectors", LabelConnectorsVisible ? "true" : "false");
            // Child elements follow all attributes, because XmlWriter accepts attributes only
            // before an element's content. The label connector and side borders are skipped when
            // null.
            border.Save(xw, "border");
            background.Save(xw);
            labelConnector?.Save(xw, "label-connector");
            LeftBorder?.Save(xw, "left-border");
            RightBorder?.Save(xw, "right-border");
            TopBorder?.Save(xw, "top-border");
            BottomBorder?.Save(xw, "bottom-border");
            nameStyle.Save(xw, "name-style");
            textStyle.Save(xw, "text-style");
            strongTextStyle.Save(xw, "strong-text-style");
            stereotypeTextStyle.Save(xw, "stereotype-style");
            taggedValueTextStyle.Save(xw, "tagged-value-style");
            partHeaderTextStyle.Save(xw, "part-header-style");
            foreach (ItemStyle alternate in alternateStyles)
            {
                // Each alternate's settings become the attributes and children of its own
                // "alternate-style" element, recursively for its own alternates.
                xw.WriteStartElement("alternate-style");
                alternate.Save(xw, false);
                xw.WriteEndElement();
            }
            if (wrapWithElement) xw.WriteEndElement();
        }

        /// <summary>Reads what Save wrote; what the element lacks keeps the default.</summary>
        public static ItemStyle FromXElement(XElement elem, string name, bool isReadOnly = false)
        {
            // Starts from a default style, so every missing attribute or element keeps the
            // constructor's value; a null element gives a default style.
            ItemStyle style = new ItemStyle(name);
            if (elem != null)
            {
                // Flags default differently. Shadow, text wrapping and label connectors count as
                // on unless the value is "false"; glow, 3D gloss and sketching count as off unless
                // it is "true".
                style.ShadowVisible = (string)elem.Attribute("shadow-visible") != "false";
                // An absent or unknown shadow type keeps Smooth.
                if (Enum.TryParse((string)elem.Attribute("shadow-type"), out ShadowType shadowType)) style.ShadowType = shadowType;
                // Writes the field directly, so reading does not go through the ShadowColor
                // setter.
                style.shadowColor = ColorFromString((string)elem.Attribute("shadow-color"), style.shadowColor);
                style.ShadowOffset = PointFromString((string)elem.Attribute("shadow-offset"), style.ShadowOffset);
                PointF shadowSize = PointFromString((string)elem.Attribute("shadow-size"), new PointF(style.ShadowSize.Width, style.ShadowSize.Height));
                style.ShadowSize = new SizeF(shadowSize.X, shadowSize.Y);
                style.ShadowRadius = IntFromString((string)elem.Attribute("shadow-radius"), style.ShadowRadius);
                style.GlowVisible = (string)elem.Attribute("glow-visible") == "true";
                style.GlowColor = ColorFromString((string)elem.Attribute("glow-color"), style.GlowColor);
                style.GlowRadius = IntFromString((string)elem.Attribute("glow-radius"), style.GlowRadius);
                PointF glowSize = PointFromString((string)elem.Attribute("glow-size"), new PointF(style.GlowSize.Width, style.GlowSize.Height));
                style.GlowSize = new SizeF(glowSize.X, glowSize.Y);
                style.GlowOffset = PointFromString((string)elem.Attribute("glow-offset"), style.GlowOffset);
                // Older files hold true or false.
                string gloss = (string)elem.Attribute("gloss-effect");
                // "false" maps to None. Any other value is parsed as a GlossEffectType name, and
                // Flat is kept when it does not parse.
                if (gloss == "false") style.GlossEffect = GlossEffectType.None;
                else if (Enum.TryParse(gloss, out GlossEffectType glossEffect)) style.GlossEffect = glossEffect;
                style.GlossThreeDEffect = (string)elem.Attribute("threed-gloss-effect") == "true";
                style.Sketching = (string)elem.Attribute("sketching") == "true";
                style.ShakingLevel = FloatFromString((string)elem.Attribute("shaking-level"), style.ShakingLevel);
                style.AccuracyLevel = FloatFromString((string)elem.Attribute("accuracy-level"), style.AccuracyLevel);
                style.WrapNameText = (string)elem.Attribute("wrap-name-text") != "false";
                style.WrapOtherTexts = (string)elem.Attribute("wrap-other-text") != "false";
                // A missing wrapping threshold or rounding reads as 0, which is also the default
                // of both.
                style.TextWrappingThreshold = IntFromString((string)elem.Attribute("wrapping-threshold"), 0);
                style.CapSize = FloatFromString((string)elem.Attribute("cap-size"), style.CapSize);
                style.RoundingModifier = IntFromString((string)elem.Attribute("rounding"), 0);
                style.Padding = PaddingFromString((string)elem.Attribute("padding"), style.Padding);
                style.FieldPadding = PaddingFromString((string)elem.Attribute("field-padding"), style.FieldPadding);
                style.Margin = PaddingFromString((string)elem.Attribute("margin"), style.Margin);
                style.LabelConnectorsVisible = (string)elem.Attribute("label-connectors") != "false";
                // Border, background, label connector and text styles pass the default already in
                // place as the second argument. The side borders pass null instead.
                style.border = ItemStyleBorder.FromXElement(elem.Element("border"), style.border);
                style.background = ItemStyleBackground.FromXElement(elem.Element("background"), style.background);
                style.labelConnector = ItemStyleBorder.FromXElement(elem.Element("label-connector"), style.labelConnector);
                style.LeftBorder = ItemStyleBorder.FromXElement(elem.Element("left-border"), null);
                style.RightBorder = ItemStyleBorder.FromXElement(elem.Element("right-border"), null);
                style.TopBorder = ItemStyleBorder.FromXElement(elem.Element("top-border"), null);
                style.BottomBorder = ItemStyleBorder.FromXElement(elem.Element("bottom-border"), null);
                style.nameStyle = TextStyle.FromXElement(elem.Element("name-style"), style.nameStyle);
                style.textStyle = TextStyle.FromXElement(elem.Element("text-style"), style.textStyle);
                style.strongTextStyle = TextStyle.FromXElement(elem.Element("strong-text-style"), style.strongTextStyle);
                style.stereotypeTextStyle = TextStyle.FromXElement(elem.Element("stereotype-style"), style.stereotypeTextStyle);
                style.taggedValueTextStyle = TextStyle.FromXElement(elem.Element("tagged-value-style"), style.taggedValueTextStyle);
                style.partHeaderTextStyle = TextStyle.FromXElement(elem.Element("part-header-style"), style.partHeaderTextStyle);
                // Alternates are read recursively, each under the name given here.
                foreach (XElement alternate in elem.Elements("alternate-style"))
                    style.alternateStyles.Add(FromXElement(alternate, name));
            }
            // Read-only state is applied only once every value is in place.
            style.isReadOnly = isReadOnly;
            return style;
        }

        /// <summary>"#AARRGGBB".</summary>
        internal static string ColorToString(Color color)
        {
            // ToArgb in 8 hex digits, alpha first. The default shadow color, alpha 80 over black,
            // becomes "#50000000".
            return "#" + color.ToArgb().ToString("X8", CultureInfo.InvariantCulture);
        }

        private static Color ColorFromString(string value, Color otherwise)
        {
            // An empty or missing value keeps the given color.
            return string.IsNullOrEmpty(value) ? otherwise : DrawingUtils.HexToColor(value);
        }

        /// <summary>
        /// "name;size;flags" with the size in the invariant culture: Arial 9 bold italic is
        /// "Arial;9;BI".
        /// </summary>
        internal static string FontToString(Font font)
        {
            return font.Name + ";" + font.Size.ToString(CultureInfo.InvariantCulture) + ";"
                + (font.Bold ? "B" : "") + (font.Italic ? "I" : "") + (font.Underline ? "U" : "") + (font.Strikeout ? "S" : "");
        }

        /// <summary>Reads what FontToString wrote; anything else gives Arial 10.</summary>
        internal static Font FontFromString(string value)
        {
            string[] parts = value?.Split(';');
            // Anything other than exactly three parts, null included, gives plain Arial 10. A size
            // that does not parse is read with 10 as the fallback value.
            if (parts == null || parts.Length != 3)
                return new Font(DefaultElementFontName, 10);
            FontStyle fontStyle = FontStyle.Regular;
            // The flags are looked for anywhere in the third part, case-sensitive: "BI" gives bold
            // italic and "" gives regular.
            if (parts[2].Contains('B')) fontStyle |= FontStyle.Bold;
            if (parts[2].Contains('I')) fontStyle |= FontStyle.Italic;
            if (parts[2].Contains('U')) fontStyle |= FontStyle.Underline;
            if (parts[2].Contains('S')) fontStyle |= FontStyle.Strikeout;
            return new Font(parts[0], FloatFromString(parts[1], 10), fontStyle);
        }

        private static PointF PointFromString(string value, PointF otherwise)
        {
            return string.IsNullOrEmpty(value) ? otherwise : ProjectXml.SimXmlReader.PointFromString(value);
        }

        private static string PaddingToString(Padding padding)
        {
            // Left, top, right, bottom: Padding(4) becomes "4,4,4,4".
            return string.Join(",", new[] { padding.Left, padding.Top, padding.Right, padding.Bottom }.Select(x => x.ToString(CultureInfo.InvariantCulture)));
        }

        private static Padding PaddingFromString(string value, Padding otherwise)
        {
            string[] parts = value?.Split(',');
            // A value without exactly four parts keeps the given padding. A part that does not
            // parse becomes 0, so "1,2,x,4" reads as 1, 2, 0, 4.
            if (parts == null || parts.Length != 4) return otherwise;
            return new Padding(IntFromString(parts[0], 0), IntFromString(parts[1], 0), IntFromString(parts[2], 0), IntFromString(parts[3], 0));
        }

        private static int IntFromString(string value, int otherwise)
        {
            // Parses in the invariant culture, allowing surrounding whitespace and a leading sign.
            // Any other input gives the given value.
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result) ? result : otherwise;
        }

        private static float FloatFromString(string value, float otherwise)
        {
            return GarreTix.Common.Utils.Parsers.ParseFloatInvariant(value, otherwise);
        }

        /// <summary>
        /// Turns a hue in degrees and a saturation and brightness from 0 to 1 into RGB. Chroma
        /// comes from saturation and brightness, x is the second component within the hue's 60
        /// degree sector, and m is added to all three channels.
        /// </summary>
        private static Color FromHsb(int alpha, float hue, float saturation, float brightness)
        {
            float chroma = (1 - Math.Abs(2 * brightness - 1)) * saturation;
            float x = chroma * (1 - Math.Abs(hue / 60f % 2 - 1));
            float m = brightness - chroma / 2;
            float r = 0, g = 0, b = 0;
            // Example: hue 0, saturation 1 and brightness 0.5 give chroma 1, x 0 and m 0, so the
            // first sector yields (255, 0, 0).
            if (hue < 60) { r = chroma; g = x; }
            else if (hue < 120) { r = x; g = chroma; }
            else if (hue < 180) { g = chroma; b = x; }
            else if (hue < 240) { g = x; b = chroma; }
            else if (hue < 300) { r = x; b = chroma; }
            else { r = chroma; b = x; }
            // Each channel is scaled to 0 to 255 and rounded to the nearest integer.
            return Color.FromArgb(alpha, (int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
        }

        public override string ToString()
        {
            return name;
        }
    }
}
