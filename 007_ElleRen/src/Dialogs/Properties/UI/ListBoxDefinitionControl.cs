/*
 * Shows a mock-up list box's items, one a line, and saves the lines as its new item list through
 * SetListBoxItemsCommand; an element that is not a list box is not loaded and gives no command.
 */
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.UI
{
    /// <summary>
    /// Property page of a mock-up list box: its items, one a line.
    /// </summary>
    public class ListBoxDefinitionControl : PropertiesEditorPage
    {
        private readonly TextBox itemsTextBox = new TextBox { Name = "itemsTextBox", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };

        public ListBoxDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            itemsTextBox.TextChanged += (sender, e) => FieldValueChanged();
            Controls.Add(itemsTextBox);
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // Returning false tells the page base that this element is not loaded.
            if (item is not UIListBox listBox) return false;
            itemsTextBox.Lines = listBox.ListItems.ToArray();
            return true;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // Only empty lines are dropped: a line holding just spaces has a length above zero and
            // is kept as an item, while a blank line between two items is left out.
            return item is UIListBox listBox ? new SetListBoxItemsCommand(listBox, itemsTextBox.Lines.Where(x => x.Length > 0).ToList()) : null;
        }
    }
}
