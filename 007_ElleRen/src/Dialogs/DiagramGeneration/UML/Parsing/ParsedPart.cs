/*
 * A name/value pair set by the constructor; the setters are private, so other classes can only
 * read it.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedPart
    {
        private string name;
        private string value;

        public string Name
        {
            get
            {
                return name;
            }
            private set
            {
                name = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
            private set
            {
                this.value = value;
            }
        }

        public ParsedPart(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Formats as name, colon, space, value, so a part named Color with value Red prints Color:
        /// Red.
        /// </summary>
        public override string ToString()
        {
            return Name + ": " + Value;
        }
    }
}
