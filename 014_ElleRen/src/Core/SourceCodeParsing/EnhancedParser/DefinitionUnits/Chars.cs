/*
 * Single-character units: each opens a frame with Begin and tests the character at the position.
 * On a match it moves one character on and commits through Accept; otherwise Reject rolls back and
 * answers IsOptional.
 */
using System.Linq;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
    /// <summary>
    /// One character: one of those given, or a letter, digit or symbol where allowed.
    /// </summary>
    public class OneChar : Unit
    {
        private readonly char[] chars;

        public bool AllowLetters { get; set; }

        public bool AllowNumbers { get; set; }

        public bool AllowSymbols { get; set; }

        public OneChar(params char[] chars)
        {
            this.chars = chars;
        }

        public override bool Parse(ParserContext context)
        {
            context.Begin();
            if (context.AtEnd)
                return Reject(context);
            char c = context.CurrentChar;
            // Listed characters always match, and the flags add whole classes; AllowSymbols takes
            // punctuation too, so '.' and ',' match as well as '+'.
            if (!(chars.Contains(c) || AllowLetters && char.IsLetter(c) || AllowNumbers && char.IsDigit(c)
                || AllowSymbols && (char.IsSymbol(c) || char.IsPunctuation(c))))
                return Reject(context);
            context.Position++;
            return Accept(context);
        }
    }

    /// <summary>
    /// One character that is not one of those given.
    /// </summary>
    public class CharExcept : Unit
    {
        private readonly char[] chars;

        public CharExcept(params char[] chars)
        {
            this.chars = chars;
        }

        public override bool Parse(ParserContext context)
        {
            context.Begin();
            // At the end of the text there is no character, so both units reject there, even
            // CharExcept.
            if (context.AtEnd || chars.Contains(context.CurrentChar))
                return Reject(context);
            context.Position++;
            return Accept(context);
        }
    }
}
