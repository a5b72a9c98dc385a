/*
 * Common base of parsed lines and blocks; ParentBlock links each item to its containing block.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public abstract class ParsedItem
    {
        private ParsedBlock parentBlock;
        public ParsedBlock ParentBlock
        {
            get { return parentBlock; }
            set { parentBlock = value; }
        }
    }
}
