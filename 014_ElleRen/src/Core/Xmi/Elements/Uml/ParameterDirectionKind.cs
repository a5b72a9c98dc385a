/*
 * Represents parameter directions as four shared instances. Each instance adds itself to a static
 * list when it is built, so Parse can turn trimmed text back into that same instance. Load reads
 * the text from a named XML attribute or child element, and Save writes the name back out as an
 * element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class ParameterDirectionKind
    {
        /// <summary>
        /// This list is declared before the four instances because static initializers run in text
        /// order. Placed after them, each constructor call would add to a null list.
        /// </summary>
        private static List<ParameterDirectionKind> items = new List<ParameterDirectionKind>();
        public static readonly ParameterDirectionKind In = new ParameterDirectionKind("in");
        public static readonly ParameterDirectionKind Inout = new ParameterDirectionKind("inout");
        public static readonly ParameterDirectionKind Out = new ParameterDirectionKind("out");
        public static readonly ParameterDirectionKind Return = new ParameterDirectionKind("return");

        private string name;
        public string Name
        {
            get { return name; }
        }

        public ParameterDirectionKind(string name)
        {
            items.Add(this);
            this.name = name;
        }

        /// <summary>
        /// Matching is case-sensitive after trimming, so " out " gives Out. Null or an unknown name
        /// gives null. If names repeat, the first registered instance wins, including instances
        /// made later through the public constructor.
        /// </summary>
        public static ParameterDirectionKind Parse(string name)
        {
            if (name == null) return null;
            name = name.Trim();
            foreach (ParameterDirectionKind kind in items)
            {
                if (kind.name == name) return kind;
            }

            return null;
        }

        public static ParameterDirectionKind Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
        }

        public void Save(XmlTextWriter xw, string elementName)
        {
            xw.WriteElementString(elementName, name);
        }
    }
}
