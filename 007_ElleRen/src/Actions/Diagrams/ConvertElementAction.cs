/*
 * Converts the selected model elements in a modal ElementConversionForm. It first checks with
 * ElementConvertor.CanBeConvertedAtOnce that the whole selection can be converted together. If
 * not, a localized information message is shown instead. The diagram is redrawn only when the
 * conversion dialog closes with OK.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Conversion;
using ElleRen.Core.Converting;
using ElleRen.Dialogs.Conversion;
using System.Windows.Forms;
using GarreTix.Localization;

namespace ElleRen.Actions.Diagrams
{
    /// <summary>
    /// Action that start element conversion on the selected model element
    /// </summary>
    public class ConvertElementAction : ApplicationAction
    {
        public ConvertElementAction(CommandContext context)
            : base(context)
        { }

        protected override void PerformAction()
        {
            // This is a direct cast, so it throws if the main application form is not a MainForm.
            MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
            var modelElements = Context.Processor.ContextSelection.GetSelectedModelElements();
            // A null or empty selection ends the action silently.
            if (modelElements != null && modelElements.Count > 0)
            {
                if (ElementConvertor.CanBeConvertedAtOnce(modelElements))
                {
                    using (var form = new ElementConversionForm(Context.Project, Context.Diagram, modelElements))
                    {
                        if (form.ShowDialog(mainForm) == DialogResult.OK)
                        {
                            // The diagram is redrawn only on OK; any other dialog result leaves it
                            // as it was.
                            mainForm.RefreshDiagram();
                        }
                    }
                }
                else
                {
                    // The localizer looks up the message text by the key
                    // "ElementsCannotBeConverted".
                    Localizer.Instance.ShowLocalizedMessageBox("ElementsCannotBeConverted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
