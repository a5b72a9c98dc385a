/*
 * Edits the conditions for connecting two custom diagram elements as grid rows of left operand,
 * comparison type and right operand. The caller sets Conditions before the dialog loads and reads
 * it after OK. OnLoad fills the grid from Conditions. The OK click handler replaces Conditions
 * with a new set built from the typed rows, or with null.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.CustomDiagramming;

namespace ElleRen.CustomDiagramCreation
{
    /// <summary>
    /// The conditions under which two elements of a custom diagram may be connected: each a
    /// comparison of a left and a right operand. No rows means no conditions (null).
    /// </summary>
    public class ConnectionDetailForm : DialogForm
    {
        /// <summary>
        /// Users can add and delete rows; the blank row for new entries is skipped on OK.
        /// </summary>
        private readonly DataGridView conditionsGrid = new DataGridView { Name = "conditionsGrid", Dock = DockStyle.Fill, AllowUserToAddRows = true, AllowUserToDeleteRows = true, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public ConnectorConditions Conditions { get; set; }

        public override string LocalizedFormName
        {
            get { return "ConnectionDetailForm"; }
        }

        public ConnectionDetailForm(ElementDefinition fromElement, ElementDefinition toElement)
        {
            // ValueType makes the cells hold ConditionType values, and the check on OK relies on
            // that.
            var typeColumn = new DataGridViewComboBoxColumn { Name = "typeColumn", HeaderText = "Condition", DataSource = Enum.GetValues(typeof(ConditionType)), ValueType = typeof(ConditionType) };
            // The columns go left, type, right, which gives cell indices 0, 1 and 2 used in OnLoad
            // and on OK.
            conditionsGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "leftColumn", HeaderText = "Left" });
            conditionsGrid.Columns.Add(typeColumn);
            conditionsGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "rightColumn", HeaderText = "Right" });
            Controls.Add(conditionsGrid);
            // A missing element leaves its side of the arrow empty.
            Controls.Add(new Label { Name = "connectionLabel", Dock = DockStyle.Top, Text = fromElement?.Name + " \u2192 " + toElement?.Name, Padding = new Padding(4) });

            var okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
            var cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };
            AddDialogButtons(okButton, cancelButton);
            // This handler runs before the dialog closes with OK, so Conditions is already set
            // when ShowDialog returns.
            okButton.Click += OkButton_Click;
            ClientSize = new Size(480, 280);
            StartPosition = FormStartPosition.CenterParent;
            ShowIcon = false;
            Name = "ConnectionDetailForm";
            InitializeScalingAndTheme();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Filling happens at load rather than in the constructor, because Conditions is set
            // after construction; null gives an empty grid.
            foreach (ConnectorCondition condition in Conditions?.Items ?? Enumerable.Empty<ConnectorCondition>())
                conditionsGrid.Rows.Add(condition.Left, condition.Type, condition.Right);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            var conditions = new ConnectorConditions();
            foreach (DataGridViewRow row in conditionsGrid.Rows)
            {
                // A row with no type chosen is dropped even if it has operands; a non-string or
                // empty operand cell becomes null.
                if (row.IsNewRow || !(row.Cells[1].Value is ConditionType type))
                    continue;
                conditions.Items.Add(new ConnectorCondition(type, row.Cells[0].Value as string, row.Cells[2].Value as string));
            }
            // If every row was dropped, the result is null rather than an empty set; Cancel leaves
            // the earlier value.
            Conditions = conditions.Items.Count > 0 ? conditions : null;
        }
    }
}
