/*
 * An immutable name/value pair, since both setters are private and only the constructor assigns
 * them; ToString formats it as name, colon, space, value.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedPart
    {
        private string name;
        public string Name
        {
            get { return name; }
            private set { name = value; }
        }
        private string value;
        public string Value
        {
            get { return this.value; }
            private set { this.value = value; }
        }

        public ParsedPart(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public override string ToString()
        {
            return name + ": " + value;
        }
    }
}
