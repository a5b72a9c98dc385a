/*
 * Shows the translation dialog for the current diagram and, on OK, turns its result into one
 * combined command that registers the alias group if it is new, makes it current, then renames
 * each translated item's alias within that group.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;

namespace ElleRen.Actions
{
    public class CreateNewTranslationGroupAction : CommandBuilderAction
    {
        public CreateNewTranslationGroupAction(CommandContext context) : base(context)
        {

        }

        public override Command BuildCommand()
        {
            using(TranslateForm form = new TranslateForm(Context.Diagram))
            {
                form.Owner = Context.Processor.MainApplicationForm as System.Windows.Forms.Form;
                form.ShowDialog();
                if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    Core.Projecting.Aliases.AliasGroup result = form.Result;
                    List<Command> commands = new List<Command>();
                    // Groups are keyed by name, so if one with this name exists, no add command is
                    // built and the registered instance replaces the dialog's, so the later
                    // commands target it.
                    if (!Context.Project.AliasManager.Groups.ContainsKey(result.Name))
                        commands.Add(new AddAliasGroupCommand(Context.Project, result));
                    else
                        result = Context.Project.AliasManager.Groups[result.Name];
                    commands.Add(new SetCurrentAliasGroupCommand(Context.Project, result));
                    foreach (KeyValuePair<Core.Projecting.INameAliasedItem, string> pair in form.Translations)
                        commands.Add(new Core.Commands.Renaming.RenameModelElementAliasCommand(pair.Key, result, pair.Value));
                    return new CombinedCommand("CreateNewTranslation", commands);
                }
                // Any dialog result other than OK gives null, so no command is built.
                return null;
            }
        }
    }
}
