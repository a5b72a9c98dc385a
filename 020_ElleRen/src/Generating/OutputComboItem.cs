/*
 * Pairs a GeneratedOutputType with a display label. ToString returns only the label, so a list
 * that displays items through ToString shows the text, while Type carries the chosen output kind.
 */
using System;

namespace ElleRen.Generating
{
    public class OutputComboItem
    {
        private GeneratedOutputType type;
        private string text;

        public GeneratedOutputType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        public OutputComboItem(GeneratedOutputType type, string text)
        {
            this.type = type;
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }

    }
}
