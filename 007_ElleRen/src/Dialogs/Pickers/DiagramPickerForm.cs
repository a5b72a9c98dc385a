using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Pickers
{
    /// <summary>
    /// Picks one diagram of the project from the project tree; only diagrams that pass Filter can
    /// be confirmed, and Diagram holds the choice after OK.
    /// </summary>
    public class DiagramPickerForm : ElementPickerForm
    {
        public DiagramPickerForm(Project project)
            : base(project)
        {
            base.Filter = x => x is Diagram diagram && (Filter == null || Filter(diagram));
        }

        /// <summary>Which diagrams may be picked; null allows all.</summary>
        public new DiagramFilter Filter { get; set; }

        public Diagram Diagram => SelectedElement as Diagram;
    }
}
