using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.Projecting.Stereotypes
{
    /// <summary>Reads the stereotypes that a "stereotypes" element lists by name (as ElementDefinition.SaveStereotypes writes them).</summary>
    public static class StereotypeUtils
    {
        /// <summary>The stereotypes of the element's "stereotype" children; none for a missing element.</summary>
        public static List<Stereotype> GetStereotypesFromXElement(XElement element)
        {
            if (element == null) return new List<Stereotype>();
            return element.Elements("stereotype").Select(x => (string)x.Attribute("name"))
                .Where(name => !string.IsNullOrEmpty(name)).Select(name => new Stereotype(name)).ToList();
        }
    }
}
