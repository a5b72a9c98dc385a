/*
 * Lists the project's Documents in the checked picker, each shown by its Name. When the base
 * reports a selection change, it is passed on as SelectedDocumentsChanged with this picker as
 * sender. GetSelectedDocuments returns the checked documents in list order.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.DocumentPicker
{
    /// <summary>The project's documents to check (those to print ...).</summary>
    public class DocumentPicker : CheckedItemPicker<SimDocument>
    {
        public delegate void SelectedDocumentsChangedEventHandler(object sender, EventArgs e);

        public event SelectedDocumentsChangedEventHandler SelectedDocumentsChanged;

        public List<SimDocument> GetSelectedDocuments() => GetCheckedItems();

        protected override IEnumerable<SimDocument> GetItems(Project project) => project.Documents;

        protected override string GetName(SimDocument item) => item.Name;

        protected override void OnSelectionChanged(EventArgs e) => SelectedDocumentsChanged?.Invoke(this, e);
    }
}
