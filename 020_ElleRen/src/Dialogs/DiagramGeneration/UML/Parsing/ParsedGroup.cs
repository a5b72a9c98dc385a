/*
 * Keeps named parts keyed by name, plus nested subgroups, and looks up a part's value by name.
 */
using System.Collections.Generic;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedGroup
    {
        Dictionary<string, ParsedPart> parts = new Dictionary<string, ParsedPart>();
        public Dictionary<string, ParsedPart> Parts
        {
            get { return parts; }
        }
        List<ParsedGroup> subGroups = new List<ParsedGroup>();
        public List<ParsedGroup> SubGroups
        {
            get { return subGroups; }
        }

        public ParsedGroup()
        {
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when a part with the same name is already
        /// present.
        /// </summary>
        public void AddPart(ParsedPart part)
        {
            parts.Add(part.Name, part);
        }

        public void AddGroup(ParsedGroup group)
        {
            subGroups.Add(group);
        }

        public bool Contains(string name)
        {
            return parts.ContainsKey(name);
        }

        /// <summary>
        /// Returns an empty string for an absent name, so a missing part and a part with an empty
        /// value look the same.
        /// </summary>
        public string Get(string name)
        {
            if (Contains(name))
                return parts[name].Value;

            return "";
        }
    }
}
