/*
 * Builds a combined command that toggles a stereotype, chosen in a dialog opened for the context
 * field, on each selected field that supports stereotypes. Fields that do not support them are
 * skipped. Null is returned both when the dialog is cancelled and when no selected field
 * qualified, so the caller gets either a command with at least one step or nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Dialogs.Properties;

namespace ElleRen.Actions.Field
{
    internal class AddCustomStereotypeAction : CommandBuilderAction
    {
        public AddCustomStereotypeAction(CommandContext context) : base(context)
        {
        }

        public override Command BuildCommand()
        {
            // The context field must implement IStereotypable for the dialog, or the cast throws.
            var dialog = new StereotypeForm((IStereotypable) Context.ContextField.Field);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                List<ConcreteField> selectedFields = Context.GetSelectedFields(true);
                var commands = new List<Command>();
                foreach (var concreteField in selectedFields)
                {
                    // Unlike the element version, fields that are not IStereotypableField are
                    // skipped rather than cast.
                    if (concreteField.Field is IStereotypableField)
                    {
                        commands.Add(new ToggleFieldStereotypeCommand((IStereotypableField) concreteField.Field,
                                                                      dialog.Result));
                    }
                }
                if (commands.Count > 0)
                {
                    return new CombinedCommand("AddCustomStereotype", commands);
                }
                return null;
            }
            return null;
        }
    }
}
