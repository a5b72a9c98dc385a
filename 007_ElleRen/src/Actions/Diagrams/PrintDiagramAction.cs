/*
 * Prints the current diagram through a DiagramPrintRenderer, with the print dialog owned by the
 * main window. Nothing happens when there is no current diagram.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.ActionDialogs;
using ElleRen.Dialogs.Print;
using System.Windows.Forms;

namespace ElleRen.Actions.Diagrams
{
    /// <summary>
    /// Prints diagram
    /// </summary>
    public class PrintDiagramAction : ApplicationAction
    {
        public PrintDiagramAction(CommandContext context)
            : base(context)
        { }
        
       protected override void PerformAction()
       {
           var diagram = Context.Diagram;
           if (diagram != null)
           {
               DiagramPrintRenderer renderer = new DiagramPrintRenderer();
               // The default list is cleared before the current diagram is added, so only this
               // diagram is printed.
               renderer.DefaultSettings.PrintedDiagrams.Clear();
               renderer.DefaultSettings.PrintedDiagrams.Add(diagram);
               // This is a direct cast, so it throws if the main application form is not a Form.
               renderer.PrintWithDialog((Form)Context.Processor.MainApplicationForm);
           }
       }
    }
}
