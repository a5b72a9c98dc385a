/*
 * Renders a UML comment for the fast editor as its comment text alone, with no name line and no
 * stereotype lines.
 */
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.FastEditor.ElementBuilders
{
    class CommentBuilder : ElementBuilder
    {
        public CommentBuilder(UmlComment comment) : base(comment) { }

        /// <summary>
        /// Returns an empty string so that Build adds no name line and the comment text starts the
        /// output.
        /// </summary>
        protected override string BuildName()
        {
            return "";
        }

        protected override string BuildStereotypes()
        {
            return "";
        }

        protected override string BuildOther()
        {
            return ((UmlComment)this.Element).CommentText;
        }
    }
}
