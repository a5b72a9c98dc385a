/*
 * Stands in for an enum of UML visibility kinds as a class with four shared instances. Each
 * instance registers itself in a static list, and Parse looks names up in that list. Load and Save
 * convert between an instance and its XMI text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class VisibilityKind
    {
        private string name;

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// items is declared above the four instances so that it is initialised first. Each
        /// constructor call adds to it.
        /// </summary>
        private static List<VisibilityKind> items = new List<VisibilityKind>();

        public static readonly VisibilityKind Public = new VisibilityKind("public");
        public static readonly VisibilityKind Private = new VisibilityKind("private");
        public static readonly VisibilityKind Protected = new VisibilityKind("protected");
        public static readonly VisibilityKind Package = new VisibilityKind("package");

        public VisibilityKind(string name)
        {
            items.Add(this);
            this.name = name;
        }

        public static VisibilityKind Parse(string name)
        {
            if (name == null)
            {
                return null;
            }

            // Parse trims the text and then compares it exactly, so " public " returns Public,
            // while "Public" and unknown names return null. If two instances share a name, the
            // first one registered is returned.
            name = name.Trim();
            foreach (var obj in items)
            {
                if (obj.name == name)
                {
                    return obj;
                }
            }

            return null;
        }

        /// <summary>
        /// The file and owner arguments are not used. The value may be an attribute or a child
        /// element.
        /// </summary>
        public static VisibilityKind Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
        }

        public void Save(XmlTextWriter xw, string elementName)
        {
            xw.WriteElementString(elementName, name);
        }
    }
}
