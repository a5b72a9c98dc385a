/*
 * Reads white space and comments in a loop: each character that IsGapChar accepts moves the
 * position on, otherwise ReadComment tries a comment of the language and records it as a part, and
 * the loop stops where neither reads. OneLineGap narrows the gap characters, which also turns
 * comment reading off.
 */
namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
    /// <summary>
    /// White space, line ends included: at least one character unless optional.
    /// </summary>
    public class Gap : Unit
    {
        public static readonly Gap Instance = new Gap();

        protected Gap()
        {
        }

        protected virtual bool IsGapChar(char c)
        {
            return char.IsWhiteSpace(c);
        }

        public override bool Parse(ParserContext context)
        {
            int start = context.Position;
            while (!context.AtEnd)
            {
                if (IsGapChar(context.CurrentChar))
                    context.Position++;
                else if (!ReadComment(context))
                    break;
            }
            // No frame is opened here: a failed gap has read nothing, and comment parts join the
            // caller's level directly.
            return context.Position > start || IsOptional;
        }

        /// <summary>
        /// Reads a comment of the language at the position and records it as a part.
        /// </summary>
        private bool ReadComment(ParserContext context)
        {
            // A gap that excludes line ends reads no comments, since a one-line comment runs up to
            // the line end.
            if (!IsGapChar('\n'))
                return false;
            context.Begin();
            if (!context.SkipComment(out Definitions.CommentType commentType))
            {
                context.Rollback();
                return false;
            }
            // false: a comment part is never a block.
            context.Commit(CommentType(commentType), false);
            return true;
        }

        private static UnitType CommentType(Definitions.CommentType type)
        {
            // Documentation comments get their own part type; every other comment type becomes
            // Comment.
            return type == Definitions.CommentType.Documentation ? UnitType.DocumentationComment : UnitType.Comment;
        }

        public override string ToString()
        {
            return IsOptional ? "_?" : "_";
        }
    }

    /// <summary>
    /// Spaces and tabs within one line.
    /// </summary>
    public class OneLineGap : Gap
    {
        public new static readonly OneLineGap Instance = new OneLineGap();

        protected override bool IsGapChar(char c)
        {
            return c == ' ' || c == '\t';
        }
    }

    public class OptionalOneLineGap : OneLineGap
    {
        public new static readonly OptionalOneLineGap Instance = new OptionalOneLineGap();

        public OptionalOneLineGap()
        {
            IsOptional = true;
        }
    }
}
