using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using RenneTo.Utils;
using ElleRen.Svg.Svg;

namespace RenneTo.Svg
{
    /// <summary>
    /// A parsed SVG document: its size, view box, definitions (gradients, clip paths, css classes)
    /// and drawing elements, with the text it was read from.
    /// </summary>
    public class SvgFile
    {
        public static readonly XNamespace svgNamespace = "http://www.w3.org/2000/svg";

        /// <summary>
        /// The svg element as XML text, without a declaration, so it can be written inside other XML.
        /// </summary>
        public string Data { get; private set; }
        public float Width { get; set; }
        public float Height { get; set; }
        /// <summary>
        /// Empty when the document has no viewBox attribute.
        /// </summary>
        public RectangleF ViewBox { get; set; }
        public Defs Defs { get; } = new Defs();
        public List<SvgElement> Elements { get; } = new List<SvgElement>();
        /// <summary>
        /// The fill of elements that name none; SetUniformColor changes it too.
        /// </summary>
        public string DefaultFill { get; set; } = "black";

        public static SvgFile Load(string fileName)
        {
            return Load(File.ReadAllBytes(fileName));
        }

        public static SvgFile Load(byte[] data)
        {
            using (var reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
            {
                return Load(XDocument.Parse(reader.ReadToEnd()).Root);
            }
        }

        public static SvgFile Load(XElement root)
        {
            SvgFile file = new SvgFile { Data = root.ToString() };
            file.Width = ParseLength(XmlUtils.GetValue(root.Attribute("width")));
            file.Height = ParseLength(XmlUtils.GetValue(root.Attribute("height")));
            List<float> box = ParseNumbers(XmlUtils.GetValue(root.Attribute("viewBox")));
            if (box.Count == 4)
                file.ViewBox = new RectangleF(box[0], box[1], box[2], box[3]);

            // Definitions are read first, wherever they stand, so that fills and classes resolve
            // while the elements are read.
            foreach (XElement def in root.Descendants())
                file.ReadDefinition(def);

            foreach (XElement child in root.Elements())
            {
                SvgElement element = SvgElement.FromXElement(file, child);
                if (element != null)
                    file.Elements.Add(element);
            }
            return file;
        }

        private void ReadDefinition(XElement element)
        {
            string id = XmlUtils.GetValue(element.Attribute("id"));
            switch (element.Name.LocalName)
            {
                case "linearGradient":
                    if (id != null) Defs.Definitions[id] = ElleRen.Svg.Svg.SvgLinearGradient.FromXElement(this, element);
                    break;
                case "radialGradient":
                    if (id != null) Defs.Definitions[id] = SvgRadialGradient.FromXElement(this, element);
                    break;
                case "clipPath":
                    SvgClipPath clip = SvgClipPath.FromXElement(this, element);
                    clip.Id = id;
                    if (id != null) Defs.Definitions[id] = clip;
                    break;
                case "style":
                    ReadStyleSheet(element.Value);
                    break;
            }
        }

        /// <summary>
        /// Reads rules such as ".a, .b { fill: #fff; }"; only class selectors are kept.
        /// </summary>
        private void ReadStyleSheet(string css)
        {
            foreach (string rule in css.Split('}'))
            {
                string[] parts = rule.Split('{');
                if (parts.Length != 2) continue;
                foreach (string selector in parts[0].Split(','))
                {
                    string name = selector.Trim();
                    if (name.StartsWith("."))
                        Defs.Styles[name.Substring(1)] = SvgStyle.Parse(this, parts[1]);
                }
            }
        }

        /// <summary>
        /// Splits a list separated by white space or commas; null gives an empty list.
        /// </summary>
        public static List<string> GetStringList(string value)
        {
            if (value == null) return new List<string>();
            return value.Split(new[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// Gives every painted fill and stroke of the document the one colour.
        /// </summary>
        public void SetUniformColor(Color color)
        {
            string value = Colors.GetHexColor(color);
            DefaultFill = value;
            foreach (SvgStyle style in Defs.Styles.Values)
                style.SetUniformColor(value);
            SetUniformColor(Elements, value);
        }

        private static void SetUniformColor(IEnumerable<SvgElement> elements, string color)
        {
            foreach (SvgElement element in elements)
            {
                element.Style?.SetUniformColor(color);
                if (element is SvgGroup group)
                    SetUniformColor(group.Elements, color);
            }
        }

        /// <summary>
        /// The area the drawing uses: the view box, else the width and height, else the union of
        /// the elements' bounds.
        /// </summary>
        public RectangleF GetBounds()
        {
            if (ViewBox.Width > 0 && ViewBox.Height > 0) return ViewBox;
            if (Width > 0 && Height > 0) return new RectangleF(0, 0, Width, Height);
            return GetElementsBounds(Elements);
        }

        internal static RectangleF GetElementsBounds(IEnumerable<SvgElement> elements)
        {
            RectangleF result = RectangleF.Empty;
            foreach (SvgElement element in elements)
            {
                RectangleF b = element.GetBounds();
                result = result.IsEmpty ? b : RectangleF.Union(result, b);
            }
            return result;
        }

        /// <summary>
        /// Lengths such as "24", "24px" or "2.5pt"; a percentage or no value gives 0.
        /// </summary>
        internal static float ParseLength(string value)
        {
            if (string.IsNullOrWhiteSpace(value) || value.Contains("%")) return 0;
            return Parsers.ParseFloatInvariant(value.Trim().TrimEnd('p', 'x', 't', 'm', 'c', 'i', 'n', 'e'), 0);
        }

        internal static List<float> ParseNumbers(string value)
        {
            return GetStringList(value).Select(s => Parsers.ParseFloatInvariant(s, 0)).ToList();
        }
    }
}
