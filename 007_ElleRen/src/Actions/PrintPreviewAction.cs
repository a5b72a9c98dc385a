/*
 * Shows a print preview of the active diagram, or hands off to a printable form's own preview.
 * PerformAction checks the type of the main window's last activated form. A diagram form goes to
 * PrintPreview, another IPrintableForm shows its own preview dialog, and any other form gets
 * nothing. PrintPreview sets up a DiagramPrintRenderer that holds only the current diagram, with
 * page and margin rectangles taken from its page settings, and then shows it in a modal
 * PrintPreviewForm.
 */
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Print;
using ElleRen.Forms;

namespace ElleRen.Actions
{
    /// <summary>
    /// Prints preview the project.
    /// </summary>
    public class PrintPreviewAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintPreviewAction"/> class.
        /// </summary>
        /// <param name="context"></param>
        public PrintPreviewAction(CommandContext context) : base(context) { }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override void PerformAction()
        {
            MainForm ssidMainForm = Context.Processor.MainApplicationForm as MainForm;

            if (ssidMainForm.LastActivatedForm is IDiagramControlForm)
            {
                PrintPreview();
            }
            else if (ssidMainForm.LastActivatedForm is GarreTix.Common.Gui.Resizing.IPrintableForm)
            {
                ((GarreTix.Common.Gui.Resizing.IPrintableForm)ssidMainForm.LastActivatedForm).ShowPrintPreviewDialog();
            }
        }

        private void PrintPreview()
        {
            // With no current diagram, no renderer is built and no preview appears.
            Diagram diagram = Context.Diagram;
            if (diagram != null)
            {
                DiagramPrintRenderer printRenderer = new DiagramPrintRenderer();
                // Clearing the list first makes the current diagram the only one printed.
                printRenderer.DefaultSettings.PrintedDiagrams.Clear();
                printRenderer.DefaultSettings.PrintedDiagrams.Add(diagram);
                // The pages are laid out on the printer's default page within its margins.
                Rectangle page = ElleRen.Printing.PrintUtils.GetPaperBounds(printRenderer.PageSettings);
                System.Drawing.Printing.Margins margins = printRenderer.PageSettings.Margins;
                printRenderer.DefaultSettings.PageBounds = page;
                // The margin rectangle is the page shrunk by each margin. For example, a page at
                // (0,0) that is 850 wide and 1100 high, with 100 on every side, gives a rectangle
                // at (100,100) that is 650 by 900.
                printRenderer.DefaultSettings.MarginBounds = new Rectangle(page.X + margins.Left, page.Y + margins.Top, page.Width - margins.Left - margins.Right, page.Height - margins.Top - margins.Bottom);

                using (PrintPreviewForm form = new PrintPreviewForm(printRenderer))
                {
                    form.Owner = Context.Processor.MainApplicationForm as Form;
                    form.ShowDialog();
                }
            }
        }
    }
}
