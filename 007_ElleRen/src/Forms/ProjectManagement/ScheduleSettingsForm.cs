/*
 * Edits a WorkingSchedule in a modal dialog with two tabs: default daily hours and per-weekday
 * hours on one, and a list of exceptional days on the other. Assigning WorkingSchedule copies its
 * values into the controls through BindData. Pressing OK copies the controls back through
 * FillWorkingScheduleByForm, creating a new schedule if none was assigned. While the default-hours
 * box has focus, changing it pushes its value into every checked weekday box. Exceptional days are
 * added through a child dialog and kept in the Tag of each list item, and those tags are what OK
 * writes back.
 */
using GarreTix.Localization;
using ElleRen.Core.Projecting.Management;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Forms.ProjectManagement
{
    public class ScheduleSettingsForm : GarreTix.Controls.Base.DialogForm
    {
        /// <summary>
        /// Fixed string returned by this override of the dialog base; it matches the Name given to
        /// the form in InitializeComponent.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "ScheduleSettingsForm"; }
        }

        /// <summary>
        /// Stays null until the property is assigned; okButton_Click creates a fresh schedule if it
        /// is still null at that point.
        /// </summary>
        private WorkingSchedule workingSchedule;
        /// <summary>
        /// Hidden keeps the designer from writing this property into InitializeComponent, so
        /// binding happens only when code assigns it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkingSchedule WorkingSchedule
        {
            get { return workingSchedule; }
            // Each assignment rebinds, and BindExceptionalDays appends to the list without
            // clearing it, so the days are added again on every assignment.
            set
            {
                workingSchedule = value;
                BindData();
            }
        }

        /// <summary>
        /// InitializeComponent must run first so the controls exist before the theming and scaling
        /// helper runs; the minimum size is 360 by 360.
        /// </summary>
        public ScheduleSettingsForm()
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            SetMinimumSize(360, 360);
        }

        /// <summary>
        /// Opens the exceptional-day dialog owned by this form and disposes it afterwards; a day is
        /// added only when that dialog returns OK.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            using (var form = new ExceptionalWorkingDayForm())
            {
                form.Owner = this;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    ExceptionalWorkingDay d = form.Day;
                    // The text shown is the day's ToString, and the object itself rides in the
                    // item's tag, where FillWorkingScheduleByForm reads it back.
                    holidaysEnhancedListBox.AddItem(new GarreTix.Controls.EnhancedList.EnhancedListItem(d.ToString(), false, d), false);
                }
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // Removes the selected item only after the user answers Yes to the localized
            // confirmation.
            if (Localizer.Instance.ShowLocalizedMessageBox("DeleteExceptionalDay", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                holidaysEnhancedListBox.RemoveSelected();
        }

        /// <summary>
        /// A null schedule returns early and leaves the designer defaults in place.
        /// NumericUpDown.Value throws if a stored value lies outside the 0 to 24 range set in
        /// InitializeComponent.
        /// </summary>
        private void BindData()
        {
            if (workingSchedule == null) return;

            // This raises ValueChanged, but UpdateWorkingHours copies nothing unless the box has
            // focus, so binding never overwrites the weekday values below.
            workingDayNumericUpDown.Value = workingSchedule.WorkingHours;

            // A weekday counts as working exactly when its hours are nonzero; the box still
            // receives the value, so Saturday with 0 shows unchecked with 0.
            mondayCheckBox.Checked = workingSchedule.MondayWorkingHours != decimal.Zero;
            mondayNumericUpDown.Value = workingSchedule.MondayWorkingHours;

            tuesdayCheckBox.Checked = workingSchedule.TuesdayWorkingHours != decimal.Zero;
            tuesdayNumericUpDown.Value = workingSchedule.TuesdayWorkingHours;

            wednesdayCheckBox.Checked = workingSchedule.WednesdayWorkingHours != decimal.Zero;
            wednesdayNumericUpDown.Value = workingSchedule.WednesdayWorkingHours;

            thursdayCheckBox.Checked = workingSchedule.ThursdayWorkingHours != decimal.Zero;
            thursdayNumericUpDown.Value = workingSchedule.ThursdayWorkingHours;

            fridayCheckBox.Checked = workingSchedule.FridayWorkingHours != decimal.Zero;
            fridayNumericUpDown.Value = workingSchedule.FridayWorkingHours;

            saturdayCheckBox.Checked = workingSchedule.SaturdayWorkingHours != decimal.Zero;
            saturdayNumericUpDown.Value = workingSchedule.SaturdayWorkingHours;

            sundayCheckBox.Checked = workingSchedule.SundayWorkingHours != decimal.Zero;
            sundayNumericUpDown.Value = workingSchedule.SundayWorkingHours;

            BindExceptionalDays();
        }

        /// <summary>
        /// Expects ExceptionalDays to be non-null; each day becomes one list item carrying the day
        /// object.
        /// </summary>
        private void BindExceptionalDays()
        {
            foreach (ExceptionalWorkingDay day in workingSchedule.ExceptionalDays)
            {
                holidaysEnhancedListBox.AddItem(new GarreTix.Controls.EnhancedList.EnhancedListItem(day.ToString(), false, day), false);
            }
        }

        /// <summary>
        /// An unchecked weekday is stored as zero whatever its box shows, which is the marker
        /// BindData reads back: Friday checked at 6.5 stores 6.5, and Friday unchecked at 8 stores
        /// 0.
        /// </summary>
        private void FillWorkingScheduleByForm(WorkingSchedule schedule)
        {

            schedule.WorkingHours = workingDayNumericUpDown.Value;

            if (mondayCheckBox.Checked)
                schedule.MondayWorkingHours = mondayNumericUpDown.Value;
            else
                schedule.MondayWorkingHours = decimal.Zero;

            if (tuesdayCheckBox.Checked)
                schedule.TuesdayWorkingHours = tuesdayNumericUpDown.Value;
            else
                schedule.TuesdayWorkingHours = decimal.Zero;

            if (wednesdayCheckBox.Checked)
                schedule.WednesdayWorkingHours = wednesdayNumericUpDown.Value;
            else
                schedule.WednesdayWorkingHours = decimal.Zero;

            if (thursdayCheckBox.Checked)
                schedule.ThursdayWorkingHours = thursdayNumericUpDown.Value;
            else
                schedule.ThursdayWorkingHours = decimal.Zero;

            if (fridayCheckBox.Checked)
                schedule.FridayWorkingHours = fridayNumericUpDown.Value;
            else
                schedule.FridayWorkingHours = decimal.Zero;

            if (saturdayCheckBox.Checked)
                schedule.SaturdayWorkingHours = saturdayNumericUpDown.Value;
            else
                schedule.SaturdayWorkingHours = decimal.Zero;

            if (sundayCheckBox.Checked)
                schedule.SundayWorkingHours = sundayNumericUpDown.Value;
            else
                schedule.SundayWorkingHours = decimal.Zero;



            // The collection is rebuilt from the list, so removed items drop out and the order
            // follows the list; an item whose tag is not an ExceptionalWorkingDay is skipped.
            schedule.ExceptionalDays.Clear();
            foreach (GarreTix.Controls.EnhancedList.EnhancedListItem item in holidaysEnhancedListBox.Items)
            {
                ExceptionalWorkingDay d = item.Tag as ExceptionalWorkingDay;
                if (d != null)
                {
                    schedule.ExceptionalDays.Add(d);
                }
            }
        }

        /// <summary>
        /// Fires on every change of the default-hours box; the Focused check inside decides whether
        /// anything is copied.
        /// </summary>
        private void workingDayNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateWorkingHours();
        }

        private void UpdateWorkingHours()
        {
            // Only user edits propagate. With Monday to Friday checked, typing 7.5 sets those five
            // boxes to 7.5, while Saturday and Sunday keep their values.
            if (workingDayNumericUpDown.Focused)
            {
                if (mondayCheckBox.Checked)
                    mondayNumericUpDown.Value = workingDayNumericUpDown.Value;
                if (tuesdayCheckBox.Checked)
                    tuesdayNumericUpDown.Value = workingDayNumericUpDown.Value;
                if (wednesdayCheckBox.Checked)
                    wednesdayNumericUpDown.Value = workingDayNumericUpDown.Value;
                if (thursdayCheckBox.Checked)
                    thursdayNumericUpDown.Value = workingDayNumericUpDown.Value;
                if (fridayCheckBox.Checked)
                    fridayNumericUpDown.Value = workingDayNumericUpDown.Value;
                if (saturdayCheckBox.Checked)
                    saturdayNumericUpDown.Value = workingDayNumericUpDown.Value;
                if (sundayCheckBox.Checked)
                    sundayNumericUpDown.Value = workingDayNumericUpDown.Value;
            }
        }

        /// <summary>
        /// okButton carries DialogResult.OK, so the dialog closes with OK after this handler has
        /// written the controls into the schedule the caller reads back.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (workingSchedule == null) workingSchedule = new WorkingSchedule();
            FillWorkingScheduleByForm(workingSchedule);
        }

        /// <summary>
        /// Runs the same copy after the box is validated, so an edit typed without a ValueChanged
        /// step still reaches the checked weekdays.
        /// </summary>
        private void workingDayNumericUpDown_Validated(object sender, EventArgs e)
        {
            UpdateWorkingHours();
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the component container only when called from Dispose rather than from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every hours box allows 0 to 24 with two decimals; Enter and Escape map to OK and Cancel
        /// through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.sundayCheckBox = new System.Windows.Forms.CheckBox();
            this.saturdayCheckBox = new System.Windows.Forms.CheckBox();
            this.fridayCheckBox = new System.Windows.Forms.CheckBox();
            this.thursdayCheckBox = new System.Windows.Forms.CheckBox();
            this.wednesdayCheckBox = new System.Windows.Forms.CheckBox();
            this.tuesdayCheckBox = new System.Windows.Forms.CheckBox();
            this.mondayCheckBox = new System.Windows.Forms.CheckBox();
            this.fridayLabel = new System.Windows.Forms.Label();
            this.fridayNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.thursdayLabel = new System.Windows.Forms.Label();
            this.thursdayNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.wednesdayLabel = new System.Windows.Forms.Label();
            this.wednesdayNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.tuesdayLabel = new System.Windows.Forms.Label();
            this.tuesdayNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.mondayLabel = new System.Windows.Forms.Label();
            this.mondayNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.sundayLabel = new System.Windows.Forms.Label();
            this.sundayNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.saturdayHoursLabel = new System.Windows.Forms.Label();
            this.saturdayNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.hoursLabel = new System.Windows.Forms.Label();
            this.workingDayNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.workingDayLabel = new System.Windows.Forms.Label();
            this.holidaysTabPage = new System.Windows.Forms.TabPage();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.holidaysEnhancedListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.tabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fridayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thursdayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wednesdayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuesdayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mondayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sundayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saturdayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingDayNumericUpDown)).BeginInit();
            this.holidaysTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(262, 329);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(343, 329);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl.Controls.Add(this.generalTabPage);
            this.tabControl.Controls.Add(this.holidaysTabPage);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(406, 311);
            this.tabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.AutoScroll = true;
            this.generalTabPage.Controls.Add(this.sundayCheckBox);
            this.generalTabPage.Controls.Add(this.saturdayCheckBox);
            this.generalTabPage.Controls.Add(this.fridayCheckBox);
            this.generalTabPage.Controls.Add(this.thursdayCheckBox);
            this.generalTabPage.Controls.Add(this.wednesdayCheckBox);
            this.generalTabPage.Controls.Add(this.tuesdayCheckBox);
            this.generalTabPage.Controls.Add(this.mondayCheckBox);
            this.generalTabPage.Controls.Add(this.fridayLabel);
            this.generalTabPage.Controls.Add(this.fridayNumericUpDown);
            this.generalTabPage.Controls.Add(this.thursdayLabel);
            this.generalTabPage.Controls.Add(this.thursdayNumericUpDown);
            this.generalTabPage.Controls.Add(this.wednesdayLabel);
            this.generalTabPage.Controls.Add(this.wednesdayNumericUpDown);
            this.generalTabPage.Controls.Add(this.tuesdayLabel);
            this.generalTabPage.Controls.Add(this.tuesdayNumericUpDown);
            this.generalTabPage.Controls.Add(this.mondayLabel);
            this.generalTabPage.Controls.Add(this.mondayNumericUpDown);
            this.generalTabPage.Controls.Add(this.sundayLabel);
            this.generalTabPage.Controls.Add(this.sundayNumericUpDown);
            this.generalTabPage.Controls.Add(this.saturdayHoursLabel);
            this.generalTabPage.Controls.Add(this.saturdayNumericUpDown);
            this.generalTabPage.Controls.Add(this.hoursLabel);
            this.generalTabPage.Controls.Add(this.workingDayNumericUpDown);
            this.generalTabPage.Controls.Add(this.workingDayLabel);
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(398, 285);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "##General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // sundayCheckBox
            // 
            this.sundayCheckBox.AutoSize = true;
            this.sundayCheckBox.Location = new System.Drawing.Point(9, 203);
            this.sundayCheckBox.Name = "sundayCheckBox";
            this.sundayCheckBox.Size = new System.Drawing.Size(76, 17);
            this.sundayCheckBox.TabIndex = 21;
            this.sundayCheckBox.Text = "##Sunday";
            this.sundayCheckBox.UseVisualStyleBackColor = true;
            // 
            // saturdayCheckBox
            // 
            this.saturdayCheckBox.AutoSize = true;
            this.saturdayCheckBox.Location = new System.Drawing.Point(9, 177);
            this.saturdayCheckBox.Name = "saturdayCheckBox";
            this.saturdayCheckBox.Size = new System.Drawing.Size(82, 17);
            this.saturdayCheckBox.TabIndex = 18;
            this.saturdayCheckBox.Text = "##Saturday";
            this.saturdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // fridayCheckBox
            // 
            this.fridayCheckBox.AutoSize = true;
            this.fridayCheckBox.Location = new System.Drawing.Point(9, 151);
            this.fridayCheckBox.Name = "fridayCheckBox";
            this.fridayCheckBox.Size = new System.Drawing.Size(68, 17);
            this.fridayCheckBox.TabIndex = 15;
            this.fridayCheckBox.Text = "##Friday";
            this.fridayCheckBox.UseVisualStyleBackColor = true;
            // 
            // thursdayCheckBox
            // 
            this.thursdayCheckBox.AutoSize = true;
            this.thursdayCheckBox.Location = new System.Drawing.Point(9, 125);
            this.thursdayCheckBox.Name = "thursdayCheckBox";
            this.thursdayCheckBox.Size = new System.Drawing.Size(84, 17);
            this.thursdayCheckBox.TabIndex = 12;
            this.thursdayCheckBox.Text = "##Thursday";
            this.thursdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // wednesdayCheckBox
            // 
            this.wednesdayCheckBox.AutoSize = true;
            this.wednesdayCheckBox.Location = new System.Drawing.Point(9, 99);
            this.wednesdayCheckBox.Name = "wednesdayCheckBox";
            this.wednesdayCheckBox.Size = new System.Drawing.Size(97, 17);
            this.wednesdayCheckBox.TabIndex = 9;
            this.wednesdayCheckBox.Text = "##Wednesday";
            this.wednesdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // tuesdayCheckBox
            // 
            this.tuesdayCheckBox.AutoSize = true;
            this.tuesdayCheckBox.Location = new System.Drawing.Point(9, 73);
            this.tuesdayCheckBox.Name = "tuesdayCheckBox";
            this.tuesdayCheckBox.Size = new System.Drawing.Size(81, 17);
            this.tuesdayCheckBox.TabIndex = 6;
            this.tuesdayCheckBox.Text = "##Tuesday";
            this.tuesdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // mondayCheckBox
            // 
            this.mondayCheckBox.AutoSize = true;
            this.mondayCheckBox.Location = new System.Drawing.Point(9, 47);
            this.mondayCheckBox.Name = "mondayCheckBox";
            this.mondayCheckBox.Size = new System.Drawing.Size(78, 17);
            this.mondayCheckBox.TabIndex = 3;
            this.mondayCheckBox.Text = "##Monday";
            this.mondayCheckBox.UseVisualStyleBackColor = true;
            // 
            // fridayLabel
            // 
            this.fridayLabel.AutoSize = true;
            this.fridayLabel.Location = new System.Drawing.Point(259, 152);
            this.fridayLabel.Name = "fridayLabel";
            this.fridayLabel.Size = new System.Drawing.Size(49, 13);
            this.fridayLabel.TabIndex = 17;
            this.fridayLabel.Text = "##Hours";
            // 
            // fridayNumericUpDown
            // 
            this.fridayNumericUpDown.DecimalPlaces = 2;
            this.fridayNumericUpDown.Location = new System.Drawing.Point(132, 150);
            this.fridayNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.fridayNumericUpDown.Name = "fridayNumericUpDown";
            this.fridayNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.fridayNumericUpDown.TabIndex = 16;
            // 
            // thursdayLabel
            // 
            this.thursdayLabel.AutoSize = true;
            this.thursdayLabel.Location = new System.Drawing.Point(259, 126);
            this.thursdayLabel.Name = "thursdayLabel";
            this.thursdayLabel.Size = new System.Drawing.Size(49, 13);
            this.thursdayLabel.TabIndex = 14;
            this.thursdayLabel.Text = "##Hours";
            // 
            // thursdayNumericUpDown
            // 
            this.thursdayNumericUpDown.DecimalPlaces = 2;
            this.thursdayNumericUpDown.Location = new System.Drawing.Point(132, 124);
            this.thursdayNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.thursdayNumericUpDown.Name = "thursdayNumericUpDown";
            this.thursdayNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.thursdayNumericUpDown.TabIndex = 13;
            // 
            // wednesdayLabel
            // 
            this.wednesdayLabel.AutoSize = true;
            this.wednesdayLabel.Location = new System.Drawing.Point(259, 100);
            this.wednesdayLabel.Name = "wednesdayLabel";
            this.wednesdayLabel.Size = new System.Drawing.Size(49, 13);
            this.wednesdayLabel.TabIndex = 11;
            this.wednesdayLabel.Text = "##Hours";
            // 
            // wednesdayNumericUpDown
            // 
            this.wednesdayNumericUpDown.DecimalPlaces = 2;
            this.wednesdayNumericUpDown.Location = new System.Drawing.Point(132, 98);
            this.wednesdayNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.wednesdayNumericUpDown.Name = "wednesdayNumericUpDown";
            this.wednesdayNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.wednesdayNumericUpDown.TabIndex = 10;
            // 
            // tuesdayLabel
            // 
            this.tuesdayLabel.AutoSize = true;
            this.tuesdayLabel.Location = new System.Drawing.Point(259, 74);
            this.tuesdayLabel.Name = "tuesdayLabel";
            this.tuesdayLabel.Size = new System.Drawing.Size(49, 13);
            this.tuesdayLabel.TabIndex = 8;
            this.tuesdayLabel.Text = "##Hours";
            // 
            // tuesdayNumericUpDown
            // 
            this.tuesdayNumericUpDown.DecimalPlaces = 2;
            this.tuesdayNumericUpDown.Location = new System.Drawing.Point(132, 72);
            this.tuesdayNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.tuesdayNumericUpDown.Name = "tuesdayNumericUpDown";
            this.tuesdayNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.tuesdayNumericUpDown.TabIndex = 7;
            // 
            // mondayLabel
            // 
            this.mondayLabel.AutoSize = true;
            this.mondayLabel.Location = new System.Drawing.Point(259, 48);
            this.mondayLabel.Name = "mondayLabel";
            this.mondayLabel.Size = new System.Drawing.Size(49, 13);
            this.mondayLabel.TabIndex = 5;
            this.mondayLabel.Text = "##Hours";
            // 
            // mondayNumericUpDown
            // 
            this.mondayNumericUpDown.DecimalPlaces = 2;
            this.mondayNumericUpDown.Location = new System.Drawing.Point(132, 46);
            this.mondayNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.mondayNumericUpDown.Name = "mondayNumericUpDown";
            this.mondayNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.mondayNumericUpDown.TabIndex = 4;
            // 
            // sundayLabel
            // 
            this.sundayLabel.AutoSize = true;
            this.sundayLabel.Location = new System.Drawing.Point(259, 204);
            this.sundayLabel.Name = "sundayLabel";
            this.sundayLabel.Size = new System.Drawing.Size(49, 13);
            this.sundayLabel.TabIndex = 23;
            this.sundayLabel.Text = "##Hours";
            // 
            // sundayNumericUpDown
            // 
            this.sundayNumericUpDown.DecimalPlaces = 2;
            this.sundayNumericUpDown.Location = new System.Drawing.Point(132, 202);
            this.sundayNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.sundayNumericUpDown.Name = "sundayNumericUpDown";
            this.sundayNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.sundayNumericUpDown.TabIndex = 22;
            // 
            // saturdayHoursLabel
            // 
            this.saturdayHoursLabel.AutoSize = true;
            this.saturdayHoursLabel.Location = new System.Drawing.Point(259, 178);
            this.saturdayHoursLabel.Name = "saturdayHoursLabel";
            this.saturdayHoursLabel.Size = new System.Drawing.Size(49, 13);
            this.saturdayHoursLabel.TabIndex = 20;
            this.saturdayHoursLabel.Text = "##Hours";
            // 
            // saturdayNumericUpDown
            // 
            this.saturdayNumericUpDown.DecimalPlaces = 2;
            this.saturdayNumericUpDown.Location = new System.Drawing.Point(132, 176);
            this.saturdayNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.saturdayNumericUpDown.Name = "saturdayNumericUpDown";
            this.saturdayNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.saturdayNumericUpDown.TabIndex = 19;
            // 
            // hoursLabel
            // 
            this.hoursLabel.AutoSize = true;
            this.hoursLabel.Location = new System.Drawing.Point(259, 8);
            this.hoursLabel.Name = "hoursLabel";
            this.hoursLabel.Size = new System.Drawing.Size(49, 13);
            this.hoursLabel.TabIndex = 2;
            this.hoursLabel.Text = "##Hours";
            // 
            // workingDayNumericUpDown
            // 
            this.workingDayNumericUpDown.DecimalPlaces = 2;
            this.workingDayNumericUpDown.Location = new System.Drawing.Point(132, 6);
            this.workingDayNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.workingDayNumericUpDown.Name = "workingDayNumericUpDown";
            this.workingDayNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.workingDayNumericUpDown.TabIndex = 1;
            this.workingDayNumericUpDown.ValueChanged += new System.EventHandler(this.workingDayNumericUpDown_ValueChanged);
            this.workingDayNumericUpDown.Validated += new System.EventHandler(this.workingDayNumericUpDown_Validated);
            // 
            // workingDayLabel
            // 
            this.workingDayLabel.AutoSize = true;
            this.workingDayLabel.Location = new System.Drawing.Point(6, 8);
            this.workingDayLabel.Name = "workingDayLabel";
            this.workingDayLabel.Size = new System.Drawing.Size(80, 13);
            this.workingDayLabel.TabIndex = 0;
            this.workingDayLabel.Text = "##WorkingDay";
            // 
            // holidaysTabPage
            // 
            this.holidaysTabPage.Controls.Add(this.removeButton);
            this.holidaysTabPage.Controls.Add(this.addButton);
            this.holidaysTabPage.Controls.Add(this.holidaysEnhancedListBox);
            this.holidaysTabPage.Location = new System.Drawing.Point(4, 22);
            this.holidaysTabPage.Name = "holidaysTabPage";
            this.holidaysTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.holidaysTabPage.Size = new System.Drawing.Size(398, 285);
            this.holidaysTabPage.TabIndex = 1;
            this.holidaysTabPage.Text = "##Holidays";
            this.holidaysTabPage.UseVisualStyleBackColor = true;
            // 
            // removeButton
            // 
            this.removeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.removeButton.Location = new System.Drawing.Point(317, 35);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 4;
            this.removeButton.Text = "##Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.addButton.Location = new System.Drawing.Point(317, 6);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 3;
            this.addButton.Text = "##Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // holidaysEnhancedListBox
            // 
            this.holidaysEnhancedListBox.AllowDrop = true;
            this.holidaysEnhancedListBox.AllowItemMoving = false;
            this.holidaysEnhancedListBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.holidaysEnhancedListBox.BackColor = System.Drawing.Color.White;
            this.holidaysEnhancedListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.holidaysEnhancedListBox.CheckOnClick = false;
            this.holidaysEnhancedListBox.BasicGroupHeaderHeight = 18;
            this.holidaysEnhancedListBox.BasicItemHeight = 40;
            this.holidaysEnhancedListBox.ListBoxType = null;
            this.holidaysEnhancedListBox.Location = new System.Drawing.Point(6, 6);
            this.holidaysEnhancedListBox.Name = "holidaysEnhancedListBox";
            this.holidaysEnhancedListBox.ScrollY = 0;
            this.holidaysEnhancedListBox.SelectedIndex = -1;
            this.holidaysEnhancedListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
            this.holidaysEnhancedListBox.ShowCheckBoxes = false;
            this.holidaysEnhancedListBox.Size = new System.Drawing.Size(305, 273);
            this.holidaysEnhancedListBox.TabIndex = 0;
            // 
            // ScheduleSettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(430, 364);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ScheduleSettingsForm";
            this.tabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fridayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thursdayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wednesdayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuesdayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mondayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sundayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saturdayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingDayNumericUpDown)).EndInit();
            this.holidaysTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage generalTabPage;
        private System.Windows.Forms.TabPage holidaysTabPage;
        /// <summary>
        /// Its item tags hold the ExceptionalWorkingDay objects, which are the only source read
        /// when OK writes the exceptional days.
        /// </summary>
        private GarreTix.Controls.EnhancedList.EnhancedListBox holidaysEnhancedListBox;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Label workingDayLabel;
        private System.Windows.Forms.Label hoursLabel;
        /// <summary>
        /// The default daily hours; its ValueChanged and Validated events drive UpdateWorkingHours.
        /// </summary>
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown workingDayNumericUpDown;
        private System.Windows.Forms.CheckBox sundayCheckBox;
        private System.Windows.Forms.CheckBox saturdayCheckBox;
        private System.Windows.Forms.CheckBox fridayCheckBox;
        private System.Windows.Forms.CheckBox thursdayCheckBox;
        private System.Windows.Forms.CheckBox wednesdayCheckBox;
        private System.Windows.Forms.CheckBox tuesdayCheckBox;
        private System.Windows.Forms.CheckBox mondayCheckBox;
        private System.Windows.Forms.Label fridayLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown fridayNumericUpDown;
        private System.Windows.Forms.Label thursdayLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown thursdayNumericUpDown;
        private System.Windows.Forms.Label wednesdayLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown wednesdayNumericUpDown;
        private System.Windows.Forms.Label tuesdayLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown tuesdayNumericUpDown;
        private System.Windows.Forms.Label mondayLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown mondayNumericUpDown;
        private System.Windows.Forms.Label sundayLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown sundayNumericUpDown;
        private System.Windows.Forms.Label saturdayHoursLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown saturdayNumericUpDown;
    }
}
