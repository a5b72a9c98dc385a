/*
 * Holds the output of one parse: the SourceCodeParser that produced it and the parsed units in the
 * order they were added.
 */
using System.Collections.Generic;

namespace ElleRen.SourceCodeParsing.DefaultParser
{
    public class ParsedResult
    {
        SourceCodeParser parsedBy;

        /// <summary>
        /// Starts empty; the setter replaces the whole list rather than merging into it.
        /// </summary>
        List<ParsedUnit> parsedUnits = new List<ParsedUnit>();

        public SourceCodeParser ParsedBy
        {
            get
            {
                return parsedBy;
            }

            set
            {
                parsedBy = value;
            }
        }

        public List<ParsedUnit> ParsedUnits
        {
            get
            {
                return parsedUnits;
            }

            set
            {
                parsedUnits = value;
            }
        }

        public ParsedResult(SourceCodeParser parsedBy)
        {
            this.parsedBy = parsedBy;
        }
    }
}
