/*
 * Keeps a registry of named verdict values as shared instances, parses them from XMI by trimmed,
 * case-sensitive name and writes them back as an element holding the name.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class VerdictKind
    {
        /// <summary>
        /// Declared before the four static instances because static initializers run in textual
        /// order, so the list already exists when each constructor adds to it.
        /// </summary>
        private static readonly List<VerdictKind> items = new();
        public static readonly VerdictKind Error = new VerdictKind("error");
        public static readonly VerdictKind Fail = new VerdictKind("fail");
        public static readonly VerdictKind Inconclusive = new VerdictKind("inconclusive");
        public static readonly VerdictKind Pass = new VerdictKind("pass");
        private string name;

        public string Name
        {
            get => name;
        }

        public VerdictKind(string name)
        {
            // Every instance constructed becomes matchable by Parse; for duplicate names, the
            // earliest registered wins.
            items.Add(this);
            this.name = name;
        }

        public static VerdictKind? Parse(string? name)
        {
            if (name == null)
                return null;

            name = name.Trim();

            // For example, " pass " matches Pass, while "Pass" returns null.
            foreach (VerdictKind kind in items)
            {
                if (kind.name == name)
                    return kind;
            }

            return null;
        }

        public static VerdictKind? Load(XmiFile @file, XmiElement owner, XElement parentElem, string name)
        {
            return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
        }

        public void Save(System.Xml.XmlTextWriter xw, string elementName)
        {
            // Writes the name as the text of an element called elementName.
            xw.WriteElementString(elementName, name);
        }
    }
}
