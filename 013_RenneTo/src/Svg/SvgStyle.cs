using System;
using System.Drawing;
using System.Xml.Linq;
using RenneTo.Utils;
using ElleRen.Svg.Svg;

namespace RenneTo.Svg
{
    /// <summary>
    /// The painting properties of an element, from its presentation attributes, its "style"
    /// attribute or a css class rule. A property that is not given stays null and is inherited.
    /// </summary>
    public class SvgStyle
    {
        private static readonly string[] names = { "fill", "stroke", "stroke-width", "opacity", "fill-opacity", "stroke-opacity", "fill-rule", "stroke-linecap", "stroke-linejoin", "display" };

        public SvgFile Owner { get; set; }
        public string Fill { get; set; }
        public string Stroke { get; set; }
        public float? StrokeWidth { get; set; }
        public float? Opacity { get; set; }
        public float? FillOpacity { get; set; }
        public float? StrokeOpacity { get; set; }
        public string FillRule { get; set; }
        public string StrokeLineCap { get; set; }
        public string StrokeLineJoin { get; set; }
        public string Display { get; set; }

        public static SvgStyle FromXElement(SvgFile owner, XElement xelem)
        {
            SvgStyle style = new SvgStyle { Owner = owner };
            foreach (string name in names)
            {
                string value = XmlUtils.GetValue(xelem.Attribute(name));
                if (value != null) style.Set(name, value);
            }
            // The style attribute outranks the presentation attributes.
            style.SetDeclarations(XmlUtils.GetValue(xelem.Attribute("style")));
            return style;
        }

        /// <summary>
        /// Reads declarations such as "fill:#fff; stroke-width:2".
        /// </summary>
        public static SvgStyle Parse(SvgFile owner, string declarations)
        {
            SvgStyle style = new SvgStyle { Owner = owner };
            style.SetDeclarations(declarations);
            return style;
        }

        private void SetDeclarations(string declarations)
        {
            if (string.IsNullOrWhiteSpace(declarations)) return;
            foreach (string declaration in declarations.Split(';'))
            {
                int colon = declaration.IndexOf(':');
                if (colon > 0)
                    Set(declaration.Substring(0, colon).Trim(), declaration.Substring(colon + 1).Trim());
            }
        }

        private void Set(string name, string value)
        {
            switch (name)
            {
                case "fill": Fill = value; break;
                case "stroke": Stroke = value; break;
                case "stroke-width": StrokeWidth = SvgFile.ParseLength(value); break;
                case "opacity": Opacity = Parsers.ParseNullableFloatInvariant(value); break;
                case "fill-opacity": FillOpacity = Parsers.ParseNullableFloatInvariant(value); break;
                case "stroke-opacity": StrokeOpacity = Parsers.ParseNullableFloatInvariant(value); break;
                case "fill-rule": FillRule = value; break;
                case "stroke-linecap": StrokeLineCap = value; break;
                case "stroke-linejoin": StrokeLineJoin = value; break;
                case "display": Display = value; break;
            }
        }

        /// <summary>
        /// A new style with this style's values, and the given style's where this one has none.
        /// </summary>
        public SvgStyle Inherit(SvgStyle parent)
        {
            if (parent == null) return this;
            return new SvgStyle
            {
                Owner = Owner ?? parent.Owner,
                Fill = Fill ?? parent.Fill,
                Stroke = Stroke ?? parent.Stroke,
                StrokeWidth = StrokeWidth ?? parent.StrokeWidth,
                // Opacity multiplies down the tree instead of being replaced.
                Opacity = Opacity == null ? parent.Opacity : Opacity * (parent.Opacity ?? 1),
                FillOpacity = FillOpacity ?? parent.FillOpacity,
                StrokeOpacity = StrokeOpacity ?? parent.StrokeOpacity,
                FillRule = FillRule ?? parent.FillRule,
                StrokeLineCap = StrokeLineCap ?? parent.StrokeLineCap,
                StrokeLineJoin = StrokeLineJoin ?? parent.StrokeLineJoin,
                Display = Display
            };
        }

        /// <summary>
        /// The fill to paint with; SVG fills black when nothing is given, and null means none.
        /// </summary>
        public SvgFill GetFill()
        {
            return SvgFill.GetFill(Owner, Fill ?? Owner?.DefaultFill ?? "black");
        }

        public SvgFill GetStroke()
        {
            return SvgFill.GetFill(Owner, Stroke);
        }

        public float GetStrokeWidthValue(float defaultValue = 1)
        {
            return StrokeWidth ?? defaultValue;
        }

        /// <summary>
        /// The stroke colour when the stroke is one colour; otherwise the given default.
        /// </summary>
        public Color GetStrokeColor(Color defaultColor = default)
        {
            return GetStroke() is SvgSolidFill solid ? solid.Color : defaultColor;
        }

        public void SetUniformColor(string color)
        {
            if (Fill != null && !Fill.Equals("none", StringComparison.OrdinalIgnoreCase)) Fill = color;
            if (Stroke != null && !Stroke.Equals("none", StringComparison.OrdinalIgnoreCase)) Stroke = color;
        }
    }
}
