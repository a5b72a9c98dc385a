/*
 * Maps part names to parsed name/value parts and keeps nested groups; Get looks up a part's value
 * by name.
 */
using System.Collections.Generic;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedGroup
    {
        private Dictionary<string, ParsedPart> parts = new Dictionary<string, ParsedPart>();

        public Dictionary<string, ParsedPart> Parts
        {
            get
            {
                return parts;
            }
        }

        private List<ParsedGroup> subGroups = new List<ParsedGroup>();

        public List<ParsedGroup> SubGroups
        {
            get
            {
                return subGroups;
            }
        }

        /// <summary>
        /// Parts are keyed by name, so adding a second part with the same name throws, because
        /// Dictionary.Add rejects duplicate keys.
        /// </summary>
        public void AddPart(ParsedPart part)
        {
            Parts.Add(part.Name, part);
        }

        public void AddGroup(ParsedGroup group)
        {
            SubGroups.Add(group);
        }

        public bool Contains(string name)
        {
            return Parts.ContainsKey(name);
        }

        /// <summary>
        /// Returns an empty string, not null, when no part has that name.
        /// </summary>
        public string Get(string name)
        {
            if (Contains(name))
                return Parts[name].Value;
            else
                return "";
        }
    }
}
