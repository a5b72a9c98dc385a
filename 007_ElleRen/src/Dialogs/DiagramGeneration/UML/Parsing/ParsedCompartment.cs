/*
 * Holds the fields of one compartment of a parsed box, in order, as a replaceable list.
 */
using System.Collections.Generic;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedCompartment
    {
        private List<ParsedField> fields = new List<ParsedField>();

        public List<ParsedField> Fields { get { return fields; } set { fields = value; } }
    }
}
