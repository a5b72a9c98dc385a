/*
 * Pairs a name string with a NameType; the one-argument constructor leaves Type at the enum's
 * default value.
 */
using System;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedName
    {
        public string Name
        {
            get;
            set;
        }

        public NameType Type
        {
            get;
            set;
        }

        public ParsedName(string name)
        {
            this.Name = name;
        }

        public ParsedName(string name, NameType type) : this(name)
        {
            this.Type = type;
        }
    }
}
