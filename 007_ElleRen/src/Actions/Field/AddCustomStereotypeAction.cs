/*
 * Builds a combined command that toggles a stereotype, chosen in StereotypeForm, on every selected
 * field that supports stereotypes. The dialog is seeded from the context field, and fields of
 * other kinds are skipped. Null is returned when the dialog is cancelled or no selected field
 * qualifies.
 */
using System.Collections.Generic;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.DiagramItems.Stereotyping;
using GarreTix.Common.Commands;
using ElleRen.Dialogs.Properties;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Actions.Field
{
    class AddCustomStereotypeAction : CommandBuilderAction
    {
        public AddCustomStereotypeAction(CommandContext context)
            : base(context)
        {
        }
        public override Command BuildCommand()
        {
            // The context field itself is cast directly, so it must implement IStereotypable or
            // the cast throws before the dialog opens.
            using (StereotypeForm dlg = new StereotypeForm((IStereotypable)Context.ContextField.Field))
            {
                dlg.Owner = Context.Processor.MainApplicationForm as Form;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    IEnumerable<IElementField> fields = Context.GetSelectedFields(true);
                    List<Command> commands = new List<Command>();
                    foreach (IElementField field in fields)
                    {
                        // Only stereotypable fields allow editing stereotypes
                        IStereotypableField stereotypableField = field as IStereotypableField;
                        if (stereotypableField != null)
                        {
                            commands.Add(new ToggleFieldStereotypeCommand(stereotypableField, dlg.Result));
                        }
                    }
                    // Returning null instead of an empty CombinedCommand leaves the caller with
                    // nothing to run when every selected field was skipped.
                    if (commands.Count > 0)
                        return new CombinedCommand("AddCustomStereotype", commands);
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
