/*
 * Builds a combined command that toggles a stereotype, chosen in StereotypeForm, on every selected
 * diagram element. It returns null when the dialog is cancelled.
 */
using System.Collections.Generic;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.DiagramItems.Stereotyping;
using GarreTix.Common.Commands;
using System.Windows.Forms;
using ElleRen.Dialogs.Properties;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions.Element
{
    class AddCustomStereotypeAction : CommandBuilderAction
    {
        public AddCustomStereotypeAction(CommandContext context)
            : base(context)
        {
        }
        public override Command BuildCommand()
        {
            // The dialog is seeded with the context element, but the result is applied to the
            // whole selection; the using block disposes the dialog on every path.
            using (StereotypeForm dlg = new StereotypeForm(Context.Element))
            {
                dlg.Owner = Context.Processor.MainApplicationForm as Form;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    List<IConcreteDiagramElement> elements = Context.GetSelectedElements();
                    List<Command> commands = new List<Command>();
                    foreach (IConcreteDiagramElement element in elements)
                    {
                        // Each selected element is cast directly, so the selection must hold only
                        // IStereotypableElement instances or an InvalidCastException is thrown.
                        commands.Add(new ToggleStereotypeCommand((IStereotypableElement)element, dlg.Result));
                    }
                    return new CombinedCommand("AddCustomStereotype", commands);
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
