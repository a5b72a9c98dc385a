using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Wrapper class for the UML <seealso href="http://www.omg.org/spec/UML/2.5/"/> ExpansionKind element.
    /// </summary>
    public class ExpansionKind
    {
        /// <summary>
        /// This must stay above the three items. Static initializers run in textual order, so
        /// moving it below would leave it null when their constructors call Add.
        /// </summary>
        static private List<ExpansionKind> items = new List<ExpansionKind>();

        #region Enumeration items

        /// <summary>
        /// Parallel
        /// </summary>
        public static readonly ExpansionKind Parallel = new ExpansionKind("parallel");

        /// <summary>
        /// Iterative
        /// </summary>
        public static readonly ExpansionKind Iterative = new ExpansionKind("iterative");

        /// <summary>
        /// Stream
        /// </summary>
        public static readonly ExpansionKind Stream = new ExpansionKind("stream");

        #endregion

        private string name;
        /// <summary>
        /// Name of the enumeration item.
        /// </summary>
        public string Name
        {
            get { return name; }
        }
        #region Constructors

        /// <summary>
        /// Every instance registers itself, including ones created outside this class. Parse
        /// returns the first registered match, so the built-in items win over later ones of the
        /// same name.
        /// </summary>
        public ExpansionKind(string name) { items.Add(this); this.name = name; }

        #endregion

        #region Loaders

        /// <summary>
        /// Parses a string into the enumeration item.
        /// </summary>
        /// <param name="name">String to parse.</param>
        /// <returns>Enumeration item.  If nothing matches, returns null.</returns>
        static public ExpansionKind Parse(string name)
        {
            if (name == null)
            {
                return null;
            }

            // Surrounding whitespace is trimmed, but the match is exact and case-sensitive: "
            // stream " gives Stream, "Stream" gives null.
            name = name.Trim();
            foreach (ExpansionKind ret in items)
            {
                if (ret.name == name) return ret;
            }

            return null;
        }

        /// <summary>
        /// Load the enumeration item.
        /// </summary>
        /// <param name="file">Loaded file containing element.</param>
        /// <param name="owner">Owning XmiElement.</param>
        /// <param name="parentElem">Parent XElement.</param>
        /// <param name="name">Name to look for.</param>
        /// <returns>Enumeration item.</returns>
        static public ExpansionKind Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
        }

        #endregion

        /// <summary>
        /// Save to the XmlTextWriter.
        /// </summary>
        /// <param name="xw">XmlTextWriter to write into.</param>
        /// <param name="elementName">Element name to save as.</param>
        public void Save(System.Xml.XmlTextWriter xw, string elementName)
        {
            xw.WriteElementString(elementName, this.name);
        }
    }
}
