using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Xml.Linq;
using System.Text;
using System.Drawing;
using ElleRen.Core.DiagramItems;


namespace ElleRen.Core.Projecting.Styles
{
    /// <summary>
    /// A named set of item styles keyed by style class or item type, with a fallback default style
    /// and XML load/save.
    /// </summary>
    public class StyleSet
    {
        private ItemStyle defaultStyle = new ItemStyle("Default");
        private Dictionary<StyleIdentifier, ItemStyle> styles = new Dictionary<StyleIdentifier, ItemStyle>();

        private string name;

        /// <summary>
        /// Default style set object.
        /// </summary>
        public static StyleSet Default { get { return defaultStyleSet; } }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get { return this.name; } set { this.name = value; } }

        /// <summary>
        /// Gets or sets the default style.
        /// </summary>
        /// <value>The default style.</value>
        public ItemStyle DefaultStyle
        {
            get { return this.defaultStyle; }
            set { this.defaultStyle = value; }
        }

        /// <summary>
        /// Gets or sets the styles dictionary.
        /// </summary>
        /// <value>The styles.</value>
        public Dictionary<StyleIdentifier, ItemStyle> Styles
        {
            get { return this.styles; }
            set { this.styles = value; }
        }

        /// <summary>The named colors of the set (its palette).</summary>
        public Dictionary<string, Color> Colors { get; set; } = new Dictionary<string, Color>();

        /// <summary>The file the set was loaded from or last saved to; null for a set not saved yet.</summary>
        public string FileName { get; set; }

        /// <summary>The named colour of the set, or the default when it has none of the name.</summary>
        public Color GetColor(string colorName, Color defaultColor)
        {
            return colorName != null && Colors.TryGetValue(colorName, out Color color) ? color : defaultColor;
        }

        /// <summary>The style of the style class (the named style), created when create is set and it has none.</summary>
        public ItemStyle GetStyleForClass(string className, bool create)
        {
            return GetStyle(new StyleIdentifier(className), create);
        }

        /// <summary>
        /// Puts the style under the new identifier in place of the old one; false, changing nothing,
        /// when another style already stands under the new identifier.
        /// </summary>
        public bool ReplaceStyle(StyleIdentifier oldIdentifier, ItemStyle style, StyleIdentifier newIdentifier)
        {
            if (!Equals(oldIdentifier, newIdentifier) && styles.ContainsKey(newIdentifier))
                return false;
            if (oldIdentifier != null) styles.Remove(oldIdentifier);
            styles[newIdentifier] = style;
            Version++;
            return true;
        }

        /// <summary>Raised by each change of the set's styles, so that drawings made with it know when to renew.</summary>
        public int Version { get; private set; }

        public void AddStyle(StyleIdentifier id, ItemStyle style)
        {
            style.Owner = this;
            this.styles[id] = style;
            Version++;
        }

        public void RemoveStyle(StyleIdentifier id)
        {
            if (this.styles.Remove(id))
                Version++;
        }

        public bool ContainsStyle(StyleIdentifier id)
        {
            return this.styles.ContainsKey(id);
        }

