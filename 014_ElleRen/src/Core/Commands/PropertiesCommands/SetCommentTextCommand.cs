using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Changes a comment's text (from the fast editor or the search's replace); undo puts back the
    /// text read when it ran.
    /// </summary>
    public class SetCommentTextCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private readonly UmlComment comment;
        private readonly string newText;
        private string oldText;

        public UmlComment Comment
        {
            get { return comment; }
        }

        public SetCommentTextCommand(UmlComment comment, string text)
            : base(comment)
        {
            this.comment = comment;
            newText = text;
        }

        protected override void SpecificExecute()
        {
            oldText = comment.CommentText;
            comment.CommentText = newText;
        }

        protected override void SpecificUndo()
        {
            comment.CommentText = oldText;
        }

        protected override void SpecificRedo()
        {
            comment.CommentText = newText;
        }
    }
}
