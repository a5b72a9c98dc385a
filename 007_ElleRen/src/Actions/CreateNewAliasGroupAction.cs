using System.Collections.Generic;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using GarreTix.Localization;
using System.Windows.Forms;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="CommandBuilderAction"/> for creating a new alias group.
    /// </summary>
    public class CreateNewAliasGroupAction : CommandBuilderAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateNewAliasGroupAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public CreateNewAliasGroupAction(CommandContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Builds the command for this <see cref="CommandBuilderAction"/>.
        /// </summary>
        /// <returns>A new <see cref="Command"/> object.</returns>
        public override Command BuildCommand()
        {
            using (AliasGroupForm form = new AliasGroupForm())
            {
                form.Owner = Context.Processor.MainApplicationForm as Form;
                form.ShowDialog();

                if (form.DialogResult == DialogResult.OK)
                {
                    Core.Projecting.Aliases.AliasGroup group = form.Result;
                    // Group names must be unique, so a duplicate name shows a message and no group
                    // is added.
                    if (Context.Project.AliasManager.Groups.ContainsKey(group.Name))
                    {
                        Localizer.Instance.ShowLocalizedMessageBox("DuplicateAliasGroupName", group.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // The new group is added and made current in one combined command, so a
                        // single undo reverses both.
                        List<Command> commands = new List<Command> { new AddAliasGroupCommand(Context.Project, group), new SetCurrentAliasGroupCommand(Context.Project, group) };
                        return new CombinedCommand("CreateNewAliasGroup", commands);
                    }
                }

                // Null means nothing to execute, which covers both a cancelled dialog and a
                // duplicate group name.
                return null;
            }
        }
    }
}
