using System.Collections.Generic;
using ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser
{
    /// <summary>
    /// What may stand in a block of one type (a file, a namespace body, a class body ...): the
    /// sequences tried in order, and the quotes whose text no block end is looked for in.
    /// </summary>
    public class BlockDefinition
    {
        public UnitType Type { get; set; }

        public List<Quote> Quotes { get; set; } = new List<Quote>();

        public List<Sequence> Sequences { get; set; } = new List<Sequence>();

        /// <summary>
        /// Comments in the block, tried before the sequences; what they read is passed over.
        /// </summary>
        public List<Unit> Comments { get; set; } = new List<Unit>();

        public BlockDefinition(UnitType type)
        {
            Type = type;
        }
    }
}
