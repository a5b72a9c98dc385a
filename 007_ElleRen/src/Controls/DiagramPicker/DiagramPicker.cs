/*
 * Lists the project's diagrams, as GetAllDiagrams returns them, in the checked picker, each shown
 * by its Name. When the base reports a selection change, it is passed on as
 * SelectedDiagramsChanged with this picker as sender. GetSelectedDiagrams returns the checked
 * diagrams.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.DiagramPicker
{
    /// <summary>The project's diagrams to check (those to print ...).</summary>
    public class DiagramPicker : CheckedItemPicker<Diagram>
    {
        public delegate void SelectedDiagramsChangedEventHandler(object sender, EventArgs e);

        public event SelectedDiagramsChangedEventHandler SelectedDiagramsChanged;

        public List<Diagram> GetSelectedDiagrams() => GetCheckedItems();

        protected override IEnumerable<Diagram> GetItems(Project project) => project.GetAllDiagrams();

        protected override string GetName(Diagram item) => item.Name;

        protected override void OnSelectionChanged(EventArgs e) => SelectedDiagramsChanged?.Invoke(this, e);
    }
}
