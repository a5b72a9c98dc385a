using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;

namespace ElleRen.Dialogs.Diagrams
{
    /// <summary>
    /// Lists the diagrams of the project by name to choose from, one or (with multiSelect) several;
    /// the preselected ones start selected; SelectedDiagrams holds the choice after OK.
    /// </summary>
    public class ExistingDiagramsForm : ItemsListPickerForm<Diagram>
    {
        private readonly Project project;

        public ExistingDiagramsForm(Project project, bool multiSelect = true, IEnumerable<Diagram> preselected = null)
            : base(multiSelect, preselected)
        {
            this.project = project;
        }

        public override string LocalizedFormName => "ExistingDiagrams";

        public List<Diagram> SelectedDiagrams => SelectedItems;

        protected override IEnumerable<Diagram> GetItems() => project.GetAllDiagrams();

        protected override string GetText(Diagram item) => item.Name ?? "";
    }
}
