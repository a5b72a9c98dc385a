/*
 * Edits a UML sequence message: its action type, the operation it calls, a value for each
 * parameter of that operation, a return value and the variable it assigns to. LoadElement fills
 * the operation list from the class behind the target lifeline and copies the stored parameter
 * values into parameterValues. ShowParameters rebuilds the grid whenever the selected operation
 * changes, looking up earlier values by parameter name. Each edit raises FieldValueChanged on the
 * page base. GetSaveCommand reads the grid and the fields back into one CombinedCommand of set
 * commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Property page of a sequence message: its kind, the operation of the target lifeline's
    /// class it calls with a value for each parameter, the returned value and the variable it is
    /// assigned to.
    /// </summary>
    public class MessageDefinitionControl : PropertiesEditorPage
    {
        private readonly ComboBox typeComboBox = new ComboBox { Name = "typeComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox operationComboBox = new ComboBox { Name = "operationComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox returnValueTextBox = new TextBox { Name = "returnValueTextBox" };
        private readonly TextBox assignToTextBox = new TextBox { Name = "assignToTextBox" };
        private readonly DataGridView parametersGrid = new DataGridView { Name = "parametersGrid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        /// <summary>
        /// Holds the parameter values as loaded, keyed by parameter name, and prefills the grid
        /// when an operation is shown, so parameters of the same name keep their value across
        /// operations; edits in the grid are not written back here and are read from the grid on
        /// save.
        /// </summary>
        private Dictionary<string, string> parameterValues = new Dictionary<string, string>();

        public MessageDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            typeComboBox.Items.AddRange(Enum.GetValues(typeof(UmlSequenceActionType)).Cast<object>().ToArray());
            parametersGrid.Columns.Add("nameColumn", "Parameter");
            parametersGrid.Columns.Add("valueColumn", "Value");
            parametersGrid.Columns[0].ReadOnly = true;
            // The label column is a fixed 120 pixels and the field column takes the rest; AutoSize
            // lets the panel grow to fit its four rows.
            TableLayoutPanel fields = new TableLayoutPanel { Name = "fieldsPanel", Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(fields, "##Type", typeComboBox);
            AddRow(fields, "##Operation", operationComboBox);
            AddRow(fields, "##ReturnValue", returnValueTextBox);
            AddRow(fields, "##AssignTo", assignToTextBox);
            typeComboBox.SelectedIndexChanged += (sender, e) => FieldValueChanged();
            operationComboBox.SelectedIndexChanged += (sender, e) => { ShowParameters(); FieldValueChanged(); };
            returnValueTextBox.TextChanged += (sender, e) => FieldValueChanged();
            assignToTextBox.TextChanged += (sender, e) => FieldValueChanged();
            parametersGrid.CellValueChanged += (sender, e) => FieldValueChanged();
            // The grid is added before the top-docked field panel, and WinForms docks the
            // last-added control first, so the panel takes the top and the grid fills what
            // remains.
            Controls.Add(parametersGrid);
            Controls.Add(fields);
        }

        private static void AddRow(TableLayoutPanel panel, string label, Control control)
        {
            control.Dock = DockStyle.Fill;
            panel.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(control);
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            if (item is not UmlSequenceAction action) return false;
            typeComboBox.SelectedItem = action.ActionType;
            operationComboBox.Items.Clear();
            // The empty first entry stands for no operation, and the selection falls back to it
            // when the message has none.
            operationComboBox.Items.Add("");
            // The operations offered are those of the class of the lifeline the message goes to.
            if (action.ToItem?.Lifeline?.ClassifierReference != null
                && Project.FindModelElementInAllRepositories(action.ToItem.Lifeline.ClassifierReference.Uid) is UmlClass umlClass)
                operationComboBox.Items.AddRange(umlClass.Operations.Cast<object>().ToArray());
            // The message's current operation is appended when the list lacks it, so it can still
            // be shown as selected.
            if (action.MessageOperation != null && !operationComboBox.Items.Contains(action.MessageOperation)) operationComboBox.Items.Add(action.MessageOperation);
            // The values are copied so that edits leave the message's own dictionary untouched; a
            // null dictionary gives an empty one.
            parameterValues = new Dictionary<string, string>(action.ParameterValues ?? new Dictionary<string, string>());
            // This is set after parameterValues so that ShowParameters, run by the
            // SelectedIndexChanged handler, already sees the message's values; it is called again
            // below because the event does not fire when the selection is unchanged.
            operationComboBox.SelectedItem = (object)action.MessageOperation ?? "";
            ShowParameters();
            returnValueTextBox.Text = action.ReturnValue;
            assignToTextBox.Text = action.AssignToVariable;
            return true;
        }

        private void ShowParameters()
        {
            parametersGrid.Rows.Clear();
            // With the empty entry or nothing selected, the grid stays empty.
            if (operationComboBox.SelectedItem is not OperationField operation) return;
            foreach (OperationParameter parameter in operation.Parameters)
                parametersGrid.Rows.Add(parameter.Name, parameterValues.TryGetValue(parameter.Name, out string value) ? value : "");
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            if (item is not UmlSequenceAction action) return null;
            // Keys are the parameter names from the read-only first column, so two parameters with
            // the same name make ToDictionary throw; an empty value cell becomes an empty string.
            Dictionary<string, string> parameters = parametersGrid.Rows.Cast<DataGridViewRow>()
                .ToDictionary(row => (string)row.Cells[0].Value, row => Convert.ToString(row.Cells[1].Value) ?? "");
            // The operation, parameters, return value and variable are always set, even when
            // unchanged; picking the empty entry sets the operation to null.
            List<Command> commands = new List<Command>
            {
                new SetSequenceMessageOperationCommand(action, operationComboBox.SelectedItem as OperationField),
                new SetSequenceMessageParamsCommand(action, parameters),
                new SetSequenceMessageReturnValueCommand(action, returnValueTextBox.Text),
                new SetSequenceMessageAssignToVarCommand(action, assignToTextBox.Text),
            };
            // The type command goes first, and only when a type is selected.
            if (typeComboBox.SelectedItem is UmlSequenceActionType type) commands.Insert(0, new SetSequenceMessageTypeCommand(action, type));
            return new CombinedCommand("SequenceMessageProperties", commands);
        }
    }
}
