/*
 * Recalculates every calculation element on the current diagram when that diagram is a
 * CalculationDiagram. It reuses the base action's sequential background processing and error
 * handling, but collects elements directly instead of searching graphs from the selection.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Projecting;
using System.Linq;

namespace ElleRen.Actions.Calculation
{
    public class RecalculateAllAction: RecalculateAction
    {
        public override bool HasCallback { get => true; }
        public RecalculateAllAction(CommandContext context)
            : base(context)
        { }

        protected override void PerformAction()
        {
            var diagram = Context.Diagram;
            // On any other kind of diagram the action does nothing.
            if (diagram is CalculationDiagram calculationDiagram)
            {
                // Every diagram item's model element is taken as it is, with no selection and no
                // graph search.
                var calculationElements = calculationDiagram.AllElements.Select(x => x.ModelElement).OfType<ICdCalculationElement>().ToList();

                if (!calculationElements.Any())
                {
                    return;
                }

                RecalculateInBackgroundAndHandleErrorsAsync(calculationElements);
            }
        }
    }
}
