using System.Collections.Generic;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser
{
    /// <summary>
    /// The parts that the parser read from one source file, for the object-structure generators.
    /// </summary>
    public class ParsedFile
    {
        public string FileName { get; }

        public List<ParsedPart> Parts { get; }

        public ParsedFile(string fileName, List<ParsedPart> parts)
        {
            FileName = fileName;
            Parts = parts;
        }
    }
}
