/*
 * Handles the lines that follow an element's name. Each line goes to the element parser with a
 * running index until a separator line hands parsing to the first other partition.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.FastEditor.ElementParsers
{
    class AfterNamePartParser : PartParser
    {
        internal AfterNamePartParser( ElementParser parser )
            : base( parser )
        {
        }

        internal override PartParser Parse( string text, bool isLastLine )
        {
            if( IsSeparator( text ) )
                return new OtherPartitionPartParser( Parser, 0 );

            Parser.ProcessParsedAfterName( text, Counter );

            // The index rises for each line, so the next after-name line gets the next number.
            Counter++;

            return this;
        }
    }
}
