/*
 * Dialog for editing an exceptional working day's date and hours. Assigning Day copies its date
 * and hours into the picker and the numeric box through BindData. Clicking OK copies them back
 * into the same object, or into a new one if Day was never set. Because okButton has
 * DialogResult.OK, the dialog closes after the handler runs, and the caller reads Day afterwards.
 */
using ElleRen.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.Projecting.Management;

namespace ElleRen.Forms.ProjectManagement
{
    public class ExceptionalWorkingDayForm : DialogForm
    {
        private ExceptionalWorkingDay day;
        private Button okButton;
        private Button cancelButton;
        private Label hoursLabel;
        private ThemedNumericUpDown workingDayNumericUpDown;
        private Label workingDayLabel;
        private EnhancedDataTimePicker dateTimePicker;
        private Label dayLabel;

        public override string LocalizedFormName => "ExceptionalWorkingDayForm";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExceptionalWorkingDay Day
        {
            get => day;
            set
            {
                day = value;
                BindData();
            }
        }

        private IContainer components = null;

        public ExceptionalWorkingDayForm()
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            // Minimum and maximum height are both 155, so the user can resize only the width.
            SetMinimumSize(new Size(340, 155));
            SetMaximumSize(new Size(5000, 155));
        }

        public void BindData()
        {
            dateTimePicker.Value = day.DayDate;
            workingDayNumericUpDown.Value = day.WorkingHours;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // When no day was supplied, a new one is created so that Day returns the edited values
            // to the caller.
            if (day == null)
                day = new ExceptionalWorkingDay();
            FillWorkingDay(day);
        }

        private void FillWorkingDay(ExceptionalWorkingDay day)
        {
            day.WorkingHours = workingDayNumericUpDown.Value;
            // .Date drops any time-of-day part, so only the calendar day is stored.
            day.DayDate = dateTimePicker.Value.Date;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            okButton = new Button();
            cancelButton = new Button();
            hoursLabel = new Label();
            workingDayNumericUpDown = new ThemedNumericUpDown();
            workingDayLabel = new Label();
            dateTimePicker = new EnhancedDataTimePicker();
            dayLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.workingDayNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(239, 93);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(320, 93);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // hoursLabel
            // 
            this.hoursLabel.AutoSize = true;
            this.hoursLabel.Location = new System.Drawing.Point(265, 40);
            this.hoursLabel.Name = "hoursLabel";
            this.hoursLabel.Size = new System.Drawing.Size(49, 13);
            this.hoursLabel.TabIndex = 4;
            this.hoursLabel.Text = "##Hours";
            // 
            // workingDayNumericUpDown
            // 
            this.workingDayNumericUpDown.DecimalPlaces = 2;
            this.workingDayNumericUpDown.Location = new System.Drawing.Point(138, 38);
            this.workingDayNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.workingDayNumericUpDown.Name = "workingDayNumericUpDown";
            this.workingDayNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.workingDayNumericUpDown.TabIndex = 3;
            // 
            // workingDayLabel
            // 
            this.workingDayLabel.AutoSize = true;
            this.workingDayLabel.Location = new System.Drawing.Point(12, 40);
            this.workingDayLabel.Name = "workingDayLabel";
            this.workingDayLabel.Size = new System.Drawing.Size(80, 13);
            this.workingDayLabel.TabIndex = 2;
            this.workingDayLabel.Text = "##WorkingDay";
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.dateTimePicker.Location = new System.Drawing.Point(138, 12);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(257, 20);
            this.dateTimePicker.TabIndex = 1;
            // 
            // dayLabel
            // 
            this.dayLabel.AutoSize = true;
            this.dayLabel.Location = new System.Drawing.Point(12, 18);
            this.dayLabel.Name = "dayLabel";
            this.dayLabel.Size = new System.Drawing.Size(40, 13);
            this.dayLabel.TabIndex = 0;
            this.dayLabel.Text = "##Day";
            // 
            // ExceptionalWorkingDayForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(407, 128);
            this.Controls.Add(this.dayLabel);
            this.Controls.Add(this.dateTimePicker);
            this.Controls.Add(this.hoursLabel);
            this.Controls.Add(this.workingDayNumericUpDown);
            this.Controls.Add(this.workingDayLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExceptionalWorkingDayForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ExceptionalWorkingDayForm";
            ((System.ComponentModel.ISupportInitialize)(this.workingDayNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
