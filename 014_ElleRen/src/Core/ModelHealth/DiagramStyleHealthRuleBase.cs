/*
 * Helpers for style health rules that check whether text stays readable against its background.
 * They produce display names for style classes and element types, the set of text styles an
 * element actually shows, and the background colours that text may sit on. Contrast is computed
 * with the WCAG 2 relative-luminance and contrast-ratio formulas. Translucent background colours
 * are first blended onto white, and GetRequiredContrastRatio picks the normal or large-text
 * minimum from settings, so a derived rule can compare each text colour against each background
 * and report both colours with FormatColor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.ModelHealth
{
    public abstract class DiagramStyleHealthRuleBase : DiagramLayoutHealthRuleBase
    {
        protected DiagramStyleHealthRuleBase(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        /// <summary>
        /// Fixes the category for every rule derived from this base.
        /// </summary>
        public override ModelHealthCategory Category => ModelHealthCategory.Diagram;

        /// <summary>
        /// The placeholders separate three cases: a null element, an element without a style class
        /// (shown as local style), and a class whose ToString is blank. The cast assumes the
        /// element implements IStyleable; an element that does not throws InvalidCastException.
        /// </summary>
        protected string GetStyleClassName(IConcreteDiagramElement element)
        {
            if (element == null)
            {
                return "<unknown>";
            }

            if (((IStyleable)element).StyleClass == null)
            {
                return "<local style>";
            }

            string name = ((IStyleable)element).StyleClass.ToString();

            if (string.IsNullOrWhiteSpace(name))
            {
                return "<unnamed style class>";
            }

            return name;
        }

        /// <summary>
        /// Prefers the model element's type name, such as UmlTransition, over the concrete diagram
        /// item type.
        /// </summary>
        protected string GetElementTypeName(IConcreteDiagramElement element)
        {
            if (element == null)
            {
                return "<unknown>";
            }

            if (element.ModelElement != null)
            {
                return element.ModelElement.GetType().Name;
            }

            return element.GetType().Name;
        }

        /// <summary>
        /// This is an iterator, so nothing runs until the result is enumerated. Name, text and
        /// part-header styles are yielded whenever they are set. Stereotype and tagged-value styles
        /// are yielded only when those labels are displayed and non-empty, because otherwise that
        /// text is not drawn. When style is non-null, element must not be null.
        /// </summary>
        protected IEnumerable<NamedTextStyle> GetTextStyles(IConcreteDiagramElement element, ItemStyle style)
        {
            if (style == null)
            {
                yield break;
            }

            if (style.NameStyle != null)
            {
                yield return new NamedTextStyle("Name", style.NameStyle);
            }

            if (style.TextStyle != null)
            {
                yield return new NamedTextStyle("Text", style.TextStyle);
            }

            if (style.StereotypeTextStyle != null &&
                element.AreStereotypesDisplayed &&
                ((IStereotypable)element).Stereotypes.Count > 0)
            {
                yield return new NamedTextStyle("Stereotype", style.StereotypeTextStyle);
            }

            if (style.TaggedValueTextStyle != null &&
                element.AreTaggedValuesDisplayed &&
                ((ITaggedValuable)element.ModelElement).TaggedValues.Count > 0)
            {
                yield return new NamedTextStyle("Tagged value", style.TaggedValueTextStyle);
            }

            if (style.PartHeaderTextStyle != null)
            {
                yield return new NamedTextStyle("Part header", style.PartHeaderTextStyle);
            }
        }

        /// <summary>
        /// Without a visible background the text is treated as sitting on white. A solid background
        /// yields only its first colour. Any other background type yields each colour with nonzero
        /// alpha blended over white, or the blended BackgroundColor when there are no colours. If
        /// every colour is fully transparent, the list is empty.
        /// </summary>
        protected List<Color> GetBackgroundColors(ItemStyle style)
        {
            if (style?.Background == null || !style.Background.IsVisible)
            {
                return new List<Color>
                {
                    Color.White
                };
            }

            if (style.Background.BackgroundType == BackgroundType.Solid)
            {
                return new List<Color>
                {
                    style.Background.Colors.FirstOrDefault()
                };
            }

            return style.Background.Colors == null || style.Background.Colors.Count == 0
                ? new List<Color>
                {
                    CompositeOverWhite(style.Background.BackgroundColor)
                }
                : style.Background.Colors
                    .Where(x => x.A > 0)
                    .Select(CompositeOverWhite)
                    .ToList();
        }

        /// <summary>
        /// Applies standard alpha blending onto an opaque white backdrop. For example, blue
        /// (0,0,255) with alpha 128 gives alpha ≈ 0.502: red and green become 255 × 0.498 ≈ 127,
        /// and blue stays 255, so the result is (127,127,255).
        /// </summary>
        protected Color CompositeOverWhite(Color color)
        {
            if (color.A >= 255)
            {
                return color;
            }

            double alpha = color.A / 255.0;

            int red = ClampToByte(color.R * alpha + 255.0 * (1.0 - alpha));
            int green = ClampToByte(color.G * alpha + 255.0 * (1.0 - alpha));
            int blue = ClampToByte(color.B * alpha + 255.0 * (1.0 - alpha));

            return Color.FromArgb(255, red, green, blue);
        }

        private int ClampToByte(double value)
        {
            // Rounds to the nearest integer, then clamps, so small floating-point overshoot cannot
            // produce an invalid channel value.
            return Math.Max(0, Math.Min(255, (int)Math.Round(value)));
        }

        /// <summary>
        /// The ratio runs from 1, for identical luminance, to 21. Black against white gives (1 +
        /// 0.05) / (0 + 0.05) = 21. Argument order does not matter.
        /// </summary>
        protected double GetContrastRatio(Color first, Color second)
        {
            double firstLuminance = GetRelativeLuminance(first);
            double secondLuminance = GetRelativeLuminance(second);

            double lighter = Math.Max(firstLuminance, secondLuminance);
            double darker = Math.Min(firstLuminance, secondLuminance);

            return (lighter + 0.05) / (darker + 0.05);
        }

        /// <summary>
        /// Each channel is converted from sRGB to linear light before the channels are weighted,
        /// with green weighted heaviest. Alpha is ignored, so callers should pass opaque colours,
        /// such as those returned by CompositeOverWhite.
        /// </summary>
        protected double GetRelativeLuminance(Color color)
        {
            double red = GetLinearColorComponent(color.R / 255.0);
            double green = GetLinearColorComponent(color.G / 255.0);
            double blue = GetLinearColorComponent(color.B / 255.0);

            return 0.2126 * red + 0.7152 * green + 0.0722 * blue;
        }

        private double GetLinearColorComponent(double value)
        {
            // Values at or below the WCAG sRGB threshold use the linear segment, and values above
            // it use the 2.4 power curve.
            if (value <= 0.03928)
            {
                return value / 12.92;
            }

            return Math.Pow((value + 0.055) / 1.055, 2.4);
        }

        /// <summary>
        /// Text counts as large at size 18 or more, or when bold at size 14 or more, measured in
        /// the font's own size units. Without a font, the text counts as normal.
        /// </summary>
        protected bool IsLargeText(TextStyle textStyle)
        {
            if (textStyle?.Font == null)
            {
                return false;
            }

            return textStyle.Font.Size >= 18f || (textStyle.Font.Bold && textStyle.Font.Size >= 14f);
        }

        /// <summary>
        /// A null style or a missing font falls back to the normal-text minimum.
        /// </summary>
        protected double GetRequiredContrastRatio(TextStyle textStyle)
        {
            if (!IsLargeText(textStyle))
            {
                return Settings.MinimumTextContrastRatio;
            }

            return Settings.MinimumLargeTextContrastRatio;
        }

        /// <summary>
        /// Alpha is dropped, so Color.FromArgb(255,0,128) gives "#FF0080".
        /// </summary>
        protected string FormatColor(Color color)
        {
            return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }

        protected class NamedTextStyle
        {
            public string Name { get; }

            public TextStyle TextStyle { get; }

            public NamedTextStyle(string name, TextStyle textStyle)
            {
                Name = name;
                TextStyle = textStyle;
            }
        }
    }
}
