/*
 * Represents parameter effects as four shared instances. Each registers itself in a static list on
 * construction, so Parse can map trimmed text to the same instance. Load takes the text from a
 * named attribute or child element of the parent, and Save writes the name as an element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class ParameterEffectKind
    {
        /// <summary>
        /// This list must be declared above the instances, since static fields initialize top to
        /// bottom and the constructor adds to it.
        /// </summary>
        private static List<ParameterEffectKind> items = new List<ParameterEffectKind>();
        public static readonly ParameterEffectKind Create = new ParameterEffectKind("create");
        public static readonly ParameterEffectKind Read = new ParameterEffectKind("read");
        public static readonly ParameterEffectKind Update = new ParameterEffectKind("update");
        public static readonly ParameterEffectKind Delete = new ParameterEffectKind("delete");

        private string name;
        public string Name
        {
            get { return name; }
        }

        public ParameterEffectKind(string name)
        {
            items.Add(this);
            this.name = name;
        }

        /// <summary>
        /// Compares with ordinal ==, so " read " gives Read but "Read" gives null. Null input also
        /// gives null, and with duplicate names the earliest registered instance is returned.
        /// </summary>
        public static ParameterEffectKind Parse(string name)
        {
            if (name == null) return null;
            name = name.Trim();
            foreach (ParameterEffectKind kind in items)
            {
                if (kind.name == name) return kind;
            }

            return null;
        }

        public static ParameterEffectKind Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
        }

        public void Save(XmlTextWriter xw, string elementName)
        {
            xw.WriteElementString(elementName, name);
        }
    }
}
