using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ElleRen.Core.SourceCodeParsing.Definitions;
using ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits;

namespace ElleRen.Core.SourceCodeParsing.EnhancedParser
{
    /// <summary>
    /// Parses source code with a language definition: the Main block definition's sequences are
    /// tried in order at each place of the text (a character that none of them reads is passed
    /// over), and the content of each block part is parsed the same way with the block definition
    /// of its type.
    /// </summary>
    public class Parser
    {
        private readonly SourceCodeLanguageDefinition definition;
        private readonly CancellationToken cancellationToken;

        public Parser(SourceCodeLanguageDefinition definition)
        {
            this.definition = definition;
        }

        /// <summary>A parser whose parsing stops (OperationCanceledException) once the token is cancelled.</summary>
        public Parser(SourceCodeLanguageDefinition definition, CancellationToken cancellationToken) : this(definition)
        {
            this.cancellationToken = cancellationToken;
        }

        public List<ParsedPart> Parse(string text)
        {
            return ParseBlock(text ?? "", UnitType.Main);
        }

        private List<ParsedPart> ParseBlock(string text, UnitType type)
        {
            if (!definition.Definitions.TryGetValue(type, out BlockDefinition block))
                return new List<ParsedPart>();

            var context = new ParserContext(text, definition.IsCaseInsensitive)
            {
                Quotes = block.Quotes,
                Comments = definition.CommentDefinition
            };
            // blocks opened by a Start sequence and not yet closed: the opening part and where the
            // parts inside it begin
            var openBlocks = new Stack<(ParsedPart Part, int FirstIndex, Sequence Sequence)>();
            while (!context.AtEnd)
            {
                cancellationToken.ThrowIfCancellationRequested();
                int before = context.Position;
                if (block.Comments.Any(x => x.Parse(context) && context.Position > before))
                    continue;
                context.Position = before;
                Sequence read = null;
                foreach (var sequence in block.Sequences)
                {
                    int count = context.Parts.Count;
                    if (sequence.Parse(context) && context.Position > before)
                    {
                        read = sequence;
                        break;
                    }
                    context.Position = before;
                    context.Parts.RemoveRange(count, context.Parts.Count - count);
                }
                if (read == null)
                    context.Position++;
                else if (read.Action == BlockAction.Start && context.LastPart != null)
                    openBlocks.Push((context.LastPart, context.Parts.Count, read));
                else if (read.Action == BlockAction.End && openBlocks.Count > 0)
                    CloseBlock(context, openBlocks.Pop(), read.Type != UnitType._Irrelevant);
            }
            foreach (ParsedPart part in context.Parts)
                ParseBlocks(part);
            return context.Parts;
        }

        /// <summary>
        /// The parts between a Start sequence's part and the End sequence's part become a block
        /// part of the Start sequence's BlockType, inside the Start part.
        /// </summary>
        private static void CloseBlock(ParserContext context, (ParsedPart Part, int FirstIndex, Sequence Sequence) open, bool endRecorded)
        {
            int endIndex = endRecorded ? context.Parts.Count - 1 : context.Parts.Count;
            List<ParsedPart> inner = context.Parts.GetRange(open.FirstIndex, endIndex - open.FirstIndex);
            context.Parts.RemoveRange(open.FirstIndex, inner.Count);
            int start = open.Part.Start + open.Part.Text.Length;
            int end = endRecorded ? context.Parts[context.Parts.Count - 1].Start : context.Position;
            // a region whose lines the enclosing block did not read is parsed with its own definition
            open.Part.SubParts.Add(new ParsedPart(open.Sequence.BlockType, context.Text, start, Math.Max(0, end - start), inner.Count == 0, inner));
        }

        private void ParseBlocks(ParsedPart part)
        {
            foreach (ParsedPart subPart in part.SubParts)
                ParseBlocks(subPart);
            if (part.IsBlock)
                part.SubParts.AddRange(ParseBlock(part.Content, part.Type));
        }
    }
}
