/*
 * Holds one compartment entry: always its raw text, and optionally a parsed name, type, visibility
 * and modifiers. UmlCreationStrategy treats an empty Name as meaning only the raw text is
 * available and parses that text instead.
 */
using System.Collections.Generic;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedField
    {
        private string text;
        private string name;
        private string type;
        private string visibility;
        private List<string> modifiers = new List<string>();

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }
        public List<string> Modifiers
        {
            get { return modifiers; }
            set { modifiers = value; }
        }

        public ParsedField(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Returns the raw text only and ignores the structured properties; the state branch of
        /// UmlCreationStrategy parses this string.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}
