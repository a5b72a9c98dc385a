using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Diagrams;

namespace ElleRen.Dialogs.Pickers
{
    /// <summary>
    /// Picks several diagrams of the project: the existing diagrams list with several selectable,
    /// the given ones selected at the start.
    /// </summary>
    public class MultipleDiagramsPickerForm : ExistingDiagramsForm
    {
        public MultipleDiagramsPickerForm(Project project, IEnumerable<Diagram> selectedDiagrams = null)
            : base(project, true, selectedDiagrams)
        {
        }
    }
}
