/*
 * Prints the current diagram through a print dialog owned by the main window. It does nothing when
 * there is no current diagram.
 */
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Print;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Diagrams
{
    public class PrintDiagramAction : ApplicationAction
    {
		public PrintDiagramAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            Diagram diagram = Context.Diagram;
            if (diagram != null)
            {
				var printDocument = new DiagramPrintRenderer();
				// The printed-diagram list is cleared first so that only this one diagram is
				// printed, whatever the settings held before.
				printDocument.Settings.PrintedDiagrams.Clear();
                printDocument.Settings.PrintedDiagrams.Add(diagram);
                printDocument.PrintWithDialog(this.Context.Processor.MainApplicationForm);
            }
        }
    }
}
