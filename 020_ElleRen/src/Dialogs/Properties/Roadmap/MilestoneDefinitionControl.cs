/*
 * Edits one roadmap milestone: its optional from and to dates, its from and to stage numbers, and
 * its description. LoadElement copies the milestone into the controls, and GetSaveCommand reads
 * the controls back into one combined command. Each date picker shows a checkbox, and an unchecked
 * picker means "no date" both when loading and when saving. Every input's change event calls
 * FieldValueChanged. The constructor must build the controls before Initialize and
 * ApplyLocalization, because both of those work on the controls it creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands.Roadmap;
using ElleRen.Core.DiagramItems.Roadmap;
using ElleRen.Core.Projecting;
using GarreTix.Common.Commands;

namespace ElleRen.Dialogs.Properties.Roadmap
{
    public class MilestoneDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Label fromDateLabel;
        private System.Windows.Forms.DateTimePicker fromDateTimePicker;
        private System.Windows.Forms.DateTimePicker toDateTimePicker;
        private System.Windows.Forms.Label toDateLabel;
        private System.Windows.Forms.NumericUpDown fromNumericUpDown;
        private System.Windows.Forms.NumericUpDown toNumericUpDown;
        private System.Windows.Forms.Label toIndexLabel;
        private System.Windows.Forms.Label fromIndexLabel;
        private System.Windows.Forms.Label descriptionLabel;
        #region Initialization
        public MilestoneDefinitionControl(ItemPropertiesForm form, Project project) : base(form, project)
        {
            InitializeComponent();
            Initialize();

            ApplyLocalization();
        }

        private void Initialize()
        {

        }
        #endregion
        #region Data transfer
        /// <summary>
        /// The diagram-element overload forwards to the element's ModelElement, so both entry
        /// points share one load path.
        /// </summary>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws InvalidCastException for anything that is not a RoadmapMilestone.
            RoadmapMilestone milestone = (RoadmapMilestone)item;

            // A missing date only clears the checkbox. The picker keeps whatever value it showed
            // before.
            if (milestone.FromDate != null)
            {
                fromDateTimePicker.Value = (DateTime)milestone.FromDate.Value;
                fromDateTimePicker.Checked = true;
            }
            else
            {
                fromDateTimePicker.Checked = false;
            }
            if (milestone.ToDate != null)
            {
                toDateTimePicker.Value = (DateTime)milestone.ToDate.Value;
                toDateTimePicker.Checked = true;
            }
            else
            {
                toDateTimePicker.Checked = false;
            }

            // A missing index loads as 0. Because saving always passes both up-down values, a
            // milestone with no FromIndex is written back with 0 after a save. The designer leaves
            // Minimum at 0 and Maximum at 100, so an index outside that range throws on
            // assignment. DecimalPlaces is 3, so fractional stages such as 1.5 are accepted.
            fromNumericUpDown.Value = milestone.FromIndex ?? 0;
            toNumericUpDown.Value = milestone.ToIndex ?? 0;
   
            descriptionTextBox.Text = milestone.Description;
            return true;
        }

        public override GarreTix.Common.Commands.Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }
        
        public override GarreTix.Common.Commands.Command GetSaveCommand(ref IModelElement item)
        {
            // The period command is always built first and the description command second, then
            // both are wrapped in one CombinedCommand named "RoadmapMilestoneProperties".
            RoadmapMilestone milestone = (RoadmapMilestone)item;

            List<GarreTix.Common.Commands.Command> commands = new List<Command>();
            
            // This mirrors LoadElement. For example, a checked from picker and an unchecked to
            // picker give (fromDate, null).
            DateTime? fromDate = null;
            if (fromDateTimePicker.Checked)
            {
                fromDate = fromDateTimePicker.Value;
            }
            DateTime? toDate = null;
            if (toDateTimePicker.Checked)
            {
                toDate = toDateTimePicker.Value;
            }
            // The stage numbers are passed as decimals, without rounding, so 2.250 stays 2.250.
            commands.Add(new SetMilestonePeriodCommand(milestone, fromDate, toDate, fromNumericUpDown.Value, toNumericUpDown.Value));

            commands.Add(new SetMilestoneDescriptionCommand(milestone, descriptionTextBox.Text));

            return new GarreTix.Common.Commands.CombinedCommand("RoadmapMilestoneProperties", commands);
        }
        #endregion

        #region Localization
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }
        /// <summary>
        /// This key is the form name the localizer uses to look up this page's texts.
        /// </summary>
        public string LocalizedFormName
        {
            get
            {
                return "RoadmapMilestoneDefinition";
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Every edit, whether in the text, a date or a number, raises the same FieldValueChanged
        /// notification.
        /// </summary>
        private void descriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }
        private void fromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }
        private void toDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void fromNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void toNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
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
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.fromDateLabel = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toDateLabel = new System.Windows.Forms.Label();
            this.fromNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.toNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.toIndexLabel = new System.Windows.Forms.Label();
            this.fromIndexLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.fromNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.AcceptsReturn = true;
            this.descriptionTextBox.AcceptsTab = true;
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.Location = new System.Drawing.Point(6, 126);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.descriptionTextBox.Size = new System.Drawing.Size(381, 144);
            this.descriptionTextBox.TabIndex = 9;
            this.descriptionTextBox.TextChanged += new System.EventHandler(this.descriptionTextBox_TextChanged);
            // 
            // fromDateLabel
            // 
            this.fromDateLabel.AutoSize = true;
            this.fromDateLabel.Location = new System.Drawing.Point(3, 6);
            this.fromDateLabel.Name = "fromDateLabel";
            this.fromDateLabel.Size = new System.Drawing.Size(67, 13);
            this.fromDateLabel.TabIndex = 0;
            this.fromDateLabel.Text = "##FromDate";
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fromDateTimePicker.Location = new System.Drawing.Point(104, 3);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.ShowCheckBox = true;
            this.fromDateTimePicker.Size = new System.Drawing.Size(283, 20);
            this.fromDateTimePicker.TabIndex = 1;
            this.fromDateTimePicker.ValueChanged += new System.EventHandler(this.fromDateTimePicker_ValueChanged);
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toDateTimePicker.Location = new System.Drawing.Point(104, 29);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.ShowCheckBox = true;
            this.toDateTimePicker.Size = new System.Drawing.Size(283, 20);
            this.toDateTimePicker.TabIndex = 3;
            this.toDateTimePicker.ValueChanged += new System.EventHandler(this.toDateTimePicker_ValueChanged);
            // 
            // toDateLabel
            // 
            this.toDateLabel.AutoSize = true;
            this.toDateLabel.Location = new System.Drawing.Point(3, 32);
            this.toDateLabel.Name = "toDateLabel";
            this.toDateLabel.Size = new System.Drawing.Size(57, 13);
            this.toDateLabel.TabIndex = 2;
            this.toDateLabel.Text = "##ToDate";
            // 
            // fromNumericUpDown
            // 
            this.fromNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fromNumericUpDown.DecimalPlaces = 3;
            this.fromNumericUpDown.Location = new System.Drawing.Point(104, 55);
            this.fromNumericUpDown.Name = "fromNumericUpDown";
            this.fromNumericUpDown.Size = new System.Drawing.Size(283, 20);
            this.fromNumericUpDown.TabIndex = 5;
            this.fromNumericUpDown.ValueChanged += new System.EventHandler(this.fromNumericUpDown_ValueChanged);
            // 
            // toNumericUpDown
            // 
            this.toNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toNumericUpDown.DecimalPlaces = 3;
            this.toNumericUpDown.Location = new System.Drawing.Point(104, 81);
            this.toNumericUpDown.Name = "toNumericUpDown";
            this.toNumericUpDown.Size = new System.Drawing.Size(283, 20);
            this.toNumericUpDown.TabIndex = 7;
            this.toNumericUpDown.ValueChanged += new System.EventHandler(this.toNumericUpDown_ValueChanged);
            // 
            // toIndexLabel
            // 
            this.toIndexLabel.AutoSize = true;
            this.toIndexLabel.Location = new System.Drawing.Point(3, 83);
            this.toIndexLabel.Name = "toIndexLabel";
            this.toIndexLabel.Size = new System.Drawing.Size(62, 13);
            this.toIndexLabel.TabIndex = 6;
            this.toIndexLabel.Text = "##ToStage";
            // 
            // fromIndexLabel
            // 
            this.fromIndexLabel.AutoSize = true;
            this.fromIndexLabel.Location = new System.Drawing.Point(3, 57);
            this.fromIndexLabel.Name = "fromIndexLabel";
            this.fromIndexLabel.Size = new System.Drawing.Size(72, 13);
            this.fromIndexLabel.TabIndex = 4;
            this.fromIndexLabel.Text = "##FromStage";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(3, 110);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(74, 13);
            this.descriptionLabel.TabIndex = 8;
            this.descriptionLabel.Text = "##Description";
            // 
            // RoadmapMilestoneDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toNumericUpDown);
            this.Controls.Add(this.fromNumericUpDown);
            this.Controls.Add(this.toDateTimePicker);
            this.Controls.Add(this.fromDateTimePicker);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.toIndexLabel);
            this.Controls.Add(this.fromIndexLabel);
            this.Controls.Add(this.toDateLabel);
            this.Controls.Add(this.fromDateLabel);
            this.Name = "LabelDefinitionControl";
            this.Size = new System.Drawing.Size(390, 273);
            ((System.ComponentModel.ISupportInitialize)(this.fromNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