        /// <summary>The style of the identifier; with create, a missing one is added as a copy of the default style.</summary>
        public ItemStyle GetStyle(StyleIdentifier id, bool create = false)
        {
            if (this.styles.TryGetValue(id, out ItemStyle style))
                return style;
            if (!create)
                return null;
            style = new ItemStyle(id.GetDefaultStyleName(), this.defaultStyle);
            AddStyle(id, style);
            return style;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleSet"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public StyleSet(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleSet"/> class.
        /// </summary>
        /// <param name="styleSet">The style set object to be copied.</param>
        public StyleSet(StyleSet styleSet)
        {
            if (styleSet != null)
            {
                this.name = styleSet.name;
                // The copy constructor deep-copies every ItemStyle, so edits to the copy do not
                // reach the source. A null source gives a set with a null name and the initial
                // "Default" style.
                this.defaultStyle = new ItemStyle(styleSet.defaultStyle);
                foreach (KeyValuePair<StyleIdentifier, ItemStyle> kvp in styleSet.Styles)
                {
                    this.styles.Add(kvp.Key, new ItemStyle(kvp.Value));
                }
            }
        }


        /// <summary>
        /// Loads a style set from a file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public static StyleSet Load(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException();
            }
            StyleSet res;
            XElement xRoot = XElement.Load(fileName);
            // Only the "sim-style-set" root written by Save is accepted here. The "style-set"
            // element written by SaveElement has to be read through FromXElement instead.
            if (xRoot.Name == "sim-style-set")
            {
                res = StyleSet.FromXElement(xRoot);
                res.FileName = fileName;
            }
            else
            {
                throw new FileLoadException("The file has wrong format.");
            }
            return res;
        }

        /// <summary>
        /// Creates the style set object from an XElement.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <returns>the created style set object</returns>
        public static StyleSet FromXElement(XElement root)
        {
            if (root == null)
            {
                return null;
            }
            StyleSet res = new StyleSet("");

            // The name is null when the attribute is missing.
            res.name = GetValue(root.Attribute("name"));

            // Without a default-style element, the "Default" style from the field initializer is
            // kept.
            if (root.Element("default-style") != null)
            {
                res.defaultStyle = ItemStyle.FromXElement(root.Element("default-style").Element("style-definition"), "Default");
            }

            foreach (XElement xStyle in root.Elements())
            {
                if (xStyle.Name == "style")
                {
                    StereotypedType type = StereotypedType.FromXElement(xStyle.Element("item-type"));
                    string className = GetValue(xStyle.Attribute("class"));
                    ItemStyle itemStyle = ItemStyle.FromXElement(xStyle.Element("style-definition"), className);

                    StyleIdentifier si;
                    // A non-empty class name takes precedence over the item type as the dictionary
                    // key.
                    if (string.IsNullOrEmpty(className))
                    {
                        si = new StyleIdentifier(type);
                    }
                    else
                    {
                        si = new StyleIdentifier(className);
                    }
                    // Dictionary.Add throws ArgumentException if two style elements resolve to the
                    // same identifier.
                    res.styles.Add(si, itemStyle);
                }
            }

            return res;
        }

        private static string GetValue(XAttribute xAttribute)
        {
            if (xAttribute == null)
            {
                return null;
            }
            return xAttribute.Value;
        }

        /// <summary>
        /// Saves the style set as an XML element.
        /// </summary>
        /// <param name="xw">The XW object.</param>
        public void SaveElement(XmlWriter xw)
        {
            xw.WriteStartElement("style-set");
            SaveContent(xw);
            xw.WriteEndElement();

        }

        /// <summary>
        /// Saves the style set as a Xml documetnt.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void Save(string fileName)
        {
            FileName = fileName;
            using (XmlWriter xw = new XmlTextWriter(fileName, Encoding.UTF8))
            {
                xw.WriteStartElement("sim-style-set");
                xw.WriteAttributeString("version", "1.0");

                SaveContent(xw);

                xw.WriteEndElement();//sim-style-set
            }
        }

        private void SaveContent(XmlWriter xw)
        {
            xw.WriteAttributeString("name", name);
            xw.WriteStartElement("default-style");
            this.defaultStyle.Save(xw, true);
            xw.WriteEndElement();//default

            foreach (KeyValuePair<StyleIdentifier, ItemStyle> kvp in styles)
            {
                xw.WriteStartElement("style");
                xw.WriteAttributeString("class", kvp.Key.ClassName);
                if (kvp.Key.Type != null)
                {
                    kvp.Key.Type.Save(xw);
                }
                kvp.Value.Save(xw, true);
                xw.WriteEndElement();//style
            }
        }

        /// <summary>
        /// Gets the item style of the style set for the item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>the item style</returns>
        public ItemStyle GetStyleFor(AbstractDiagramItem item)
        {
            // Lookup order is: style class, then the item type with flags (true, true), (false,
            // true) and (true, false), then a scan of type keys. The default style is returned
            // only when none of these matches.
            ItemStyle itemStyle = defaultStyle;

            StyleIdentifier si = new StyleIdentifier(item.StyleClass);
            if (styles.ContainsKey(si))
            {
                return styles[si];
            }

            StyleIdentifier siDetailed = new StyleIdentifier(item.GetItemType(true, true));

            if (styles.ContainsKey(siDetailed))
            {
                return styles[siDetailed];
            }

            StyleIdentifier siMedium = new StyleIdentifier(item.GetItemType(false, true));
            if (styles.ContainsKey(siMedium))
            {
                return styles[siMedium];
            }

            StyleIdentifier siBasic = new StyleIdentifier(item.GetItemType(true, false));
            if (styles.ContainsKey(siBasic))
            {
                return styles[siBasic];
            }

            // In the scan, a key whose stereotype the item has wins at once. A key for the type
            // with no stereotype is only remembered, and a later such key replaces it. Which one
            // is kept depends on Dictionary enumeration order.
            foreach (var key in styles.Keys)
            {
                if (key.Type != null && key.Type.Type == item.GetType())
                {
                    if (string.IsNullOrEmpty(key.Type.Stereotype))
                    {
                        itemStyle = this.styles[key];
                    }
                    else if (item.Stereotypes.Contains(key.Type.Stereotype))
                    {
                        itemStyle = this.styles[key];
                        break;
                    }
                }
            }
            return itemStyle;
        }

        /// <summary>
        /// The style of a field (a table cell, say): its style class's when the set has one, else
        /// the default style.
        /// </summary>
        public ItemStyle GetStyleForField(IStyleable field)
        {
            if (!string.IsNullOrEmpty(field?.StyleClass) && styles.TryGetValue(new StyleIdentifier(field.StyleClass), out ItemStyle style))
                return style;
            return defaultStyle;
        }

        /// <summary>
        /// A field's style made from its element's: the element's text style for the name and the
        /// text, marked as default, and the element's field padding.
        /// </summary>
        public ItemStyle GetDefaultStyleForField(ItemStyle elementStyle)
        {
            ItemStyle result = new ItemStyle(ItemStyle.EmptyStyle);
            result.NameStyle = new TextStyle(elementStyle.TextStyle) { UseDefaultStyle = true };
            result.TextStyle = new TextStyle(elementStyle.TextStyle) { UseDefaultStyle = true };
            result.Padding = elementStyle.FieldPadding;
            return result;
        }

        /// <summary>
        /// One shared instance is returned by Default, so changes made through it are seen by every
        /// caller.
        /// </summary>
        private static readonly StyleSet defaultStyleSet = CreateDefaultStyleSet();

        /// <summary>
        /// Each call builds a new set. Only UmlComment items get a style beyond the default.
        /// </summary>
        public static StyleSet CreateDefaultStyleSet()
        {
            StyleSet res = new StyleSet("Default");
            res.styles.Add(new StyleIdentifier(new StereotypedType(typeof(DiagramItems.UmlObjects.UmlComment), null)),
                new ItemStyle("CommentStyle")
                {
                    BackgroundColor = Color.Gold,
                    BackgroundColor2 = Color.LightYellow,
                    BackgroundType = BackgroundType.ForwardDiagonalGradient,
                    Border = new ItemStyleBorder { BorderColor = Color.Orange, BorderWidth = 1 }
                });
            return res;
        }

    }



}
