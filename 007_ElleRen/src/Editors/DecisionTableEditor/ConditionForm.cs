using GarreTix.Localization;
using ElleRen.Core.DiagramItems.DecisionTable;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Editors.DecisionTableEditor
{
    public partial class ConditionForm : GarreTix.Controls.Base.DialogForm
    {
        DecisionTable decisionTable = null;
        DecisionTableCondition condition = null;

        public override string LocalizedFormName => "DecisionTableConditionForm";

        /// <summary>
        /// Creates a new ConditionForm that will create a new Condition for the provided
        /// DecisionTable.
        /// </summary>
        /// <param name="table">The table that the new Condition will be for.</param>
        public ConditionForm(DecisionTable table)
        {
            InitializeComponent();
            // Minimum and maximum heights are both 400, so the dialog can only be resized in
            // width, from 288 to 4000.
            SetMaximumSize(new System.Drawing.Size(4000, 400));
            SetMinimumSize(new System.Drawing.Size(288, 400));
            InitializeScalingAndTheme();

            decisionTable = table;
        }

        /// <summary>
        /// Creates a new ConditionForm that will edit a Condition
        /// of a DecisionTable.
        /// </summary>
        /// <param name="condition">Condition to edit.</param>
        public ConditionForm(DecisionTableCondition condition)
            : this(condition.Owner)
        {
            // The chained constructor has already run InitializeComponent and set decisionTable
            // from condition.Owner, so the controls exist before BindData fills them.
            this.condition = condition;

            BindData(condition);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Binds the form to the Condition being edited or created.
        /// </summary>
        /// <param name="condition">Condition being edited.</param>
        private void BindData(DecisionTableCondition condition)
        {
            nameTextBox.Text = condition.Name;
            // Joined with the same separator GetCustomOptions splits on, so editing and saving
            // keeps each option on its own line.
            customChoicesTextBox.Text = string.Join(Environment.NewLine, condition.CustomOptions.ToArray());

            switch (condition.ValueType)
            {
                case DecisionTableValueType.CustomChoice:
                    // Checking this raises customRadioButton_CheckedChanged, which enables the
                    // choices box that the designer starts disabled.
                    customRadioButton.Checked = true;
                    break;
                case DecisionTableValueType.Date:
                    dateRadioButton.Checked = true;
                    break;
                case DecisionTableValueType.Number:
                    numberRadioButton.Checked = true;
                    break;
                case DecisionTableValueType.Text:
                    textRadioButton.Checked = true;
                    break;
                case DecisionTableValueType.Time:
                    timeRadioButton.Checked = true;
                    break;
                case DecisionTableValueType.YesNoType:
                    yesNoRadioButton.Checked = true;
                    break;
                case DecisionTableValueType.YesNoUnknown:
                    yesNoUnknownRadioButton.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// When clicking the OK button in the dialog, creates a new Condition and binds the
        /// contents of the dialog to the Condition created for use in the dialog's client form.
        /// </summary>
        /// <param name="sender">The okButton</param>
        /// <param name="e">Standard event args.</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // A new condition is always built here, even when the form was opened on an existing
            // one, so callers read the result through Condition. The name is passed as empty and
            // the type as YesNo because both are overwritten on the next lines.
            condition = new DecisionTableCondition(decisionTable, "", DecisionTableValueType.YesNoType);
            condition.Name = nameTextBox.Text;
            condition.ValueType = GetSelectedValueType();
            // Options are stored whatever value type is selected, so choices typed before
            // switching away from Custom are still kept.
            condition.CustomOptions.Set(GetCustomOptions(), false);
        }

        List<string> GetCustomOptions()
        {
            // Blank lines are dropped. For example, "High", "", "Low" on three lines gives two
            // options, but a line of spaces stays as an option. Splitting on Environment.NewLine
            // matches the join in BindData, so options survive a round trip.
            return customChoicesTextBox.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
        }

        DecisionTableValueType GetSelectedValueType()
        {
            if (textRadioButton.Checked) return DecisionTableValueType.Text;
            else if (yesNoRadioButton.Checked) return DecisionTableValueType.YesNoType;
            else if (yesNoUnknownRadioButton.Checked) return DecisionTableValueType.YesNoUnknown;
            else if (numberRadioButton.Checked) return DecisionTableValueType.Number;
            else if (dateRadioButton.Checked) return DecisionTableValueType.Date;
            else if (timeRadioButton.Checked) return DecisionTableValueType.Time;
            else if (customRadioButton.Checked) return DecisionTableValueType.CustomChoice;

            // YesNo is also the button the designer checks by default, so an unset selection and a
            // fresh form agree.
            return DecisionTableValueType.YesNoType; // Just default to YesNo if we don't have something selected
        }

        private void customRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This keeps the choices box editable only while Custom is selected.
            customChoicesTextBox.Enabled = customRadioButton.Checked;
        }

        /// <summary>
        /// Gets/Sets the Condition being edited by the ConditionForm.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DecisionTableCondition Condition
        {
            get
            {
                return condition;
            }
            set
            {
                condition = value;
            }
        }
    }
}
