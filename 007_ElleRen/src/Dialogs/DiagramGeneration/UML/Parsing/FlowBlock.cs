/*
 * Pairs one fork box with the boxes where its branches end; the fork can be replaced, while
 * FlowEnds exposes one fixed list that callers fill.
 */
using System.Collections.Generic;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class FlowBlock
    {
        private ParsedBox forkElement;

        public ParsedBox ForkElement
        {
            get { return forkElement; }
            set { forkElement = value;
        } }

        public List<ParsedBox> FlowEnds
        {
            get { return flowEnds;
        } }

        /// <summary>
        /// Starts empty, so FlowEnds is never null.
        /// </summary>
        List<ParsedBox> flowEnds = new List<ParsedBox>();

        public FlowBlock(ParsedBox forkElement)
        {
            this.forkElement = forkElement;
        }
    }
}
