/*
 * Builds a command that attaches a discussion comment to the context's model element. A modal
 * comment form is shown, owned by the main window. On OK, its formatted text becomes an
 * AddCooperationCommentCommand credited to the project's current person. Any other dialog result
 * builds no command.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Projecting;
using ElleRen.Cooperation.ItemProperties;
using System.Windows.Forms;

namespace ElleRen.Actions.Cooperation
{
    public class DicussAction: CommandBuilderAction
    {
        public DicussAction(CommandContext context)
            : base(context)
        { }
        

        public override Command BuildCommand()
        {
            using (var commentForm = new CommentForm())
            {
                // The as-cast leaves Owner null when the main application form is not a Form.
                commentForm.Owner = Context.Processor.MainApplicationForm as Form;
                if (commentForm.ShowDialog() == DialogResult.OK)
                {
                    FormattedText comment = commentForm.Comment;                    
                    return new AddCooperationCommentCommand(Context.ModelElement,
                        Context.Project.CurrentPerson, comment);
                }
                // Null means no command is run; the using block still disposes the form.
                return null;
            }
        }
    }
}
