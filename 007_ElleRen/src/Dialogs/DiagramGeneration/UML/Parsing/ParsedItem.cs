/*
 * Base for parsed lines and blocks; holds the enclosing block link.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public abstract class ParsedItem
    {
        private ParsedBlock parentBlock;

        public ParsedBlock ParentBlock { get { return parentBlock; } set { parentBlock = value; } }
    }
}
