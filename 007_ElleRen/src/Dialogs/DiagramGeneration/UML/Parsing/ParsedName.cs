/*
 * Pairs a name string with its NameType; the one-argument constructor leaves Type at its default
 * value.
 */
using System;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedName
    {
        public string Name { get; set; }
        public NameType Type { get; set; }

        public ParsedName(string name)
        {
            Name = name;
        }
        public ParsedName(string name, NameType type) : this(name) { Type = type; }
    }
}
