using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Filters;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions.Filters
{
    /// <summary>
    /// Shows the current diagram through a filter that the filters list offers: a project filter,
    /// or a global one loaded from its file; with none, all the diagram's elements are shown.
    /// </summary>
    public class ApplyFilterAction : ApplicationAction
    {
        private readonly object filter;

        public ApplyFilterAction(CommandContext context, object filter)
            : base(context)
        {
            this.filter = filter;
        }

        protected override void PerformAction()
        {
            Diagram diagram = this.Context.Diagram;
            if (diagram == null)
                return;
            diagram.ApplyFilter(filter is FilterLink link ? CustomFilter.Load(link.FileName) : filter as Filter);
            (this.Context.Processor.MainApplicationForm as MainForm)?.InvalidateActiveWindow(false);
        }
    }
}
