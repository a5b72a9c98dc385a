using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Fields
{
    /// <summary>
    /// Property page of an element's operations, in order: added, edited with the operation
    /// editor, removed and moved; saving sets the whole list at once. The page works on copies,
    /// each mapped to the element's operation it came from, which saving writes back into.
    /// </summary>
    public class OperationsControl : PropertiesEditorPage
    {
        private readonly ListBox operationsListBox = new ListBox { Name = "operationsListBox", Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Dictionary<OperationField, OperationField> originals = new Dictionary<OperationField, OperationField>();

        public OperationsControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Name = "buttonsPanel", Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, Width = 90 };
            foreach ((string text, EventHandler click) in new (string, EventHandler)[] { ("##Add", AddButton_Click), ("##Edit", EditButton_Click),
                ("##Remove", RemoveButton_Click), ("##MoveUp", (s, e) => Move(-1)), ("##MoveDown", (s, e) => Move(1)) })
            {
                Button button = new Button { Text = text, Width = 80 };
                button.Click += click;
                buttons.Controls.Add(button);
            }
            operationsListBox.DoubleClick += EditButton_Click;
            Controls.Add(operationsListBox);
            Controls.Add(buttons);
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            return LoadElementWithOperations(item as IElementWithOperations);
        }

        public bool LoadElementWithOperations(IElementWithOperations element)
        {
            operationsListBox.Items.Clear();
            originals.Clear();
            if (element == null) return false;
            foreach (OperationField operation in element.Operations)
            {
                OperationField copy = new OperationField(operation);
                originals[copy] = operation;
                operationsListBox.Items.Add(copy);
            }
            return true;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            return GetSaveCommand(item as IElementWithOperations);
        }

        public Command GetSaveCommand(IElementWithOperations element)
        {
            return element == null ? null : new ChangeOperationsCommand(element, operationsListBox.Items.Cast<OperationField>()
                .ToDictionary(x => x, x => originals.TryGetValue(x, out OperationField original) ? original : null));
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            using OperationEditorForm form = new OperationEditorForm(Project, new OperationField("operation" + (operationsListBox.Items.Count + 1)));
            if (form.ShowDialog(this) != DialogResult.OK) return;
            operationsListBox.Items.Add(form.Operation);
            FieldValueChanged();
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            int index = operationsListBox.SelectedIndex;
            if (index < 0) return;
            OperationField edited = (OperationField)operationsListBox.Items[index];
            using OperationEditorForm form = new OperationEditorForm(Project, new OperationField(edited));
            if (form.ShowDialog(this) != DialogResult.OK) return;
            if (originals.TryGetValue(edited, out OperationField original)) originals[form.Operation] = original;
            operationsListBox.Items[index] = form.Operation;
            FieldValueChanged();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            if (operationsListBox.SelectedIndex < 0) return;
            operationsListBox.Items.RemoveAt(operationsListBox.SelectedIndex);
            FieldValueChanged();
        }

        private void Move(int offset)
        {
            int index = operationsListBox.SelectedIndex, target = index + offset;
            if (index < 0 || target < 0 || target >= operationsListBox.Items.Count) return;
            object operation = operationsListBox.Items[index];
            operationsListBox.Items.RemoveAt(index);
            operationsListBox.Items.Insert(target, operation);
            operationsListBox.SelectedIndex = target;
            FieldValueChanged();
        }
    }
}
