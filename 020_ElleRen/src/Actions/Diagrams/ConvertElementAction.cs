/*
 * Converts the selected model elements through a conversion dialog. With no selection nothing
 * happens. If ElementConvertor says the selection cannot be converted at once, a localized
 * information message is shown instead of the dialog. The diagram is refreshed only when the
 * dialog closes with OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Conversion;
using ElleRen.Core.Conversion;
using ElleRen.Core.CommandProcessing;
using GarreTix.Localization;

namespace ElleRen.Actions.Diagrams
{
    public class ConvertElementAction : ApplicationAction
    {
        public ConvertElementAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            // The cast runs before the selection check, so a main form that is not a MainForm
            // throws even when nothing is selected.
            var form = (MainForm) Context.Processor.MainApplicationForm;
            List<IModelElement> modelElements = Context.Processor.ContextSelection.GetSelectedModelElements();
            // A null list and an empty list are both treated as nothing to convert.
            if (modelElements != null && modelElements.Count > 0)
            {
                if (ElementConvertor.CanBeConvertedAtOnce(modelElements))
                {
                    var dialog = new ElementConversionForm(Context.Project, Context.Diagram, modelElements);
                    if (dialog.ShowDialog(form) == DialogResult.OK)
                    {
                        form.RefreshDiagram();
                    }
                }
                else
                {
                    // The message is looked up by its localization key, and only an OK button is
                    // offered.
                    Localizer.Instance.ShowLocalizedMessageBox("ElementsCannotBeConverted", MessageBoxButtons.OK,
                                                               MessageBoxIcon.Information);
                }
            }
        }
    }
}
