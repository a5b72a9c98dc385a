using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Types;

namespace ElleRen.Dialogs.Properties.Fields
{
    /// <summary>
    /// Edits one operation: name, return type, visibility and modifiers, its parameters (each
    /// with the parameter editor), its pre- and postconditions and the exceptions it raises. The
    /// operation given is changed only when OK is pressed; the caller passes a copy and reads it
    /// back as Operation.
    /// </summary>
    public class OperationEditorForm : DialogForm, IPropertiesDialog
    {
        private readonly Project project;
        private readonly OperationField operation;
        private readonly TextBox nameTextBox = new TextBox { Name = "nameTextBox" };
        private readonly TypePicker returnTypePicker = new TypePicker { Name = "returnTypePicker" };
        private readonly ComboBox visibilityComboBox = new ComboBox { Name = "visibilityComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox staticCheckBox = new CheckBox { Name = "staticCheckBox", Text = "##Static", AutoSize = true };
        private readonly CheckBox abstractCheckBox = new CheckBox { Name = "abstractCheckBox", Text = "##Abstract", AutoSize = true };
        private readonly CheckBox queryCheckBox = new CheckBox { Name = "queryCheckBox", Text = "##Query", AutoSize = true };
        private readonly ListBox parametersListBox = new ListBox { Name = "parametersListBox", Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly OperationConditionsControl preconditionsControl;
        private readonly OperationConditionsControl postconditionsControl;
        private readonly OperationExceptionsControl exceptionsControl;

        public OperationField Operation => operation;

        public object EditedItem { get; set; }

        public OperationEditorForm(Project project, OperationField operation)
        {
            this.project = project;
            this.operation = operation;
            EditedItem = operation;
            preconditionsControl = new OperationConditionsControl(this, project) { Dock = DockStyle.Fill };
            postconditionsControl = new OperationConditionsControl(this, project) { Dock = DockStyle.Fill };
            exceptionsControl = new OperationExceptionsControl(this, project) { Dock = DockStyle.Fill };

            TabControl tabs = new TabControl { Name = "mainTabControl", Dock = DockStyle.Fill };
            tabs.TabPages.Add(CreatePage("##General", CreateGeneralPanel()));
            tabs.TabPages.Add(CreatePage("##Parameters", CreateParametersPanel()));
            tabs.TabPages.Add(CreatePage("##Preconditions", preconditionsControl));
            tabs.TabPages.Add(CreatePage("##Postconditions", postconditionsControl));
            tabs.TabPages.Add(CreatePage("##Exceptions", exceptionsControl));
            FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Name = "buttonsPanel", Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK };
            okButton.Click += OkButton_Click;
            buttonsPanel.Controls.Add(cancelButton);
            buttonsPanel.Controls.Add(okButton);
            Controls.Add(tabs);
            Controls.Add(buttonsPanel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(520, 400);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Operation";

            nameTextBox.Text = operation.Name;
            returnTypePicker.Project = project;
            returnTypePicker.SelectedType = operation.ReturnType;
            visibilityComboBox.Items.AddRange(VisibilityTypes.GetVisibilityTypes().Cast<object>().ToArray());
            visibilityComboBox.SelectedItem = operation.Visibility;
            staticCheckBox.Checked = operation.IsStatic;
            abstractCheckBox.Checked = operation.IsAbstract;
            queryCheckBox.Checked = operation.IsQuery;
            parametersListBox.Items.AddRange(operation.Parameters.Select(x => new OperationParameter(x)).Cast<object>().ToArray());
            preconditionsControl.SetConditions(operation.Preconditions);
            postconditionsControl.SetConditions(operation.Postconditions);
            exceptionsControl.SetExceptions(operation.RaisedExceptions);
        }

        public override string LocalizedFormName => "OperationEditor";

        private static TabPage CreatePage(string text, Control content)
        {
            TabPage page = new TabPage(text);
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            return page;
        }

        private Control CreateGeneralPanel()
        {
            TableLayoutPanel panel = new TableLayoutPanel { Name = "generalPanel", ColumnCount = 2 };
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach ((string label, Control control) in new (string, Control)[] { ("##Name", nameTextBox), ("##ReturnType", returnTypePicker),
                ("##Visibility", visibilityComboBox), ("", staticCheckBox), ("", abstractCheckBox), ("", queryCheckBox) })
            {
                panel.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
                if (control is not CheckBox) control.Dock = DockStyle.Fill;
                panel.Controls.Add(control);
            }
            return panel;
        }

        private Control CreateParametersPanel()
        {
            Panel panel = new Panel { Name = "parametersPanel" };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, Width = 90 };
            foreach ((string name, EventHandler click) in new (string, EventHandler)[] { ("##Add", AddParameter_Click), ("##Edit", EditParameter_Click), ("##Remove", RemoveParameter_Click) })
            {
                Button button = new Button { Text = name, Width = 80 };
                button.Click += click;
                buttons.Controls.Add(button);
            }
            parametersListBox.DoubleClick += EditParameter_Click;
            panel.Controls.Add(parametersListBox);
            panel.Controls.Add(buttons);
            return panel;
        }

        private void AddParameter_Click(object sender, EventArgs e)
        {
            using OperationParameterEditorForm form = new OperationParameterEditorForm(project, new OperationParameter("parameter" + (parametersListBox.Items.Count + 1)));
            if (form.ShowDialog(this) == DialogResult.OK) parametersListBox.Items.Add(form.Parameter);
        }

        private void EditParameter_Click(object sender, EventArgs e)
        {
            int index = parametersListBox.SelectedIndex;
            if (index < 0) return;
            using OperationParameterEditorForm form = new OperationParameterEditorForm(project, (OperationParameter)parametersListBox.Items[index]);
            if (form.ShowDialog(this) == DialogResult.OK) parametersListBox.Items[index] = form.Parameter;
        }

        private void RemoveParameter_Click(object sender, EventArgs e)
        {
            if (parametersListBox.SelectedIndex >= 0) parametersListBox.Items.RemoveAt(parametersListBox.SelectedIndex);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            operation.Name = nameTextBox.Text.Trim();
            operation.ReturnType = returnTypePicker.SelectedType;
            if (visibilityComboBox.SelectedItem is VisibilityType visibility) operation.Visibility = visibility;
            operation.IsStatic = staticCheckBox.Checked;
            operation.IsAbstract = abstractCheckBox.Checked;
            operation.IsQuery = queryCheckBox.Checked;
            operation.ClearParameters();
            foreach (OperationParameter parameter in parametersListBox.Items) operation.AddParameter(parameter);
            Replace(operation.Preconditions, preconditionsControl.GetConditions());
            Replace(operation.Postconditions, postconditionsControl.GetConditions());
            Replace(operation.RaisedExceptions, exceptionsControl.GetExceptions());
        }

        private static void Replace<T>(List<T> target, List<T> values)
        {
            target.Clear();
            target.AddRange(values);
        }

        public void NotifyChange(PropertiesEditorPage page)
        {
            NotifyChange();
        }

        public Dictionary<string, object> GetEditorValues()
        {
            return new Dictionary<string, object> { ["Name"] = nameTextBox.Text, ["ReturnType"] = returnTypePicker.SelectedType };
        }

        public object GetEditorValue(string key)
        {
            GetEditorValues().TryGetValue(key, out object value);
            return value;
        }
    }
}
