/*
 * Builds a combined command that toggles a stereotype, chosen in a dialog opened for the context
 * element, on every selected element. Closing the dialog without OK returns null, so no command is
 * produced.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties;

namespace ElleRen.Actions.Element
{
    internal class AddCustomStereotypeAction : CommandBuilderAction
    {
        public AddCustomStereotypeAction(CommandContext context) : base(context)
        {
        }

        public override Command BuildCommand()
        {
            var dialog = new StereotypeForm(Context.Element);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var selectedElements = Context.GetSelectedElements();
                var commands = new List<Command>();
                foreach (var element in selectedElements)
                {
                    // Each selected element is cast to IStereotypableElement, so a selected
                    // element that does not implement it throws InvalidCastException. Every
                    // element gets the same dialog.Result.
                    commands.Add(new ToggleStereotypeCommand((IStereotypableElement) element, dialog.Result));
                }
                return new CombinedCommand("AddCustomStereotype", commands);
            }
            return null;
        }
    }
}
