/*
 * Records a fork box together with the boxes where its flows end.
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
            set { forkElement = value; }
        }
        /// <summary>
        /// Created empty and has no setter; callers fill it by adding to the list returned from
        /// FlowEnds.
        /// </summary>
        private List<ParsedBox> flowEnds = new List<ParsedBox>();
        public List<ParsedBox> FlowEnds
        {
            get { return flowEnds; }
        }

        public FlowBlock(ParsedBox forkElement)
        {
            this.forkElement = forkElement;
        }
    }
}
