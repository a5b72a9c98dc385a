using System;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.TaggedValues;
using ElleRen.Core.CustomDiagramming;

namespace ElleRen.Dialogs.Lists.TaggedValues
{
    /// <summary>
    /// Editor for enumeration tagged values: the allowed values, one a line, make the type
    /// definition, and the value is picked among them.
    /// </summary>
    public class EnumerationValueEditor : UserControl, ITaggedValueEditor
    {
        private readonly TextBox itemsTextBox = new() { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Dock = DockStyle.Fill };
        private readonly ComboBox valueComboBox = new() { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Bottom };
        private TaggedValue definition;

        public event ContentChangedEventHandler ContentChanged;

        public EnumerationValueEditor()
        {
            Controls.Add(itemsTextBox);
            Controls.Add(valueComboBox);
            itemsTextBox.TextChanged += (s, e) =>
            {
                FillValues(valueComboBox.SelectedItem as string);
                ContentChanged?.Invoke(this, EventArgs.Empty);
            };
            valueComboBox.SelectedIndexChanged += (s, e) => ContentChanged?.Invoke(this, EventArgs.Empty);
        }

        private string[] ItemTexts => itemsTextBox.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).Distinct().ToArray();

        private void FillValues(string selected)
        {
            valueComboBox.BeginUpdate();
            valueComboBox.Items.Clear();
            valueComboBox.Items.Add("");
            valueComboBox.Items.AddRange(ItemTexts);
            valueComboBox.SelectedItem = selected != null && valueComboBox.Items.Contains(selected) ? selected : "";
            valueComboBox.EndUpdate();
        }

        /// <summary>The tagged value edited; its enumeration items fill the list.</summary>
        public TaggedValue Definition
        {
            get => definition;
            set
            {
                definition = value;
                if (value?.TypeDefinition is EnumerationDefinition enumeration)
                    itemsTextBox.Lines = enumeration.Items.Select(i => i.Text).ToArray();
            }
        }

        public object Value
        {
            get => valueComboBox.SelectedItem is string s && s.Length > 0 ? s : null;
            set => FillValues(value?.ToString());
        }

        public bool IsLargeEditor => true;

        public AddionalTypeDefinition TypeDefinition => new EnumerationDefinition { Items = ItemTexts.Select(t => new EnumerationItem(t)).ToList() };
    }
}
