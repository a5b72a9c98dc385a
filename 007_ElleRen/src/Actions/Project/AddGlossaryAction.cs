/*
 * Builds a command that adds a new glossary for the project, either at project level or in the
 * processor's context folder. After the command runs, its callback passes the result to the base
 * handling and then navigates to the new glossary. HasCallback returns true so callers know this
 * action reports its result through that callback.
 */
using GarreTix.Common.Commands;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Glossary;

namespace ElleRen.Actions.Project
{
    public class AddGlossaryAction : CommandBuilderAction
    {
        bool isProjectDocument;
        string documentName;

        public override bool HasCallback { get { return true; } }

        public AddGlossaryAction(CommandContext context, bool isProjectDocument, string name = null)
            : base(context)
        {
            this.isProjectDocument = isProjectDocument;
            this.documentName = name;
        }

        public override Command BuildCommand()
        {
            Folder folder = null;

            // A project-level glossary gets a null folder; otherwise the context folder is
            // fetched, or created if it does not exist.
            if (!isProjectDocument)
                folder = this.Context.Processor.GetOrCreateContextFolder();

            Glossary glossary = new Glossary(this.Context.Project);
            Command command = new AddGlossaryCommand(glossary, folder);
            command.Callback = this.CommandCallback;
            return command;
        }

        private void CommandCallback(object result)
        {
            // The base processing runs before navigation. A result that is not a Glossary is
            // processed but not navigated to.
            this.ProcessCallback(result);

            Glossary glossary = result as Glossary;
            if (glossary != null)
            {
                this.Context.Processor.Navigate(glossary);
            }
        }
    }
}
