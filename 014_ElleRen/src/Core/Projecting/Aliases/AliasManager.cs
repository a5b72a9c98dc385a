/*
 * Keeps a project's alias groups, keyed by name, and writes and reads them as one "alias-groups"
 * element holding one "alias-group" per group. Load rebuilds the dictionary through AddGroup, so
 * it keeps the same first-name-wins rule as callers do.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Projecting.Aliases
{
    /// <summary>
    /// The alias groups of a project, by name; saved with the project ("alias-groups").
    /// </summary>
    public class AliasManager
    {
        public Dictionary<string, AliasGroup> Groups { get; } = new Dictionary<string, AliasGroup>();

        /// <summary>Adds the group; a group of the same name stays as it is.</summary>
        public void AddGroup(AliasGroup group)
        {
            // The key is the name at the time of adding; renaming a group later does not change
            // its key.
            if (group != null && !Groups.ContainsKey(group.Name))
                Groups.Add(group.Name, group);
        }

        public void RemoveGroup(AliasGroup group)
        {
            // Another group object that only shares the name is left in place.
            if (group != null && Groups.TryGetValue(group.Name, out AliasGroup known) && known == group)
                Groups.Remove(group.Name);
        }

        public void Save(XmlWriter xw)
        {
            xw.WriteStartElement("alias-groups");
            foreach (AliasGroup group in Groups.Values)
            {
                xw.WriteStartElement("alias-group");
                xw.WriteAttributeString("name", group.Name);
                if (!string.IsNullOrEmpty(group.Description)) xw.WriteAttributeString("description", group.Description);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        public void Load(XElement elem)
        {
            // Clearing first means a null element leaves no groups.
            Groups.Clear();
            if (elem == null) return;
            // A missing name becomes "", and a repeated name keeps the first group read.
            foreach (XElement group in elem.Elements("alias-group"))
                AddGroup(new AliasGroup((string)group.Attribute("name") ?? "") { Description = (string)group.Attribute("description") });
        }
    }
}
