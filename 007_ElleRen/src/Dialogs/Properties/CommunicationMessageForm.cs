/*
 * Edits the sequence expression of a UML communication message in a modal dialog. The constructor
 * builds the controls and fills the message combo box with the operations of the classifier on the
 * chosen direction. The second constructor then copies an existing expression into the controls.
 * Parameter values typed into the grid are kept in a dictionary keyed by parameter name, so they
 * survive switching between operations, while grid rows are rebuilt from the selected operation.
 * Clicking OK builds a new expression into SequenceExpression, which callers read afterwards and
 * which stays null until OK is clicked.
 */
using GarreTix.Controls.Base;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Form for editing communication message properties
    /// </summary>
    public class CommunicationMessageForm : DialogForm
    {
        /// <summary>
        /// Gets or sets the sequence expression
        /// </summary>
        /// <value></value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UmlSequenceExpression SequenceExpression { get; private set; }

        private UmlCommunicationMessage communicationMessage;
        private GarreTix.Controls.FastGrid.GridColumn parameterNameColumn;
        private GarreTix.Controls.FastGrid.GridColumn parameterValueColumn;
        private Button cancelButton;
        private Button okButton;
        private Label sequenceNumberLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox sequenceNumberTextBox;
        private Label messageLabel;
        private Label directionLabel;
        private RadioButton normalDirectionRadioButton;
        private RadioButton reverseDirectionRadioButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox returnValueText;
        private Label returnVariableLabel;
        private Label returnValueLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox messageComboBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox assignResultToTextBox;
        private GroupBox parametersGroupBox;
        private FastGrid parametersGrid;
        private Label guardLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox guardTextBox;
        private CheckBox iterationCheckBox;
        private CheckBox concurrentCheckBox;

        /// <summary>
        /// Holds every value entered for any operation bound so far, keyed only by parameter name,
        /// so it can hold names the current operation lacks. GetParameters filters those out.
        /// </summary>
        private Dictionary<string, string> parameterValues = new Dictionary<string, string>();

        private IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the CommunicationMessageForm dialog.
        /// </summary>
        /// <param name="communicationMessage">The communication message.</param>
        public CommunicationMessageForm(UmlCommunicationMessage communicationMessage)
        {
            // InitializeComponent must run first, because InitializeGrid and BindClass use
            // controls it creates.
            InitializeComponent();
            InitializeScalingAndTheme();
            InitializeGrid();

            // The radio button handlers rebind through this field, so it must be set before the
            // user can change direction.
            this.communicationMessage = communicationMessage;

            // At this point the normal direction radio button is still checked by default, so the
            // combo box lists the normal-direction classifier's operations.
            BindClass(communicationMessage);
        }

        /// <summary>
        /// Initializes a new instance of the CommunicationMessageForm.
        /// </summary>
        /// <param name="communicationMessage">The communication message.</param>
        /// <param name="exp">The exp.</param>
        public CommunicationMessageForm(UmlCommunicationMessage communicationMessage, UmlSequenceExpression exp)
            : this(communicationMessage)
        {
            // Runs after the base constructor has loaded the combo box, so the direction and
            // operation stored in the expression are applied on top of that list.
            BindData(exp);
        }

        /// <summary>
        /// Initializes the grid.
        /// </summary>
        private void InitializeGrid()
        {
            //Sets the width of the line numbers
            parametersGrid.Data.Columns[0].BasicWidth = 25;

            parameterNameColumn = parametersGrid.AddColumn("Name", "Name");
            parameterNameColumn.IsEditable = false;

            parameterValueColumn = parametersGrid.AddColumn("Value", "Value");
            parameterValueColumn.IsEditable = true;
        }

        /// <summary>
        /// Binds the data.
        /// </summary>
        /// <param name="exp">The exp to bind.</param>
        private void BindData(UmlSequenceExpression exp)
        {
            sequenceNumberTextBox.Text = exp.SequenceNumber;
            messageComboBox.Text = exp.Message;
            // Changing the radio buttons raises their CheckedChanged handlers, which reload the
            // combo items for the new direction before the stored operation is selected further
            // down. When IsReverseDirection is false, nothing changes and no reload happens.
            normalDirectionRadioButton.Checked = !exp.IsReverseDirection;
            reverseDirectionRadioButton.Checked = exp.IsReverseDirection;
            iterationCheckBox.Checked = exp.IsIteration;
            concurrentCheckBox.Checked = exp.IsConcurrent;
            guardTextBox.Text = exp.Guard;
            assignResultToTextBox.Text = exp.AssignToVariable;
            returnValueText.Text = exp.ReturnValue;

            // The copy lets grid edits leave the expression's own dictionary untouched until OK
            // builds a new one. A null source keeps the empty dictionary.
            if (exp.ParameterValues != null)
                parameterValues = new Dictionary<string, string>(exp.ParameterValues);

            // Values are copied before the operation is bound, so the grid shows stored values
            // instead of defaults.
            if (exp.MessageOperation != null)
            {
                messageComboBox.SelectedItem = exp.MessageOperation;
                BindOperation();
            }
        }

        /// <summary>
        /// okButton has DialogResult.OK, so SaveData runs in Click before the dialog closes with
        /// that result.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        private void SaveData()
        {
            // The message comes from the combo box Text. Typed text that matches no operation is
            // therefore still saved as the message, while MessageOperation becomes null.
            SequenceExpression = new UmlSequenceExpression(communicationMessage, sequenceNumberTextBox.Text, messageComboBox.Text, reverseDirectionRadioButton.Checked);
            SequenceExpression.AssignToVariable = assignResultToTextBox.Text;
            SequenceExpression.ReturnValue = returnValueText.Text;
            SequenceExpression.IsIteration = iterationCheckBox.Checked;
            SequenceExpression.IsConcurrent = concurrentCheckBox.Checked;
            SequenceExpression.Guard = guardTextBox.Text;
            SequenceExpression.MessageOperation = GetOperation();
            // Only values for parameters of the selected operation are stored, and values left at
            // their defaults are omitted.
            SequenceExpression.ParameterValues = GetParameters();
        }

        /// <summary>
        /// Applies the localization to the form and its children.
        /// </summary>
        /// <returns></returns>
        public override SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer temp = base.ApplyLocalization();
            // The headers "Name" and "Value" set in InitializeGrid act as lookup keys, so the
            // columns must already exist.
            parameterNameColumn.Header = temp.Get(parameterNameColumn.Header, true);
            parameterValueColumn.Header = temp.Get(parameterValueColumn.Header, true);
            return temp;
        }

        public override string LocalizedFormName
        {
            get { return "CommunicationMessageForm"; }
        }

        /// <summary>
        /// Enables/Disables the fields as needed.
        /// </summary>
        private void UpdateFields()
        {
            // Typed text or a non-operation item disables return value, result variable and
            // parameters. The grid then keeps its previous rows but is disabled.
            bool isOperation = messageComboBox.SelectedItem is OperationField;

            returnValueText.Enabled = isOperation; 
            assignResultToTextBox.Enabled = isOperation;
            parametersGroupBox.Enabled = isOperation;
            BindOperation();
        }

        /// <summary>
        /// Binds the operation to the parameter grid.
        /// </summary>
        private void BindOperation()
        {
            OperationField operation = messageComboBox.SelectedItem as OperationField;

            if (operation != null)
            {
                // Clears only the data rows, keeping the fixed header row (FixedRows is 1).
                parametersGrid.ClearNonFixedRows();
                foreach (OperationParameter parameter in operation.Parameters)
                {
                    if (parameterValues.ContainsKey(parameter.Name))
                    {
                        // The first cell fills the fixed line-number column (FixedColumns is 1).
                        // For example, with parameters a (default "0") and b, and a stored value a
                        // = "5", the rows are a = "5" and b = its default.
                        parametersGrid.AddRow(new object[] { "", parameter.Name, parameterValues[parameter.Name] });
                    }
                    else
                    {
                        parametersGrid.AddRow(new object[] { "", parameter.Name, parameter.DefaultValue });
                    }
                }
            }
        }

        private void MessageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateFields();
        }

        private void ParametersGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            // Only value column edits are recorded. The name column is not editable and supplies
            // the key from the same row.
            if (parameterValueColumn.Index == e.ColumnIndex)
            {
                string key = (string)parametersGrid.Data.GetCell(parameterNameColumn, e.RowIndex).Value;
                if (parameterValues.ContainsKey(key))
                {
                    parameterValues[key] = (string)e.NewValue;
                }
                else
                {
                    parameterValues.Add(key, (string)e.NewValue);
                }
            }
        }

        /// <summary>
        /// Gets the parameter values from the grid.
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetParameters()
        {
            // A parameter appears only if a value was stored for it. For example, with parameters
            // a and b and stored values {a: "5", x: "1"}, the result is {a: "5"}. With no
            // operation selected, the result is empty.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            OperationField operation = messageComboBox.SelectedItem as OperationField;
            if (operation != null)
            {
                foreach (OperationParameter parameter in operation.Parameters)
                {
                    if (parameterValues.ContainsKey(parameter.Name))
                    {
                        parameters.Add(parameter.Name, parameterValues[parameter.Name]);
                    }
                }
            }
            return parameters;
        }

        private OperationField GetOperation()
        {
            return messageComboBox.SelectedItem as OperationField;
        }

        private void BindClass(UmlCommunicationMessage obj)
        {
            // Passes true when the reverse direction is chosen, so the other end's classifier
            // supplies the operations.
            UmlClass uclass = obj.GetClassifier(!normalDirectionRadioButton.Checked);

            // If no classifier is found, the combo box keeps its current items.
            if (uclass != null)
            {
                messageComboBox.SetItems(((IElementWithOperations)uclass).Operations);
            }
        }

        /// <summary>
        /// One direction toggle unchecks one button and checks the other, so both handlers fire and
        /// BindClass runs twice. The second run sees the final state.
        /// </summary>
        private void ReverseDirectionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            BindClass(communicationMessage);
        }

        private void NormalDirectionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            BindClass(communicationMessage);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components only on explicit disposal, then lets the base
            // form dispose its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cancelButton = new Button();
            okButton = new Button();
            sequenceNumberLabel = new Label();
            sequenceNumberTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            messageLabel = new Label();
            directionLabel = new Label();
            normalDirectionRadioButton = new RadioButton();
            reverseDirectionRadioButton = new RadioButton();
            returnValueText = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            returnVariableLabel = new Label();
            returnValueLabel = new Label();
            messageComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            assignResultToTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            parametersGroupBox = new GroupBox();
            parametersGrid = new FastGrid();
            guardLabel = new Label();
            guardTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            iterationCheckBox = new CheckBox();
            concurrentCheckBox = new CheckBox();
            parametersGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(413, 366);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 17;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(332, 366);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 16;
            okButton.Text = "%%Buttons.OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButton_Click;
            // 
            // sequenceNumberLabel
            // 
            sequenceNumberLabel.AutoSize = true;
            sequenceNumberLabel.Location = new System.Drawing.Point(12, 15);
            sequenceNumberLabel.Name = "sequenceNumberLabel";
            sequenceNumberLabel.Size = new System.Drawing.Size(107, 13);
            sequenceNumberLabel.TabIndex = 0;
            sequenceNumberLabel.Text = "##SequenceNumber";
            // 
            // sequenceNumberTextBox
            // 
            sequenceNumberTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            sequenceNumberTextBox.Location = new System.Drawing.Point(134, 12);
            sequenceNumberTextBox.Name = "sequenceNumberTextBox";
            sequenceNumberTextBox.Size = new System.Drawing.Size(354, 20);
            sequenceNumberTextBox.TabIndex = 1;
            // 
            // messageLabel
            // 
            messageLabel.AutoSize = true;
            messageLabel.Location = new System.Drawing.Point(9, 116);
            messageLabel.Name = "messageLabel";
            messageLabel.Size = new System.Drawing.Size(64, 13);
            messageLabel.TabIndex = 9;
            messageLabel.Text = "##Message";
            // 
            // directionLabel
            // 
            directionLabel.AutoSize = true;
            directionLabel.Location = new System.Drawing.Point(12, 42);
            directionLabel.Name = "directionLabel";
            directionLabel.Size = new System.Drawing.Size(63, 13);
            directionLabel.TabIndex = 2;
            directionLabel.Text = "##Direction";
            // 
            // normalDirectionRadioButton
            // 
            normalDirectionRadioButton.AutoSize = true;
            normalDirectionRadioButton.Checked = true;
            normalDirectionRadioButton.Location = new System.Drawing.Point(134, 38);
            normalDirectionRadioButton.Name = "normalDirectionRadioButton";
            normalDirectionRadioButton.Size = new System.Drawing.Size(72, 17);
            normalDirectionRadioButton.TabIndex = 3;
            normalDirectionRadioButton.TabStop = true;
            normalDirectionRadioButton.Text = "##Normal";
            normalDirectionRadioButton.UseVisualStyleBackColor = true;
            normalDirectionRadioButton.CheckedChanged += NormalDirectionRadioButton_CheckedChanged;
            // 
            // reverseDirectionRadioButton
            // 
            reverseDirectionRadioButton.AutoSize = true;
            reverseDirectionRadioButton.Location = new System.Drawing.Point(225, 38);
            reverseDirectionRadioButton.Name = "reverseDirectionRadioButton";
            reverseDirectionRadioButton.Size = new System.Drawing.Size(79, 17);
            reverseDirectionRadioButton.TabIndex = 4;
            reverseDirectionRadioButton.Text = "##Reverse";
            reverseDirectionRadioButton.UseVisualStyleBackColor = true;
            reverseDirectionRadioButton.CheckedChanged += ReverseDirectionRadioButton_CheckedChanged;
            // 
            // returnValueText
            // 
            returnValueText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            returnValueText.Enabled = false;
            returnValueText.Location = new System.Drawing.Point(131, 140);
            returnValueText.Name = "returnValueText";
            returnValueText.Size = new System.Drawing.Size(354, 20);
            returnValueText.TabIndex = 12;
            // 
            // returnVariableLabel
            // 
            returnVariableLabel.AutoSize = true;
            returnVariableLabel.Location = new System.Drawing.Point(9, 169);
            returnVariableLabel.Name = "returnVariableLabel";
            returnVariableLabel.Size = new System.Drawing.Size(95, 13);
            returnVariableLabel.TabIndex = 13;
            returnVariableLabel.Text = "##AssignResultTo";
            // 
            // returnValueLabel
            // 
            returnValueLabel.AutoSize = true;
            returnValueLabel.Location = new System.Drawing.Point(9, 143);
            returnValueLabel.Name = "returnValueLabel";
            returnValueLabel.Size = new System.Drawing.Size(80, 13);
            returnValueLabel.TabIndex = 11;
            returnValueLabel.Text = "##ReturnValue";
            // 
            // messageComboBox
            // 
            messageComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            messageComboBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            messageComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            messageComboBox.Location = new System.Drawing.Point(131, 113);
            messageComboBox.Name = "messageComboBox";
            messageComboBox.Size = new System.Drawing.Size(354, 21);
            messageComboBox.TabIndex = 10;
            messageComboBox.SelectedIndexChanged += MessageComboBox_SelectedIndexChanged;
            // 
            // assignResultToTextBox
            // 
            assignResultToTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            assignResultToTextBox.Enabled = false;
            assignResultToTextBox.Location = new System.Drawing.Point(131, 166);
            assignResultToTextBox.Name = "assignResultToTextBox";
            assignResultToTextBox.Size = new System.Drawing.Size(354, 20);
            assignResultToTextBox.TabIndex = 14;
            // 
            // parametersGroupBox
            // 
            parametersGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            parametersGroupBox.Controls.Add(parametersGrid);
            parametersGroupBox.Enabled = false;
            parametersGroupBox.Location = new System.Drawing.Point(12, 192);
            parametersGroupBox.Name = "parametersGroupBox";
            parametersGroupBox.Size = new System.Drawing.Size(476, 168);
            parametersGroupBox.TabIndex = 15;
            parametersGroupBox.TabStop = false;
            parametersGroupBox.Text = "##Parameters";
            // 
            // parametersGrid
            // 
            parametersGrid.AllowAddNewRow = false;
            parametersGrid.AllowColumnDrag = false;
            parametersGrid.AllowDeleteRow = false;
            parametersGrid.AllowEditing = true;
            parametersGrid.AllowMultiSelect = false;
            parametersGrid.AllowRowDrag = false;
            parametersGrid.AllowRowResizing = false;
            parametersGrid.AllowSort = true;
            parametersGrid.BackColor = System.Drawing.SystemColors.Window;
            parametersGrid.ColumnAutoSize = false;
            parametersGrid.DefaultRowHeight = 25;
            parametersGrid.Dock = DockStyle.Fill;
            parametersGrid.EditStyle = EditStyle.DownArrowEdit;
            parametersGrid.ExtendLastColumn = false;
            parametersGrid.FixedCellEditStyle = EditStyle.NotEditable;
            parametersGrid.FixedColumns = 1;
            parametersGrid.FixedRows = 1;
            parametersGrid.Location = new System.Drawing.Point(3, 16);
            parametersGrid.Name = "parametersGrid";
            parametersGrid.OffsetOnlyTreeColumn = false;
            parametersGrid.ShowColumnLines = true;
            parametersGrid.ShowRowLines = true;
            parametersGrid.Size = new System.Drawing.Size(470, 149);
            parametersGrid.TabIndex = 0;
            parametersGrid.VerticalTextInColumns = false;
            parametersGrid.CellEdited += ParametersGrid_CellEdited;
            // 
            // guardLabel
            // 
            guardLabel.AutoSize = true;
            guardLabel.Location = new System.Drawing.Point(9, 90);
            guardLabel.Name = "guardLabel";
            guardLabel.Size = new System.Drawing.Size(50, 13);
            guardLabel.TabIndex = 7;
            guardLabel.Text = "##Guard";
            // 
            // guardTextBox
            // 
            guardTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            guardTextBox.Location = new System.Drawing.Point(131, 87);
            guardTextBox.Name = "guardTextBox";
            guardTextBox.Size = new System.Drawing.Size(354, 20);
            guardTextBox.TabIndex = 8;
            // 
            // iterationCheckBox
            // 
            iterationCheckBox.AutoSize = true;
            iterationCheckBox.Location = new System.Drawing.Point(12, 63);
            iterationCheckBox.Name = "iterationCheckBox";
            iterationCheckBox.Size = new System.Drawing.Size(78, 17);
            iterationCheckBox.TabIndex = 5;
            iterationCheckBox.Text = "##Iteration";
            iterationCheckBox.UseVisualStyleBackColor = true;
            // 
            // concurrentCheckBox
            // 
            concurrentCheckBox.AutoSize = true;
            concurrentCheckBox.Location = new System.Drawing.Point(131, 63);
            concurrentCheckBox.Name = "concurrentCheckBox";
            concurrentCheckBox.Size = new System.Drawing.Size(92, 17);
            concurrentCheckBox.TabIndex = 6;
            concurrentCheckBox.Text = "##Concurrent";
            concurrentCheckBox.UseVisualStyleBackColor = true;
            // 
            // CommunicationMessageForm
            // 
            AcceptButton = okButton;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(500, 399);
            Controls.Add(concurrentCheckBox);
            Controls.Add(iterationCheckBox);
            Controls.Add(guardLabel);
            Controls.Add(guardTextBox);
            Controls.Add(returnValueText);
            Controls.Add(returnVariableLabel);
            Controls.Add(returnValueLabel);
            Controls.Add(messageComboBox);
            Controls.Add(assignResultToTextBox);
            Controls.Add(parametersGroupBox);
            Controls.Add(reverseDirectionRadioButton);
            Controls.Add(normalDirectionRadioButton);
            Controls.Add(directionLabel);
            Controls.Add(messageLabel);
            Controls.Add(sequenceNumberLabel);
            Controls.Add(sequenceNumberTextBox);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Location = new System.Drawing.Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(300, 178);
            Name = "CommunicationMessageForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Message";
			parametersGroupBox.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
