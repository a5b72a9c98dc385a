/*
 * Holds a table's top-level requirements and saves or loads them as a requirement-table element.
 * Each requirement child of that element carries its own subtree. Loading adds these items
 * straight to the list, so their Parent stays null, which marks them as top level.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Diagrams.Requirements
{
    [Serializable]
    public class RequirementTable
    {
        private List<Requirement> requirements = new List<Requirement>();

        public List<Requirement> Requirements
        {
            get { return requirements; }
            set { requirements = value; }
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("requirement-table");
            
            foreach (Requirement requirement in requirements)
            {
                requirement.Save(xw);
            }
            
            xw.WriteEndElement();
        }

        public static RequirementTable FromXElement(XElement xElement)
        {
            // A missing element yields an empty table, not null.
            if (xElement == null) return new RequirementTable();
            RequirementTable table = new RequirementTable();
            
            IEnumerable<XElement> xRequirements = xElement.Elements("requirement");
            foreach (XElement xRequirement in xRequirements)
            {
                table.requirements.Add(Requirement.FromXElement(xRequirement));
            }
            
            return table;
        }
    }
}
