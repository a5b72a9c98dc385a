using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Pickers
{
    /// <summary>
    /// Picks one of the given project items (the simulation's start elements, for instance) from a
    /// filtered list; SelectedDiagramElement is the chosen one.
    /// </summary>
    public class SpecificElementPickerForm : ItemsListPickerForm<IIdentifiableProjectItem>
    {
        private readonly List<IIdentifiableProjectItem> items;

        public SpecificElementPickerForm(List<IIdentifiableProjectItem> items)
            : base(false, null)
        {
            this.items = items ?? new List<IIdentifiableProjectItem>();
        }

        public override string LocalizedFormName => "SpecificElementPicker";

        public IConcreteDiagramElement SelectedDiagramElement => SelectedItems.FirstOrDefault() as IConcreteDiagramElement;

        protected override IEnumerable<IIdentifiableProjectItem> GetItems() => items;

        protected override string GetText(IIdentifiableProjectItem item) => item.Name ?? "";
    }
}
