using System.Collections.Generic;
using GarreTix.Controls.EnhancedList;

namespace GarreTix.Controls.ThemedControls
{
    /// <summary>
    /// A small list of suggestions shown under the caret of a text box, without taking the focus:
    /// the text box moves the selection with SelectNext and SelectPrevious and reads the chosen
    /// text; a click on a suggestion reports ItemSelected.
    /// </summary>
    public class AutoCompleteForm : Form
    {
        private readonly EnhancedListBox list = new(false) { Dock = DockStyle.Fill };

        public event EventHandler ItemSelected;

        public AutoCompleteForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(220, 160);
            Controls.Add(list);
            list.MouseUp += (s, e) =>
            {
                if (list.SelectedListItem != null)
                    ItemSelected?.Invoke(this, EventArgs.Empty);
            };
        }

        protected override bool ShowWithoutActivation => true;

        /// <summary>Shows these suggestions, the first one selected.</summary>
        public void SetItems(IEnumerable<EnhancedListItem> items)
        {
            list.Clear();
            list.AddRange(items);
            list.SelectFirst();
        }

        public void SelectNext() => list.SelectNext();

        public void SelectPrevious() => list.SelectPrevious();

        public string GetText() => list.SelectedListItem?.Text;
    }
}
