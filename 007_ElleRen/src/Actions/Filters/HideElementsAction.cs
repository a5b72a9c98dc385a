using System;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions.Filters
{
    /// <summary>
    /// Hides the current diagram's elements of one kind (comments, relationships, drawings...)
    /// beside what its filter hides, until all elements are shown again.
    /// </summary>
    public class HideElementsAction : ApplicationAction
    {
        private readonly Func<IConcreteDiagramElement, bool> hidden;

        public HideElementsAction(CommandContext context, Func<IConcreteDiagramElement, bool> hidden)
            : base(context)
        {
            this.hidden = hidden;
        }

        protected override void PerformAction()
        {
            Diagram diagram = this.Context.Diagram;
            if (diagram == null)
                return;
            foreach (IConcreteDiagramElement element in diagram.AllElements)
                if (hidden(element))
                    element.IsFilteredOut = true;
            diagram.NotifyContentChange();
            (this.Context.Processor.MainApplicationForm as MainForm)?.InvalidateActiveWindow(false);
        }
    }
}
