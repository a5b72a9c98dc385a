using System;
using System.Linq;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
    /// <summary>
    /// This unit type matches the entire indented block starting from the current position, such as
    /// 
    /// Parent:
    ///     <<IndentedBlock> // this block
    ///     
    /// This will move the parser to the next block.
    /// </summary>
    public class IndentedBlock : Unit
    {
        public IndentedBlock(UnitType type)
        {
            this.type = type;
        }

        public override bool Parse(ParserContext context)
        {
            // The two nested scopes let the inner commit carry this unit's type while the outer
            // one closes the whole match.
            context.Begin(); // Beginning at 0
            context.Begin(); // Beginning at 1

            string line;
            int indent = 0;
            // Skips leading blank lines; the block's indent comes from the first non-blank line,
            // which is consumed here.
            do
            {
                line = context.GetCurrentLine();
                if (!context.MoveToNextLine())
                    break;
                indent = line.Length - line.TrimStart().Length;
            } while (string.IsNullOrWhiteSpace(line));

            while (context.Position < context.Text.Length)
            {
                string text = context.GetTextToLineEnd();
                int currentIndent = text.Length - text.TrimStart().Length;
                // Blank lines never end the block; with an indent of 4, the first non-blank line
                // indented by 2 stops it.
                if (text.Trim().Length > 0 && currentIndent < indent)
                {
                    break;
                }
                context.MoveToNextLine();

            }

            context.Commit(this.type, true); // Commit at 1
            context.Commit(); // Commit at 0
            // Always succeeds, even when the block is empty.
            return true;
        }

        public override string ToString()
        {
            return "<<" + this.type.ToString() + ">>";
        }
    }
}
