/*
 * Provides the roadmap properties page, which edits the timeline period, up to three timeline unit
 * levels with their format strings, the timeline position and the weekend and today markers. The
 * period is either a from/to date range or a from/to stage index range, chosen by two radio
 * buttons. The constructor builds the controls and fills the combo boxes before any model is
 * loaded. LoadElement copies a Roadmap's values into the controls, and GetSaveCommand reads them
 * back into one combined command. The radio handlers enable either the date panel or the stage
 * inputs.
 */
using GarreTix.Localization;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Roadmap
{
    using GarreTix.Common.Utils;
    using ElleRen.Core.Commands.PropertiesCommands.Roadmap;
    using ElleRen.Core.DiagramItems.Roadmap;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Common = GarreTix.Common;

    /// <summary>
    /// Properties page for a Roadmap model element; it edits that element only through the commands
    /// returned by GetSaveCommand.
    /// </summary>
    public class RoadmapDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        /// <summary>
        /// A single list of unit items, built once and added to all three unit combo boxes.
        /// </summary>
        private IList<ObjectComboItem> timelineUnits;
        private List<ObjectComboItem> timelinePositions;
        private Label fromDateLabel;
        private DateTimePicker fromDateTimePicker;
        private DateTimePicker toDateTimePicker;
        private Label toDateLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown toNumericUpDown;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown fromNumericUpDown;
        private Label toIndexLabel;
        private Label fromIndexLabel;
        private RadioButton datesRadioButton;
        private RadioButton stagesRadioButton;
        private GarreTix.Controls.ThemedControls.ThemedComboBox unitComboBox;
        private Label unitLabel;
        private Label timelinePositionLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox timelinePositionComboBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox formatTextBox;
        private Label formatLabel;
        private CheckBox secondaryUnitCheckBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox secondaryFormatTextBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox secondaryUnitComboBox;
        private Label secondaryFormatLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox tertiaryFormatTextBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox tertiaryUnitComboBox;
        private CheckBox tertiaryUnitCheckBox;
        private Label tertiaryFormatLabel;
        private Panel panel;
        private CheckBox markWeekendsCheckBox;
        private DateTimePicker todayDateTimePicker;
        private CheckBox markTodayCheckBox;
        /// <summary>
        /// Designer container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters: InitializeComponent creates the controls, InitializeComboBoxes then
        /// fills them, and localization runs last so every control it walks already exists.
        /// </summary>
        public RoadmapDefinitionControl(IPropertiesDialog form, Core.Projecting.Project? project)
            : base(form, project)
        {
            InitializeComponent();
            Initialize();
            ApplyLocalization();
        }

        private void Initialize()
        {
            InitializeComboBoxes();
        }

        private void InitializeComboBoxes()
        {
            // Each TimelineUnit value becomes an item with a localized caption and the enum value
            // as its ObjectItem. Index 0 is selected in every box, so GetSaveCommand has a
            // SelectedItem to read even if no model was loaded.
            this.timelineUnits = Enum.GetValues(typeof(TimelineUnit)).Cast<TimelineUnit>().Select(x => new ObjectComboItem(Localizer.Instance.GetLocalized(LocalizedFormName, "Control", x.ToString()), x)).ToList();
            this.unitComboBox.AddItems(this.timelineUnits);
            this.unitComboBox.SelectedIndex = 0;
            this.secondaryUnitComboBox.AddItems(this.timelineUnits);
            this.secondaryUnitComboBox.SelectedIndex = 0;
            this.tertiaryUnitComboBox.AddItems(this.timelineUnits);
            this.tertiaryUnitComboBox.SelectedIndex = 0;
            this.timelinePositions = Enum.GetValues(typeof(TimelinePosition)).Cast<TimelinePosition>().Select(x => new ObjectComboItem(Localizer.Instance.GetLocalized(LocalizedFormName, "Control", x.ToString()), x)).ToList();
            this.timelinePositionComboBox.AddItems(this.timelinePositions);
            this.timelinePositionComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// A diagram element is edited through its underlying model element.
        /// </summary>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // A direct cast, so an item that is not a Roadmap throws InvalidCastException.
            var model = (Core.DiagramItems.Roadmap.Roadmap)item;

            // A missing date unchecks the picker instead of changing its Value.
            if (model.FromDate != null)
            {
                this.fromDateTimePicker.Value = model.FromDate.Value;
                this.fromDateTimePicker.Checked = true;
            }
            else
                this.fromDateTimePicker.Checked = false;

            if (model.ToDate != null)
            {
                this.toDateTimePicker.Value = model.ToDate.Value;
                this.toDateTimePicker.Checked = true;
            }
            else
                this.toDateTimePicker.Checked = false;

            // Load timeline definition
            this.unitComboBox.SetSelectedObjectItemValue(model.TimelineUnit);
            this.timelinePositionComboBox.SetSelectedObjectItemValue(model.TimelinePosition);

            // A stage index is copied only when present; otherwise the picker keeps its designer
            // value of 100. Its allowed range is -1000 to 1000.
            if (model.FromIndex != null)
                this.fromNumericUpDown.Value = model.FromIndex.Value;
            if (model.ToIndex != null)
                this.toNumericUpDown.Value = model.ToIndex.Value;

            // Example: both dates and both indexes set gives stages true, then dates true.
            // Checking dates unchecks stages, because both buttons share this control as
            // container, so dates mode wins. With no dates and only FromIndex set, stages is false
            // and dates becomes true.
            this.stagesRadioButton.Checked = (model.FromIndex != null && model.ToIndex != null);
            this.datesRadioButton.Checked = (model.FromDate == null || model.ToDate == null) ? !this.stagesRadioButton.Checked : true;

            this.formatTextBox.Text = model.Format;
            this.secondaryFormatTextBox.Text = model.SecondaryFormat;
            this.tertiaryFormatTextBox.Text = model.TertiaryFormat;

            this.unitComboBox.SetSelectedObjectItemValue(model.TimelineUnit);
            // A unit of 0 means no secondary unit. GetSaveCommand writes 0 when the box is
            // unchecked, so the state survives a save and reload.
            if (model.SecondaryTimelineUnit != 0)
            {
                this.secondaryUnitCheckBox.Checked = true;
                this.secondaryUnitComboBox.SetSelectedObjectItemValue(model.SecondaryTimelineUnit);
            }
            else
            {
                this.secondaryUnitCheckBox.Checked = false;
            }
            if (model.TertiaryTimelineUnit != 0)
            {
                this.tertiaryUnitCheckBox.Checked = true;
                this.tertiaryUnitComboBox.SetSelectedObjectItemValue(model.TertiaryTimelineUnit);
            }
            else
            {
                this.tertiaryUnitCheckBox.Checked = false;
            }

            // These checkboxes sit inside the panel, so they are disabled in stages mode.
            this.markWeekendsCheckBox.Checked = model.MarkWeekends;

            this.markTodayCheckBox.Checked = model.MarkNow;

            return true;
        }

        /// <summary>
        /// Returns no command for a diagram element; only the model-element overload builds one.
        /// </summary>
        public override GarreTix.Common.Commands.Command? GetSaveCommand(ref IConcreteDiagramElement? item)
        {
            return null;
        }

        /// <summary>
        /// Builds one command per setting and wraps them in a single CombinedCommand.
        /// </summary>
        public override GarreTix.Common.Commands.Command? GetSaveCommand(ref IModelElement? item)
        {
            var model = (Core.DiagramItems.Roadmap.Roadmap)item;

            List<GarreTix.Common.Commands.Command> commands = new List<GarreTix.Common.Commands.Command>();

            // If neither radio button is checked, no period command is added and the period is
            // left as it was.
            if (datesRadioButton.Checked)
            {
                // The today picker's Value is passed whether or not its own checkbox is ticked.
                commands.Add(new SetRoadmapPeriodCommand(model, fromDateTimePicker.Value, toDateTimePicker.Value, todayDateTimePicker.Value));
            }
            else if (stagesRadioButton.Checked)
            {
                // The cast to int drops any fraction; with DecimalPlaces at 0 the values are whole
                // numbers.
                commands.Add(new SetRoadmapPeriodCommand(model, (int)fromNumericUpDown.Value, (int)toNumericUpDown.Value));
            }

            commands.Add(new SetRoadmapMarkTodayCommand(model, markTodayCheckBox.Checked));
            commands.Add(new SetRoadmapMarkWeekendsCommand(model, markWeekendsCheckBox.Checked));

            // The last argument is the level: 0 primary, 1 secondary, 2 tertiary.
            commands.Add(new SetRoadmapTimelineUnitCommand(model, (TimelineUnit)((ObjectComboItem)unitComboBox.SelectedItem).ObjectItem, 0));
            commands.Add(new SetRoadmapTimelinePositionCommand(model, (TimelinePosition)((ObjectComboItem)timelinePositionComboBox.SelectedItem).ObjectItem));

            // An unchecked level is stored as unit 0, which LoadElement reads back as unchecked.
            if (secondaryUnitCheckBox.Checked)
                commands.Add(new SetRoadmapTimelineUnitCommand(model, (TimelineUnit)((ObjectComboItem)secondaryUnitComboBox.SelectedItem).ObjectItem, 1));
            else
                commands.Add(new SetRoadmapTimelineUnitCommand(model, 0, 1));

            if (tertiaryUnitCheckBox.Checked)
                commands.Add(new SetRoadmapTimelineUnitCommand(model, (TimelineUnit)((ObjectComboItem)tertiaryUnitComboBox.SelectedItem).ObjectItem, 2));
            else
                commands.Add(new SetRoadmapTimelineUnitCommand(model, 0, 2));

            // All three format strings are saved even when their unit level is switched off.
            commands.Add(new SetRoadmapTimelineFormatCommand(model, formatTextBox.Text, 0));
            commands.Add(new SetRoadmapTimelineFormatCommand(model, secondaryFormatTextBox.Text, 1));
            commands.Add(new SetRoadmapTimelineFormatCommand(model, tertiaryFormatTextBox.Text, 2));

            return new GarreTix.Common.Commands.CombinedCommand("RoadmapProperties", commands);
        }
        
        public SpecializedLocalizer ApplyLocalization()
        {
            // Localizes this control and its children and returns the localizer that did it.
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        /// <summary>
        /// The form name used as the first key for localized strings, including the enum captions
        /// built in InitializeComboBoxes.
        /// </summary>
        public string LocalizedFormName => "RoadmapDefinition";

        /// <summary>
        /// Date edits report a change through the base class's FieldValueChanged.
        /// </summary>
        private void FromDateTimePicker_ValueChanged(object? sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void ToDateTimePicker_ValueChanged(object? sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void MilestonesGrid_DataChanged(object? sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        /// <summary>
        /// Runs when the dates button is toggled, including when LoadElement sets it from code.
        /// </summary>
        private void DatesRadioButton_CheckedChanged(object? sender, EventArgs e)
        {
            this.EnableOrDisableFields();
        }

        /// <summary>
        /// The panel holds the date pickers, the unit and format controls and both mark checkboxes.
        /// Dates mode enables all of them, and stages mode enables only the two index inputs and
        /// their labels.
        /// </summary>
        private void EnableOrDisableFields()
        {
            panel.Enabled = datesRadioButton.Checked;
            fromNumericUpDown.Enabled = stagesRadioButton.Checked;
            toNumericUpDown.Enabled = stagesRadioButton.Checked;
            fromIndexLabel.Enabled = stagesRadioButton.Checked;
            toIndexLabel.Enabled = stagesRadioButton.Checked;
        }

        private void StagesRadioButton_CheckedChanged(object? sender, EventArgs e)
        {
            this.EnableOrDisableFields();
        }

        private void SecondaryUnitCheckBox_CheckedChanged(object? sender, EventArgs e)
        {
        }

        private void TertiaryUnitCheckBox_CheckedChanged(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// The Focused check limits this to changes the user makes. Selections set from code, as in
        /// LoadElement, do not tick the checkbox.
        /// </summary>
        private void SecondaryUnitComboBox_SelectedItemChanged(object? sender, EventArgs e)
        {
            if (secondaryUnitComboBox.Focused)
                secondaryUnitCheckBox.Checked = true;
        }

        /// <summary>
        /// Same rule as the secondary box: only a change made while the tertiary combo box has
        /// focus ticks its checkbox.
        /// </summary>
        private void TertiaryUnitComboBox_SelectedItemChanged(object? sender, EventArgs e)
        {
            if (tertiaryUnitComboBox.Focused)
                tertiaryUnitCheckBox.Checked = true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose; the base class handles the
            // rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fromDateLabel = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toDateLabel = new System.Windows.Forms.Label();
            this.toNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.fromNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.toIndexLabel = new System.Windows.Forms.Label();
            this.fromIndexLabel = new System.Windows.Forms.Label();
            this.datesRadioButton = new System.Windows.Forms.RadioButton();
            this.stagesRadioButton = new System.Windows.Forms.RadioButton();
            this.unitComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.unitLabel = new System.Windows.Forms.Label();
            this.timelinePositionLabel = new System.Windows.Forms.Label();
            this.timelinePositionComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.formatTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.formatLabel = new System.Windows.Forms.Label();
            this.secondaryUnitCheckBox = new System.Windows.Forms.CheckBox();
            this.secondaryFormatTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.secondaryUnitComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.secondaryFormatLabel = new System.Windows.Forms.Label();
            this.tertiaryFormatTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.tertiaryUnitComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.tertiaryUnitCheckBox = new System.Windows.Forms.CheckBox();
            this.tertiaryFormatLabel = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.markWeekendsCheckBox = new System.Windows.Forms.CheckBox();
            this.todayDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.markTodayCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.toNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromNumericUpDown)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // fromDateLabel
            // 
            this.fromDateLabel.AutoSize = true;
            this.fromDateLabel.Location = new System.Drawing.Point(3, 9);
            this.fromDateLabel.Name = "fromDateLabel";
            this.fromDateLabel.Size = new System.Drawing.Size(73, 15);
            this.fromDateLabel.TabIndex = 0;
            this.fromDateLabel.Text = "##FromDate";
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fromDateTimePicker.Location = new System.Drawing.Point(142, 3);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(221, 23);
            this.fromDateTimePicker.TabIndex = 1;
            this.fromDateTimePicker.ValueChanged += new System.EventHandler(this.FromDateTimePicker_ValueChanged);
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.toDateTimePicker.Location = new System.Drawing.Point(142, 32);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(221, 23);
            this.toDateTimePicker.TabIndex = 3;
            this.toDateTimePicker.ValueChanged += new System.EventHandler(this.ToDateTimePicker_ValueChanged);
            // 
            // toDateLabel
            // 
            this.toDateLabel.AutoSize = true;
            this.toDateLabel.Location = new System.Drawing.Point(3, 35);
            this.toDateLabel.Name = "toDateLabel";
            this.toDateLabel.Size = new System.Drawing.Size(57, 15);
            this.toDateLabel.TabIndex = 2;
            this.toDateLabel.Text = "##ToDate";
            // 
            // toNumericUpDown
            // 
            this.toNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.toNumericUpDown.AutoHeight = true;
            this.toNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.toNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.toNumericUpDown.ButtonSize = 20;
            this.toNumericUpDown.DecimalPlaces = 0;
            this.toNumericUpDown.Enabled = false;
            this.toNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toNumericUpDown.IsPercentage = false;
            this.toNumericUpDown.Location = new System.Drawing.Point(118, 412);
            this.toNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.toNumericUpDown.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.toNumericUpDown.Name = "toNumericUpDown";
            this.toNumericUpDown.ShowBorder = true;
            this.toNumericUpDown.Size = new System.Drawing.Size(263, 22);
            this.toNumericUpDown.TabIndex = 8;
            this.toNumericUpDown.ThousandsSeparator = false;
            this.toNumericUpDown.UseDefaultTheme = true;
            this.toNumericUpDown.UseSystemTheme = true;
            this.toNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // fromNumericUpDown
            // 
            this.fromNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fromNumericUpDown.AutoHeight = true;
            this.fromNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.fromNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.fromNumericUpDown.ButtonSize = 20;
            this.fromNumericUpDown.DecimalPlaces = 0;
            this.fromNumericUpDown.Enabled = false;
            this.fromNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.fromNumericUpDown.IsPercentage = false;
            this.fromNumericUpDown.Location = new System.Drawing.Point(118, 384);
            this.fromNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.fromNumericUpDown.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.fromNumericUpDown.Name = "fromNumericUpDown";
            this.fromNumericUpDown.ShowBorder = true;
            this.fromNumericUpDown.Size = new System.Drawing.Size(263, 22);
            this.fromNumericUpDown.TabIndex = 6;
            this.fromNumericUpDown.ThousandsSeparator = false;
            this.fromNumericUpDown.UseDefaultTheme = true;
            this.fromNumericUpDown.UseSystemTheme = true;
            this.fromNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // toIndexLabel
            // 
            this.toIndexLabel.AutoSize = true;
            this.toIndexLabel.Location = new System.Drawing.Point(21, 414);
            this.toIndexLabel.Name = "toIndexLabel";
            this.toIndexLabel.Size = new System.Drawing.Size(62, 15);
            this.toIndexLabel.TabIndex = 7;
            this.toIndexLabel.Text = "##ToStage";
            // 
            // fromIndexLabel
            // 
            this.fromIndexLabel.AutoSize = true;
            this.fromIndexLabel.Location = new System.Drawing.Point(21, 386);
            this.fromIndexLabel.Name = "fromIndexLabel";
            this.fromIndexLabel.Size = new System.Drawing.Size(78, 15);
            this.fromIndexLabel.TabIndex = 5;
            this.fromIndexLabel.Text = "##FromStage";
            // 
            // datesRadioButton
            // 
            this.datesRadioButton.AutoSize = true;
            this.datesRadioButton.Location = new System.Drawing.Point(3, 42);
            this.datesRadioButton.Name = "datesRadioButton";
            this.datesRadioButton.Size = new System.Drawing.Size(68, 19);
            this.datesRadioButton.TabIndex = 2;
            this.datesRadioButton.TabStop = true;
            this.datesRadioButton.Text = "##Dates";
            this.datesRadioButton.UseVisualStyleBackColor = true;
            this.datesRadioButton.CheckedChanged += new System.EventHandler(this.DatesRadioButton_CheckedChanged);
            // 
            // stagesRadioButton
            // 
            this.stagesRadioButton.AutoSize = true;
            this.stagesRadioButton.Location = new System.Drawing.Point(3, 360);
            this.stagesRadioButton.Name = "stagesRadioButton";
            this.stagesRadioButton.Size = new System.Drawing.Size(73, 19);
            this.stagesRadioButton.TabIndex = 4;
            this.stagesRadioButton.TabStop = true;
            this.stagesRadioButton.Text = "##Stages";
            this.stagesRadioButton.UseVisualStyleBackColor = true;
            this.stagesRadioButton.CheckedChanged += new System.EventHandler(this.StagesRadioButton_CheckedChanged);
            // 
            // unitComboBox
            // 
            this.unitComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.unitComboBox.AutoCompleteFromDropDown = false;
            this.unitComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.unitComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.unitComboBox.AutoHeight = true;
            this.unitComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.unitComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.unitComboBox.ButtonSize = 20;
            this.unitComboBox.CustomItemDrawing = false;
            this.unitComboBox.DataSource = null;
            this.unitComboBox.DisplayMember = null;
            this.unitComboBox.DropDownHeight = 0;
            this.unitComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Closed;
            this.unitComboBox.DropDownWidth = 0;
            this.unitComboBox.ItemCreationFunc = null;
            this.unitComboBox.ItemHeight = ((int?)(null));
            this.unitComboBox.ItemOffset = 3;
            this.unitComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.unitComboBox.Localizer = null;
            this.unitComboBox.Location = new System.Drawing.Point(142, 61);
            this.unitComboBox.MaxDropDownItems = 10;
            this.unitComboBox.MaxLength = 32767;
            this.unitComboBox.Name = "unitComboBox";
            this.unitComboBox.SelectedIndex = -1;
            this.unitComboBox.SelectedItem = null;
            this.unitComboBox.SelectedListItem = null;
            this.unitComboBox.SelectedValue = null;
            this.unitComboBox.SelectionLength = 0;
            this.unitComboBox.SelectionStart = 0;
            this.unitComboBox.ShowBorder = true;
            this.unitComboBox.Size = new System.Drawing.Size(221, 24);
            this.unitComboBox.TabIndex = 5;
            this.unitComboBox.UseDefaultTheme = true;
            this.unitComboBox.UseSystemTheme = true;
            this.unitComboBox.ValueMember = null;
            // 
            // unitLabel
            // 
            this.unitLabel.AutoSize = true;
            this.unitLabel.Location = new System.Drawing.Point(3, 64);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(43, 15);
            this.unitLabel.TabIndex = 4;
            this.unitLabel.Text = "##Unit";
            // 
            // timelinePositionLabel
            // 
            this.timelinePositionLabel.AutoSize = true;
            this.timelinePositionLabel.Location = new System.Drawing.Point(3, 6);
            this.timelinePositionLabel.Name = "timelinePositionLabel";
            this.timelinePositionLabel.Size = new System.Drawing.Size(109, 15);
            this.timelinePositionLabel.TabIndex = 0;
            this.timelinePositionLabel.Text = "##TimelinePosition";
            // 
            // timelinePositionComboBox
            // 
            this.timelinePositionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.timelinePositionComboBox.AutoCompleteFromDropDown = false;
            this.timelinePositionComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.timelinePositionComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.timelinePositionComboBox.AutoHeight = true;
            this.timelinePositionComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.timelinePositionComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.timelinePositionComboBox.ButtonSize = 20;
            this.timelinePositionComboBox.CustomItemDrawing = false;
            this.timelinePositionComboBox.DataSource = null;
            this.timelinePositionComboBox.DisplayMember = null;
            this.timelinePositionComboBox.DropDownHeight = 0;
            this.timelinePositionComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Closed;
            this.timelinePositionComboBox.DropDownWidth = 0;
            this.timelinePositionComboBox.ItemCreationFunc = null;
            this.timelinePositionComboBox.ItemHeight = ((int?)(null));
            this.timelinePositionComboBox.ItemOffset = 3;
            this.timelinePositionComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.timelinePositionComboBox.Localizer = null;
            this.timelinePositionComboBox.Location = new System.Drawing.Point(118, 3);
            this.timelinePositionComboBox.MaxDropDownItems = 10;
            this.timelinePositionComboBox.MaxLength = 32767;
            this.timelinePositionComboBox.Name = "timelinePositionComboBox";
            this.timelinePositionComboBox.SelectedIndex = -1;
            this.timelinePositionComboBox.SelectedItem = null;
            this.timelinePositionComboBox.SelectedListItem = null;
            this.timelinePositionComboBox.SelectedValue = null;
            this.timelinePositionComboBox.SelectionLength = 0;
            this.timelinePositionComboBox.SelectionStart = 0;
            this.timelinePositionComboBox.ShowBorder = true;
            this.timelinePositionComboBox.Size = new System.Drawing.Size(263, 24);
            this.timelinePositionComboBox.TabIndex = 1;
            this.timelinePositionComboBox.UseDefaultTheme = true;
            this.timelinePositionComboBox.UseSystemTheme = true;
            this.timelinePositionComboBox.ValueMember = null;
            // 
            // formatTextBox
            // 
            this.formatTextBox.AcceptsReturn = false;
            this.formatTextBox.AcceptsTab = false;
            this.formatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.formatTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.formatTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.formatTextBox.AutoHeight = true;
            this.formatTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.formatTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.formatTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.formatTextBox.Location = new System.Drawing.Point(142, 91);
            this.formatTextBox.MaxLength = 32767;
            this.formatTextBox.Modified = false;
            this.formatTextBox.Multiline = false;
            this.formatTextBox.Name = "formatTextBox";
            this.formatTextBox.PasswordChar = '\0';
            this.formatTextBox.ReadOnly = false;
            this.formatTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.formatTextBox.SelectedText = "";
            this.formatTextBox.SelectionLength = 0;
            this.formatTextBox.SelectionStart = 0;
            this.formatTextBox.ShowBorder = true;
            this.formatTextBox.Size = new System.Drawing.Size(221, 22);
            this.formatTextBox.TabIndex = 7;
            this.formatTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.formatTextBox.UseDefaultTheme = true;
            this.formatTextBox.UseSystemPasswordChar = false;
            this.formatTextBox.UseSystemTheme = true;
            this.formatTextBox.WaterMarkText = "";
            this.formatTextBox.WordWrap = true;
            // 
            // formatLabel
            // 
            this.formatLabel.AutoSize = true;
            this.formatLabel.Location = new System.Drawing.Point(3, 94);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Size = new System.Drawing.Size(59, 15);
            this.formatLabel.TabIndex = 6;
            this.formatLabel.Text = "##Format";
            // 
            // secondaryUnitCheckBox
            // 
            this.secondaryUnitCheckBox.AutoSize = true;
            this.secondaryUnitCheckBox.Checked = true;
            this.secondaryUnitCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.secondaryUnitCheckBox.Location = new System.Drawing.Point(3, 121);
            this.secondaryUnitCheckBox.Name = "secondaryUnitCheckBox";
            this.secondaryUnitCheckBox.Size = new System.Drawing.Size(117, 19);
            this.secondaryUnitCheckBox.TabIndex = 8;
            this.secondaryUnitCheckBox.Text = "##SecondaryUnit";
            this.secondaryUnitCheckBox.UseVisualStyleBackColor = true;
            this.secondaryUnitCheckBox.CheckedChanged += new System.EventHandler(this.SecondaryUnitCheckBox_CheckedChanged);
            // 
            // secondaryFormatTextBox
            // 
            this.secondaryFormatTextBox.AcceptsReturn = false;
            this.secondaryFormatTextBox.AcceptsTab = false;
            this.secondaryFormatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.secondaryFormatTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.secondaryFormatTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.secondaryFormatTextBox.AutoHeight = true;
            this.secondaryFormatTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.secondaryFormatTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.secondaryFormatTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.secondaryFormatTextBox.Location = new System.Drawing.Point(142, 149);
            this.secondaryFormatTextBox.MaxLength = 32767;
            this.secondaryFormatTextBox.Modified = false;
            this.secondaryFormatTextBox.Multiline = false;
            this.secondaryFormatTextBox.Name = "secondaryFormatTextBox";
            this.secondaryFormatTextBox.PasswordChar = '\0';
            this.secondaryFormatTextBox.ReadOnly = false;
            this.secondaryFormatTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.secondaryFormatTextBox.SelectedText = "";
            this.secondaryFormatTextBox.SelectionLength = 0;
            this.secondaryFormatTextBox.SelectionStart = 0;
            this.secondaryFormatTextBox.ShowBorder = true;
            this.secondaryFormatTextBox.Size = new System.Drawing.Size(221, 22);
            this.secondaryFormatTextBox.TabIndex = 11;
            this.secondaryFormatTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.secondaryFormatTextBox.UseDefaultTheme = true;
            this.secondaryFormatTextBox.UseSystemPasswordChar = false;
            this.secondaryFormatTextBox.UseSystemTheme = true;
            this.secondaryFormatTextBox.WaterMarkText = "";
            this.secondaryFormatTextBox.WordWrap = true;
            // 
            // secondaryUnitComboBox
            // 
            this.secondaryUnitComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.secondaryUnitComboBox.AutoCompleteFromDropDown = false;
            this.secondaryUnitComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.secondaryUnitComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.secondaryUnitComboBox.AutoHeight = true;
            this.secondaryUnitComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.secondaryUnitComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.secondaryUnitComboBox.ButtonSize = 20;
            this.secondaryUnitComboBox.CustomItemDrawing = false;
            this.secondaryUnitComboBox.DataSource = null;
            this.secondaryUnitComboBox.DisplayMember = null;
            this.secondaryUnitComboBox.DropDownHeight = 0;
            this.secondaryUnitComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Closed;
            this.secondaryUnitComboBox.DropDownWidth = 0;
            this.secondaryUnitComboBox.ItemCreationFunc = null;
            this.secondaryUnitComboBox.ItemHeight = ((int?)(null));
            this.secondaryUnitComboBox.ItemOffset = 3;
            this.secondaryUnitComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.secondaryUnitComboBox.Localizer = null;
            this.secondaryUnitComboBox.Location = new System.Drawing.Point(142, 119);
            this.secondaryUnitComboBox.MaxDropDownItems = 10;
            this.secondaryUnitComboBox.MaxLength = 32767;
            this.secondaryUnitComboBox.Name = "secondaryUnitComboBox";
            this.secondaryUnitComboBox.SelectedIndex = -1;
            this.secondaryUnitComboBox.SelectedItem = null;
            this.secondaryUnitComboBox.SelectedListItem = null;
            this.secondaryUnitComboBox.SelectedValue = null;
            this.secondaryUnitComboBox.SelectionLength = 0;
            this.secondaryUnitComboBox.SelectionStart = 0;
            this.secondaryUnitComboBox.ShowBorder = true;
            this.secondaryUnitComboBox.Size = new System.Drawing.Size(221, 24);
            this.secondaryUnitComboBox.TabIndex = 9;
            this.secondaryUnitComboBox.UseDefaultTheme = true;
            this.secondaryUnitComboBox.UseSystemTheme = true;
            this.secondaryUnitComboBox.ValueMember = null;
            this.secondaryUnitComboBox.SelectedItemChanged += new System.EventHandler(this.SecondaryUnitComboBox_SelectedItemChanged);
            // 
            // secondaryFormatLabel
            // 
            this.secondaryFormatLabel.AutoSize = true;
            this.secondaryFormatLabel.Location = new System.Drawing.Point(3, 151);
            this.secondaryFormatLabel.Name = "secondaryFormatLabel";
            this.secondaryFormatLabel.Size = new System.Drawing.Size(114, 15);
            this.secondaryFormatLabel.TabIndex = 10;
            this.secondaryFormatLabel.Text = "##SecondaryFormat";
            // 
            // tertiaryFormatTextBox
            // 
            this.tertiaryFormatTextBox.AcceptsReturn = false;
            this.tertiaryFormatTextBox.AcceptsTab = false;
            this.tertiaryFormatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tertiaryFormatTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.tertiaryFormatTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.tertiaryFormatTextBox.AutoHeight = true;
            this.tertiaryFormatTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tertiaryFormatTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.tertiaryFormatTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tertiaryFormatTextBox.Location = new System.Drawing.Point(142, 207);
            this.tertiaryFormatTextBox.MaxLength = 32767;
            this.tertiaryFormatTextBox.Modified = false;
            this.tertiaryFormatTextBox.Multiline = false;
            this.tertiaryFormatTextBox.Name = "tertiaryFormatTextBox";
            this.tertiaryFormatTextBox.PasswordChar = '\0';
            this.tertiaryFormatTextBox.ReadOnly = false;
            this.tertiaryFormatTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tertiaryFormatTextBox.SelectedText = "";
            this.tertiaryFormatTextBox.SelectionLength = 0;
            this.tertiaryFormatTextBox.SelectionStart = 0;
            this.tertiaryFormatTextBox.ShowBorder = true;
            this.tertiaryFormatTextBox.Size = new System.Drawing.Size(221, 22);
            this.tertiaryFormatTextBox.TabIndex = 15;
            this.tertiaryFormatTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tertiaryFormatTextBox.UseDefaultTheme = true;
            this.tertiaryFormatTextBox.UseSystemPasswordChar = false;
            this.tertiaryFormatTextBox.UseSystemTheme = true;
            this.tertiaryFormatTextBox.WaterMarkText = "";
            this.tertiaryFormatTextBox.WordWrap = true;
            // 
            // tertiaryUnitComboBox
            // 
            this.tertiaryUnitComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tertiaryUnitComboBox.AutoCompleteFromDropDown = false;
            this.tertiaryUnitComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.tertiaryUnitComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.tertiaryUnitComboBox.AutoHeight = true;
            this.tertiaryUnitComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.tertiaryUnitComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.tertiaryUnitComboBox.ButtonSize = 20;
            this.tertiaryUnitComboBox.CustomItemDrawing = false;
            this.tertiaryUnitComboBox.DataSource = null;
            this.tertiaryUnitComboBox.DisplayMember = null;
            this.tertiaryUnitComboBox.DropDownHeight = 0;
            this.tertiaryUnitComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Closed;
            this.tertiaryUnitComboBox.DropDownWidth = 0;
            this.tertiaryUnitComboBox.ItemCreationFunc = null;
            this.tertiaryUnitComboBox.ItemHeight = ((int?)(null));
            this.tertiaryUnitComboBox.ItemOffset = 3;
            this.tertiaryUnitComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.tertiaryUnitComboBox.Localizer = null;
            this.tertiaryUnitComboBox.Location = new System.Drawing.Point(142, 177);
            this.tertiaryUnitComboBox.MaxDropDownItems = 10;
            this.tertiaryUnitComboBox.MaxLength = 32767;
            this.tertiaryUnitComboBox.Name = "tertiaryUnitComboBox";
            this.tertiaryUnitComboBox.SelectedIndex = -1;
            this.tertiaryUnitComboBox.SelectedItem = null;
            this.tertiaryUnitComboBox.SelectedListItem = null;
            this.tertiaryUnitComboBox.SelectedValue = null;
            this.tertiaryUnitComboBox.SelectionLength = 0;
            this.tertiaryUnitComboBox.SelectionStart = 0;
            this.tertiaryUnitComboBox.ShowBorder = true;
            this.tertiaryUnitComboBox.Size = new System.Drawing.Size(221, 24);
            this.tertiaryUnitComboBox.TabIndex = 13;
            this.tertiaryUnitComboBox.UseDefaultTheme = true;
            this.tertiaryUnitComboBox.UseSystemTheme = true;
            this.tertiaryUnitComboBox.ValueMember = null;
            this.tertiaryUnitComboBox.SelectedItemChanged += new System.EventHandler(this.TertiaryUnitComboBox_SelectedItemChanged);
            // 
            // tertiaryUnitCheckBox
            // 
            this.tertiaryUnitCheckBox.AutoSize = true;
            this.tertiaryUnitCheckBox.Checked = true;
            this.tertiaryUnitCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tertiaryUnitCheckBox.Location = new System.Drawing.Point(3, 179);
            this.tertiaryUnitCheckBox.Name = "tertiaryUnitCheckBox";
            this.tertiaryUnitCheckBox.Size = new System.Drawing.Size(100, 19);
            this.tertiaryUnitCheckBox.TabIndex = 12;
            this.tertiaryUnitCheckBox.Text = "##TertiaryUnit";
            this.tertiaryUnitCheckBox.UseVisualStyleBackColor = true;
            this.tertiaryUnitCheckBox.CheckedChanged += new System.EventHandler(this.TertiaryUnitCheckBox_CheckedChanged);
            // 
            // tertiaryFormatLabel
            // 
            this.tertiaryFormatLabel.AutoSize = true;
            this.tertiaryFormatLabel.Location = new System.Drawing.Point(3, 209);
            this.tertiaryFormatLabel.Name = "tertiaryFormatLabel";
            this.tertiaryFormatLabel.Size = new System.Drawing.Size(97, 15);
            this.tertiaryFormatLabel.TabIndex = 14;
            this.tertiaryFormatLabel.Text = "##TertiaryFormat";
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Controls.Add(this.markWeekendsCheckBox);
            this.panel.Controls.Add(this.todayDateTimePicker);
            this.panel.Controls.Add(this.markTodayCheckBox);
            this.panel.Controls.Add(this.tertiaryFormatTextBox);
            this.panel.Controls.Add(this.fromDateLabel);
            this.panel.Controls.Add(this.tertiaryUnitComboBox);
            this.panel.Controls.Add(this.secondaryFormatLabel);
            this.panel.Controls.Add(this.tertiaryUnitCheckBox);
            this.panel.Controls.Add(this.secondaryUnitCheckBox);
            this.panel.Controls.Add(this.tertiaryFormatLabel);
            this.panel.Controls.Add(this.fromDateTimePicker);
            this.panel.Controls.Add(this.secondaryFormatTextBox);
            this.panel.Controls.Add(this.toDateLabel);
            this.panel.Controls.Add(this.secondaryUnitComboBox);
            this.panel.Controls.Add(this.toDateTimePicker);
            this.panel.Controls.Add(this.formatLabel);
            this.panel.Controls.Add(this.unitComboBox);
            this.panel.Controls.Add(this.formatTextBox);
            this.panel.Controls.Add(this.unitLabel);
            this.panel.Location = new System.Drawing.Point(18, 65);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(363, 289);
            this.panel.TabIndex = 3;
            // 
            // markWeekendsCheckBox
            // 
            this.markWeekendsCheckBox.AutoSize = true;
            this.markWeekendsCheckBox.Location = new System.Drawing.Point(3, 265);
            this.markWeekendsCheckBox.Name = "markWeekendsCheckBox";
            this.markWeekendsCheckBox.Size = new System.Drawing.Size(121, 19);
            this.markWeekendsCheckBox.TabIndex = 18;
            this.markWeekendsCheckBox.Text = "##MarkWeekends";
            this.markWeekendsCheckBox.UseVisualStyleBackColor = true;
            // 
            // todayDateTimePicker
            // 
            this.todayDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.todayDateTimePicker.Checked = false;
            this.todayDateTimePicker.Location = new System.Drawing.Point(142, 235);
            this.todayDateTimePicker.Name = "todayDateTimePicker";
            this.todayDateTimePicker.ShowCheckBox = true;
            this.todayDateTimePicker.Size = new System.Drawing.Size(221, 23);
            this.todayDateTimePicker.TabIndex = 17;
            // 
            // markTodayCheckBox
            // 
            this.markTodayCheckBox.AutoSize = true;
            this.markTodayCheckBox.Location = new System.Drawing.Point(3, 240);
            this.markTodayCheckBox.Name = "markTodayCheckBox";
            this.markTodayCheckBox.Size = new System.Drawing.Size(98, 19);
            this.markTodayCheckBox.TabIndex = 16;
            this.markTodayCheckBox.Text = "##MarkToday";
            this.markTodayCheckBox.UseVisualStyleBackColor = true;
            // 
            // RoadmapDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.timelinePositionLabel);
            this.Controls.Add(this.timelinePositionComboBox);
            this.Controls.Add(this.stagesRadioButton);
            this.Controls.Add(this.datesRadioButton);
            this.Controls.Add(this.toNumericUpDown);
            this.Controls.Add(this.fromNumericUpDown);
            this.Controls.Add(this.toIndexLabel);
            this.Controls.Add(this.fromIndexLabel);
            this.Controls.Add(this.panel);
            this.Name = "RoadmapDefinitionControl";
            this.Size = new System.Drawing.Size(390, 464);
            ((System.ComponentModel.ISupportInitialize)(this.toNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromNumericUpDown)).EndInit();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
