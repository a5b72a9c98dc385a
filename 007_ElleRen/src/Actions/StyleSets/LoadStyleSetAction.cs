/*
 * Builds a command, rather than acting directly, that assigns a style set loaded from a local file
 * to the project. It returns null when there is no project or when the open call yields no style
 * set.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Styles;

namespace ElleRen.Actions.StyleSets
{
    public class LoadStyleSetAction : CommandBuilderAction
    {
        public LoadStyleSetAction(CommandContext context) : base(context)
        {
        }

        public override GarreTix.Common.Commands.Command BuildCommand()
        {
            if (Context.Project == null)
                return null;

            StyleSet styleSet = FileDialogs.OpenLocalFile();
            if (styleSet != null)
            {
                // The active window is invalidated here, while the command is being built, and not
                // when the returned command is executed.
                Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
                return new SetStyleSetCommand(Context.Project, styleSet);
            }

            return null;
        }
    }
}
