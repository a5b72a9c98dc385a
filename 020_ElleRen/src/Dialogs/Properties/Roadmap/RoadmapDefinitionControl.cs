/*
 * Edits a roadmap's period, timeline unit and timeline position. The period is given either by
 * dates or by stage indexes, and two radio buttons choose which. The constructor builds the
 * controls, then fills the unit and position combo boxes from their enums, then applies
 * localization. LoadElement copies the roadmap into the controls and picks a radio button from
 * which pair of values is complete. Each radio change calls EnableOrDisableFields, which enables
 * only the inputs for the chosen mode. GetSaveCommand emits a period command only for the selected
 * mode, followed by the unit and position commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands.Roadmap;
using ElleRen.Core.DiagramItems.Roadmap;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Roadmap
{
    public class RoadmapDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        /// <summary>
        /// This list holds one ObjectComboItem per TimelineUnit value, in the order Enum.GetValues
        /// returns them, which is sorted by underlying value.
        /// </summary>
        private IList<ObjectComboItem> timelineUnits;
        private List<ObjectComboItem> timelinePositions;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label fromDateLabel;
        private System.Windows.Forms.DateTimePicker fromDateTimePicker;
        private System.Windows.Forms.DateTimePicker toDateTimePicker;
        private System.Windows.Forms.Label toDateLabel;
        private System.Windows.Forms.NumericUpDown toNumericUpDown;
        private System.Windows.Forms.NumericUpDown fromNumericUpDown;
        private System.Windows.Forms.Label toIndexLabel;
        private System.Windows.Forms.Label fromIndexLabel;
        private System.Windows.Forms.RadioButton datesRadioButton;
        private System.Windows.Forms.RadioButton stagesRadioButton;
        private System.Windows.Forms.ComboBox unitComboBox;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.Label timelinePositionLabel;
        private System.Windows.Forms.ComboBox timelinePositionComboBox;

        #region Initialization
        public RoadmapDefinitionControl(ItemPropertiesForm form, Project project) : base(form, project)
        {
            InitializeComponent();
            Initialize();

            ApplyLocalization();
        }

        private void Initialize()
        {
            InitializeComboBoxes();
        }

        /// <summary>
        /// Each enum value is wrapped with a caption looked up by LocalizedFormName, "Control" and
        /// the value's name. Selecting index 0 means SelectedItem is never null, even before any
        /// load, and the casts in GetSaveCommand depend on that.
        /// </summary>
        private void InitializeComboBoxes()
        {
            #region Timeline unit
            timelineUnits = Enum.GetValues(typeof(TimelineUnit)).Cast<TimelineUnit>().Select(
                x => new ObjectComboItem(Localizer.Instance.GetLocalized(this.LocalizedFormName, "Control", x.ToString()), 
                                              x)).ToList();

            unitComboBox.Items.AddRange(timelineUnits.ToArray());
            
            unitComboBox.SelectedIndex = 0;
            #endregion
            #region Timeline position
            timelinePositions = Enum.GetValues(typeof(TimelinePosition)).Cast<TimelinePosition>().Select(
                x => new ObjectComboItem(Localizer.Instance.GetLocalized(this.LocalizedFormName, "Control", x.ToString()),
                                              x)).ToList();

            timelinePositionComboBox.Items.AddRange(timelinePositions.ToArray());
            
            timelinePositionComboBox.SelectedIndex = 0;
            #endregion
        }
        #endregion
        #region Data transfer
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        /// <summary>
        /// The cast throws InvalidCastException if the item is not a Roadmap.
        /// </summary>
        protected override bool LoadElement(IModelElement item)
        {
            Core.DiagramItems.Roadmap.Roadmap roadmap = (Core.DiagramItems.Roadmap.Roadmap)item;

            // A null date leaves the picker's previous value in place.
            if (roadmap.FromDate != null)
            {
                fromDateTimePicker.Value = (DateTime)roadmap.FromDate.Value;
                fromDateTimePicker.Checked = true;
            }
            else
            {
                fromDateTimePicker.Checked = false;
            }
            if (roadmap.ToDate != null)
            {
                toDateTimePicker.Value = (DateTime)roadmap.ToDate.Value;
                toDateTimePicker.Checked = true;
            }
            else
            {
                toDateTimePicker.Checked = false;
            }

            // These selections work only because Initialize has already filled both combo boxes.
            unitComboBox.SetSelectedObjectItemValue(roadmap.TimelineUnit);
            timelinePositionComboBox.SetSelectedObjectItemValue(roadmap.TimelinePosition);

            // An index is copied only when present. Otherwise the up-down keeps its earlier value,
            // which is 0 on a fresh page. Minimum defaults to 0 and Maximum to 100, and assigning
            // a value outside that range throws.
            if (roadmap.FromIndex != null)
            {
                fromNumericUpDown.Value = roadmap.FromIndex.Value;
            }
            if (roadmap.ToIndex != null)
            {
                toNumericUpDown.Value = roadmap.ToIndex.Value;
            }

            // Each mode is chosen only when both of its values exist. For example, FromIndex 1 and
            // ToIndex 3 with no dates checks stages. If a FromDate exists but ToDate is null,
            // dates stays false. When both pairs are complete, dates is checked last, and because
            // the radio buttons share a container, stages is unchecked. When neither pair is
            // complete, neither button is checked.
            stagesRadioButton.Checked = roadmap.FromIndex != null && roadmap.ToIndex != null;
            datesRadioButton.Checked = roadmap.FromDate != null && roadmap.ToDate != null;

            return true;
        }

        public override GarreTix.Common.Commands.Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        /// <summary>
        /// If neither radio button is checked, no period command is added and only the unit and
        /// position commands are saved.
        /// </summary>
        public override GarreTix.Common.Commands.Command GetSaveCommand(ref IModelElement item)
        {
            Core.DiagramItems.Roadmap.Roadmap roadmap = (Core.DiagramItems.Roadmap.Roadmap)item;

            List<GarreTix.Common.Commands.Command> commands = new List<Command>();
            if (datesRadioButton.Checked)
            {
                // The date overload of SetRoadmapPeriodCommand takes both picker values as they
                // stand.
                commands.Add(new SetRoadmapPeriodCommand(roadmap, fromDateTimePicker.Value, toDateTimePicker.Value));
            }
            else if (stagesRadioButton.Checked)
            {
                // The (int) cast truncates toward zero. With DecimalPlaces left at 0, the values
                // are already whole numbers.
                commands.Add(new SetRoadmapPeriodCommand(roadmap, (int)fromNumericUpDown.Value, (int)toNumericUpDown.Value));
            }
            // The unit and position commands are added whatever the mode, so the unit is saved
            // even while its combo box is disabled in stages mode.
            commands.Add(new SetRoadmapTimelineUnitCommand(roadmap, (TimelineUnit)((ObjectComboItem)unitComboBox.SelectedItem).ObjectItem));
            commands.Add(new SetRoadmapTimelinePositionCommand(roadmap, 
                (TimelinePosition)((ObjectComboItem)timelinePositionComboBox.SelectedItem).ObjectItem));

            return new GarreTix.Common.Commands.CombinedCommand("RoadmapProperties", commands);
        }
        #endregion

        #region Localization
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }
        public string LocalizedFormName
        {
            get
            {
                return "RoadmapDefinition";
            }
        }
        #endregion

        #region Events
        private void fromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void toDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void milestonesGrid_DataChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        /// <summary>
        /// Switching modes fires CheckedChanged on both radio buttons, once for the one being
        /// unchecked and once for the one being checked, and both lead to the same update.
        /// </summary>
        private void datesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableOrDisableFields();
        }

        /// <summary>
        /// Dates mode enables the two pickers and the unit combo box. Stages mode enables the two
        /// up-downs. The timeline position combo box is never changed here and stays enabled. If
        /// neither radio button is checked, all five of these inputs are disabled.
        /// </summary>
        private void EnableOrDisableFields()
        {
            fromDateTimePicker.Enabled = datesRadioButton.Checked;
            toDateTimePicker.Enabled = datesRadioButton.Checked;
            fromNumericUpDown.Enabled = stagesRadioButton.Checked;
            toNumericUpDown.Enabled = stagesRadioButton.Checked;
            unitComboBox.Enabled = datesRadioButton.Checked;
        }

        private void stagesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableOrDisableFields();
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.fromDateLabel = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toDateLabel = new System.Windows.Forms.Label();
            this.toNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.fromNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.toIndexLabel = new System.Windows.Forms.Label();
            this.fromIndexLabel = new System.Windows.Forms.Label();
            this.datesRadioButton = new System.Windows.Forms.RadioButton();
            this.stagesRadioButton = new System.Windows.Forms.RadioButton();
            this.unitComboBox = new System.Windows.Forms.ComboBox();
            this.unitLabel = new System.Windows.Forms.Label();
            this.timelinePositionLabel = new System.Windows.Forms.Label();
            this.timelinePositionComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.toNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // fromDateLabel
            // 
            this.fromDateLabel.AutoSize = true;
            this.fromDateLabel.Location = new System.Drawing.Point(21, 71);
            this.fromDateLabel.Name = "fromDateLabel";
            this.fromDateLabel.Size = new System.Drawing.Size(67, 13);
            this.fromDateLabel.TabIndex = 1;
            this.fromDateLabel.Text = "##FromDate";
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fromDateTimePicker.Enabled = false;
            this.fromDateTimePicker.Location = new System.Drawing.Point(118, 65);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(263, 20);
            this.fromDateTimePicker.TabIndex = 2;
            this.fromDateTimePicker.ValueChanged += new System.EventHandler(this.fromDateTimePicker_ValueChanged);
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toDateTimePicker.Enabled = false;
            this.toDateTimePicker.Location = new System.Drawing.Point(118, 91);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(263, 20);
            this.toDateTimePicker.TabIndex = 4;
            this.toDateTimePicker.ValueChanged += new System.EventHandler(this.toDateTimePicker_ValueChanged);
            // 
            // toDateLabel
            // 
            this.toDateLabel.AutoSize = true;
            this.toDateLabel.Location = new System.Drawing.Point(21, 94);
            this.toDateLabel.Name = "toDateLabel";
            this.toDateLabel.Size = new System.Drawing.Size(57, 13);
            this.toDateLabel.TabIndex = 3;
            this.toDateLabel.Text = "##ToDate";
            // 
            // toNumericUpDown
            // 
            this.toNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toNumericUpDown.Enabled = false;
            this.toNumericUpDown.Location = new System.Drawing.Point(118, 196);
            this.toNumericUpDown.Name = "toNumericUpDown";
            this.toNumericUpDown.Size = new System.Drawing.Size(263, 20);
            this.toNumericUpDown.TabIndex = 9;
            // 
            // fromNumericUpDown
            // 
            this.fromNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fromNumericUpDown.Enabled = false;
            this.fromNumericUpDown.Location = new System.Drawing.Point(118, 170);
            this.fromNumericUpDown.Name = "fromNumericUpDown";
            this.fromNumericUpDown.Size = new System.Drawing.Size(263, 20);
            this.fromNumericUpDown.TabIndex = 7;
            // 
            // toIndexLabel
            // 
            this.toIndexLabel.AutoSize = true;
            this.toIndexLabel.Location = new System.Drawing.Point(21, 198);
            this.toIndexLabel.Name = "toIndexLabel";
            this.toIndexLabel.Size = new System.Drawing.Size(62, 13);
            this.toIndexLabel.TabIndex = 8;
            this.toIndexLabel.Text = "##ToStage";
            // 
            // fromIndexLabel
            // 
            this.fromIndexLabel.AutoSize = true;
            this.fromIndexLabel.Location = new System.Drawing.Point(21, 172);
            this.fromIndexLabel.Name = "fromIndexLabel";
            this.fromIndexLabel.Size = new System.Drawing.Size(72, 13);
            this.fromIndexLabel.TabIndex = 6;
            this.fromIndexLabel.Text = "##FromStage";
            // 
            // datesRadioButton
            // 
            this.datesRadioButton.AutoSize = true;
            this.datesRadioButton.Location = new System.Drawing.Point(3, 42);
            this.datesRadioButton.Name = "datesRadioButton";
            this.datesRadioButton.Size = new System.Drawing.Size(67, 17);
            this.datesRadioButton.TabIndex = 0;
            this.datesRadioButton.TabStop = true;
            this.datesRadioButton.Text = "##Dates";
            this.datesRadioButton.UseVisualStyleBackColor = true;
            this.datesRadioButton.CheckedChanged += new System.EventHandler(this.datesRadioButton_CheckedChanged);
            // 
            // stagesRadioButton
            // 
            this.stagesRadioButton.AutoSize = true;
            this.stagesRadioButton.Location = new System.Drawing.Point(3, 146);
            this.stagesRadioButton.Name = "stagesRadioButton";
            this.stagesRadioButton.Size = new System.Drawing.Size(72, 17);
            this.stagesRadioButton.TabIndex = 5;
            this.stagesRadioButton.TabStop = true;
            this.stagesRadioButton.Text = "##Stages";
            this.stagesRadioButton.UseVisualStyleBackColor = true;
            this.stagesRadioButton.CheckedChanged += new System.EventHandler(this.stagesRadioButton_CheckedChanged);
            // 
            // unitComboBox
            // 
            this.unitComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.unitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unitComboBox.Enabled = false;
            this.unitComboBox.FormattingEnabled = true;
            this.unitComboBox.Location = new System.Drawing.Point(118, 117);
            this.unitComboBox.Name = "unitComboBox";
            this.unitComboBox.Size = new System.Drawing.Size(263, 21);
            this.unitComboBox.TabIndex = 11;
            // 
            // unitLabel
            // 
            this.unitLabel.AutoSize = true;
            this.unitLabel.Location = new System.Drawing.Point(21, 120);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(40, 13);
            this.unitLabel.TabIndex = 12;
            this.unitLabel.Text = "##Unit";
            // 
            // timelinePositionLabel
            // 
            this.timelinePositionLabel.AutoSize = true;
            this.timelinePositionLabel.Location = new System.Drawing.Point(3, 6);
            this.timelinePositionLabel.Name = "timelinePositionLabel";
            this.timelinePositionLabel.Size = new System.Drawing.Size(97, 13);
            this.timelinePositionLabel.TabIndex = 14;
            this.timelinePositionLabel.Text = "##TimelinePosition";
            // 
            // timelinePositionComboBox
            // 
            this.timelinePositionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timelinePositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timelinePositionComboBox.FormattingEnabled = true;
            this.timelinePositionComboBox.Location = new System.Drawing.Point(118, 3);
            this.timelinePositionComboBox.Name = "timelinePositionComboBox";
            this.timelinePositionComboBox.Size = new System.Drawing.Size(263, 21);
            this.timelinePositionComboBox.TabIndex = 13;
            // 
            // RoadmapDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.timelinePositionLabel);
            this.Controls.Add(this.timelinePositionComboBox);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.unitComboBox);
            this.Controls.Add(this.stagesRadioButton);
            this.Controls.Add(this.datesRadioButton);
            this.Controls.Add(this.toNumericUpDown);
            this.Controls.Add(this.fromNumericUpDown);
            this.Controls.Add(this.toIndexLabel);
            this.Controls.Add(this.fromIndexLabel);
            this.Controls.Add(this.toDateTimePicker);
            this.Controls.Add(this.toDateLabel);
            this.Controls.Add(this.fromDateTimePicker);
            this.Controls.Add(this.fromDateLabel);
            this.Name = "RoadmapDefinitionControl";
            this.Size = new System.Drawing.Size(390, 236);
            ((System.ComponentModel.ISupportInitialize)(this.toNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
