/*
 * Stores one compartment entry: the raw text given at construction, plus name, type, visibility
 * and modifiers, which start null or empty and are filled in separately.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedField
    {
        private string text = null;
        private string name = null;
        private string type = null;
        private string visibility = null;

        public string Text { get { return text; } set { text = value; } }
        public string Name { get { return name; } set { name = value; } }
        public string Type { get { return type; } set { type = value; } }
        public string Visibility { get { return visibility; } set { visibility = value; } }

        private List<string> modifiers = new List<string>();

        public List<string> Modifiers { get { return modifiers; } set { modifiers = value; } }

        public ParsedField(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Returns the raw text rather than the parsed parts, so changes to Name or Type do not
        /// show here.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}
