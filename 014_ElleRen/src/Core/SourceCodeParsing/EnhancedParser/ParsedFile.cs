using System.Collections.Generic;
using ElleRen.Core.DiagramItems.UmlObjects;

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

        /// <summary>
        /// The parts read from a code artifact's text (the smart parser's); the generators link the
        /// elements they make of the parts to the artifact.
        /// </summary>
        public ParsedFile(UmlArtifact artifact, List<ParsedPart> parts) : this(artifact?.Name, parts)
        {
            Artifact = artifact;
        }

        /// <summary>The code artifact that holds the parsed text; null for a file.</summary>
        public UmlArtifact Artifact { get; }
    }
}
