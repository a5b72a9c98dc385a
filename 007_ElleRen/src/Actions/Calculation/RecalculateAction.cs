/*
 * Recalculates every calculation element connected to the current selection. PerformAction finds,
 * for each selected calculation element, its separated graph among all model elements on the
 * diagram. It merges the calculation elements of those graphs into one set, so each is processed
 * once, and passes them to RecalculateInBackgroundAndHandleErrorsAsync. That method processes them
 * one after another and then signals completion. Subclasses reuse the background method with their
 * own element list.
 */
using ElleRen.Core.Algorithms.Model;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ElleRen.Actions.Calculation
{
    public class RecalculateAction: ApplicationAction
    {
        /// <summary>
        /// Returns true; ExecutionCompleted is called from the background method after every
        /// element has processed, not when PerformAction returns.
        /// </summary>
        public override bool HasCallback { get => true; }
        public RecalculateAction(CommandContext context)
            : base(context)
        { }

        protected override void PerformAction()
        {
            var selectedElements = Context.GetSelectedElements();
            var selectedCdCalculationElements = selectedElements.Select(x => x.ModelElement).OfType<ICdCalculationElement>().ToList();
            var calculationElements = new HashSet<ICdCalculationElement>();
            var finder = new SeparatedModelGraphFinder();
            // Distinct is needed because several diagram items can show the same model element,
            // and the finder should see each model element once.
            var allModelElements = Context.Diagram.AllElements.Select(x => x.ModelElement).Distinct().ToList();
            foreach (var selectedElement in selectedCdCalculationElements)
            {
                // Only selected elements that are also IModelElement can start a graph search; any
                // others are skipped.
                if (selectedElement is IModelElement modelElement)
                {
                    var graph = finder.FindSeparatedGraph(allModelElements, modelElement);
                    // The HashSet merges overlapping graphs. If two selected elements are
                    // connected, their shared calculation elements are added once, not twice.
                    calculationElements.UnionWith(graph.Elements.OfType<ICdCalculationElement>());
                }
            }

            // With nothing to recalculate, no background work starts and ExecutionCompleted is
            // never called.
            if (!calculationElements.Any())
                return;

            // The returned task is not awaited, so PerformAction returns while the elements are
            // still being processed.
            RecalculateInBackgroundAndHandleErrorsAsync(calculationElements.ToList());
        }

        protected async Task RecalculateInBackgroundAndHandleErrorsAsync(List<ICdCalculationElement> elements)
        {
            try
            {
                foreach (var element in elements)
                {
                    // Each element is awaited before the next one starts, so processing is
                    // sequential and follows the list order.
                    await element.ProcessAsync();
                }
                ExecutionCompleted();
            }
            catch (Exception ex)
            {
                // After a failure the remaining elements are skipped and ExecutionCompleted is not
                // called; only the exception message is written to standard error.
                Console.Error.WriteLine($"A background calculation failed: {ex.Message}");
            }
        }

    }
}
