using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser
{
    /// <summary>
    /// The text being parsed, the position in it, and the parts found so far. Units mark where they
    /// begin (Begin) and then either keep what they read (Commit, with a type to record a part) or
    /// go back (Rollback).
    /// </summary>
    public class ParserContext
    {
        private class Frame
        {
            public int Start;
            public List<ParsedPart> Parts = new List<ParsedPart>();
        }

        private readonly Stack<Frame> frames = new Stack<Frame>();

        public string Text { get; }

        public int Position { get; set; }

        public bool IsCaseInsensitive { get; }

        /// <summary>
        /// The quotes of the block being parsed; blocks that process quotes skip over them.
        /// </summary>
        public List<DefinitionUnits.Quote> Quotes { get; set; } = new List<DefinitionUnits.Quote>();

        /// <summary>
        /// The comments that gaps read (and record as parts).
        /// </summary>
        public Definitions.CommentDefinition Comments { get; set; }

        public char CurrentChar => Text[Position];

        public bool AtEnd => Position >= Text.Length;

        public ParserContext(string text, bool isCaseInsensitive)
        {
            Text = text;
            IsCaseInsensitive = isCaseInsensitive;
            frames.Push(new Frame());
        }

        /// <summary>
        /// The parts found at the outermost level.
        /// </summary>
        public List<ParsedPart> Parts => frames.Peek().Parts;

        public void Begin()
        {
            frames.Push(new Frame { Start = Position });
        }

        /// <summary>
        /// Keeps what was read since the matching Begin; its parts join the enclosing level.
        /// </summary>
        public void Commit()
        {
            Frame frame = frames.Pop();
            frames.Peek().Parts.AddRange(frame.Parts);
        }

        /// <summary>
        /// Keeps what was read since the matching Begin as one part of the type.
        /// </summary>
        public void Commit(UnitType type, bool isBlock)
        {
            Frame frame = frames.Pop();
            if (type == UnitType._Irrelevant)
                frames.Peek().Parts.AddRange(frame.Parts);
            else
                frames.Peek().Parts.Add(new ParsedPart(type, Text, frame.Start, Position - frame.Start, isBlock, frame.Parts));
        }

        /// <summary>
        /// The part that the last Commit with a type recorded at this level.
        /// </summary>
        public ParsedPart LastPart => frames.Peek().Parts.Count > 0 ? frames.Peek().Parts[frames.Peek().Parts.Count - 1] : null;

        public void Rollback()
        {
            Position = frames.Pop().Start;
        }

        public bool IsAt(string text)
        {
            return Position + text.Length <= Text.Length && string.Compare(Text, Position, text, 0, text.Length,
                IsCaseInsensitive ? System.StringComparison.OrdinalIgnoreCase : System.StringComparison.Ordinal) == 0;
        }

        public string GetCurrentLine()
        {
            int start = Position == 0 ? 0 : Text.LastIndexOf('\n', Position - 1) + 1;
            int end = Text.IndexOf('\n', Position);
            return Text.Substring(start, (end < 0 ? Text.Length : end) - start).TrimEnd('\r');
        }

        public string GetTextToLineEnd()
        {
            int end = Text.IndexOf('\n', Position);
            return Text.Substring(Position, (end < 0 ? Text.Length : end) - Position).TrimEnd('\r');
        }

        /// <summary>
        /// Moves past a comment of the language that starts at the position (a one-line comment up
        /// to the line end); false when none starts here.
        /// </summary>
        public bool SkipComment(out Definitions.CommentType type)
        {
            type = Definitions.CommentType.Standard;
            if (Comments == null)
                return false;
            foreach (var start in Comments.OneLineCommentStarts)
            {
                if (IsAt(start.Boundary))
                {
                    type = start.Type;
                    Position += GetTextToLineEnd().Length;
                    return true;
                }
            }
            foreach (var start in Comments.BoundedCommentStarts)
            {
                if (IsAt(start.Boundary))
                {
                    type = start.Type;
                    Position += start.Boundary.Length;
                    while (!AtEnd && !Comments.BoundedCommentEnds.Any(x => IsAt(x.Boundary)))
                        Position++;
                    Position += Comments.BoundedCommentEnds.FirstOrDefault(x => IsAt(x.Boundary))?.Boundary.Length ?? 0;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves past the end of the current line; false when there is no next line.
        /// </summary>
        public bool MoveToNextLine()
        {
            int end = Text.IndexOf('\n', Position);
            Position = end < 0 ? Text.Length : end + 1;
            return end >= 0;
        }
    }
}
