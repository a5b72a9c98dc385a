/*
 * Edits the expansion mode of a UML expansion region with four radio buttons in one group box.
 * LoadElement checks the button whose kind matches the region's Mode, GetExpansionRegionMode reads
 * the buttons back into a UmlExpansionKind, and GetSaveCommand wraps that kind in a
 * SetExpansionRegionModeCommand. Each button's CheckedChanged handler reports the edit through
 * FieldValueChanged. Texts are localized by AutoLocalizeControl over the whole page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public class ExpansionRegionDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        #region Constructor
        public ExpansionRegionDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
        }
        #endregion Constructor

        #region Interface Methods

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            UmlExpansionRegion expansionRegion = (UmlExpansionRegion) item;
            // Each button is set from its own comparison, so a Mode equal to one of the four kinds
            // leaves just that button checked, while a Mode matching none of them leaves all four
            // unchecked.
            this.undefinedRadioButton.Checked = expansionRegion.Mode == UmlExpansionKind.Undefined;
            this.parallelRadioButton.Checked = expansionRegion.Mode == UmlExpansionKind.Parallel;
            this.streamRadioButton.Checked = expansionRegion.Mode == UmlExpansionKind.Stream;
            this.iterativeRadioButton.Checked = expansionRegion.Mode == UmlExpansionKind.Iterative;

            return true;
        }

        /// <summary>
        /// Buttons are tested in the order undefined, parallel, stream, iterative, and the first
        /// checked one wins; with none checked, as after loading an unmatched Mode, the result
        /// falls back to Undefined.
        /// </summary>
        private UmlExpansionKind GetExpansionRegionMode()
        {
            if (this.undefinedRadioButton.Checked )
            {
                return UmlExpansionKind.Undefined;
            }
            if (this.parallelRadioButton.Checked)
            {
                return UmlExpansionKind.Parallel;
            }
            if (this.streamRadioButton.Checked)
            {
                return UmlExpansionKind.Stream;
            }
            if (this.iterativeRadioButton.Checked)
            {
                return UmlExpansionKind.Iterative;
            }

            return UmlExpansionKind.Undefined;
        }
        
        public override Command GetSaveCommand(ref IModelElement item)
        {
            // The mode is read from the buttons at save time, not cached from the change handlers,
            // so the command reflects whatever is checked when the dialog saves.
            return new SetExpansionRegionModeCommand((UmlExpansionRegion) item, this.GetExpansionRegionMode());
        }
        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this as ILocalizable);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ExpansionRegionDefinition"; }
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// Switching buttons raises CheckedChanged on both the button being cleared and the one
        /// being checked, so one click reports two changes.
        /// </summary>
        private void undefinedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void parallelRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void iterativeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void streamRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        #endregion Events Handlers

        #region Windows Forms Designer

        protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null))
            {
	            components.Dispose();
            }

			base.Dispose(disposing);
        }

		/// <summary>
		/// The four buttons share orientationGroupBox, which makes them mutually exclusive;
		/// undefined starts checked, so before LoadElement runs the page reads as Undefined.
		/// </summary>
		private void InitializeComponent()
		{
        this.orientationGroupBox = new System.Windows.Forms.GroupBox();
        this.streamRadioButton = new System.Windows.Forms.RadioButton();
        this.iterativeRadioButton = new System.Windows.Forms.RadioButton();
        this.parallelRadioButton = new System.Windows.Forms.RadioButton();
        this.undefinedRadioButton = new System.Windows.Forms.RadioButton();
        this.orientationGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // orientationGroupBox
        // 
        this.orientationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.orientationGroupBox.Controls.Add(this.streamRadioButton);
        this.orientationGroupBox.Controls.Add(this.iterativeRadioButton);
        this.orientationGroupBox.Controls.Add(this.parallelRadioButton);
        this.orientationGroupBox.Controls.Add(this.undefinedRadioButton);
        this.orientationGroupBox.Location = new System.Drawing.Point(3, 3);
        this.orientationGroupBox.Name = "orientationGroupBox";
        this.orientationGroupBox.Size = new System.Drawing.Size(427, 119);
        this.orientationGroupBox.TabIndex = 0;
        this.orientationGroupBox.TabStop = false;
        this.orientationGroupBox.Text = "##Mode";
        // 
        // streamRadioButton
        // 
        this.streamRadioButton.AutoSize = true;
        this.streamRadioButton.Location = new System.Drawing.Point(6, 88);
        this.streamRadioButton.Name = "streamRadioButton";
        this.streamRadioButton.Size = new System.Drawing.Size(72, 17);
        this.streamRadioButton.TabIndex = 3;
        this.streamRadioButton.Text = "##Stream";
        this.streamRadioButton.UseVisualStyleBackColor = true;
        this.streamRadioButton.CheckedChanged += new System.EventHandler(this.streamRadioButton_CheckedChanged);
        // 
        // iterativeRadioButton
        // 
        this.iterativeRadioButton.AutoSize = true;
        this.iterativeRadioButton.Location = new System.Drawing.Point(6, 65);
        this.iterativeRadioButton.Name = "iterativeRadioButton";
        this.iterativeRadioButton.Size = new System.Drawing.Size(77, 17);
        this.iterativeRadioButton.TabIndex = 2;
        this.iterativeRadioButton.Text = "##Iterative";
        this.iterativeRadioButton.UseVisualStyleBackColor = true;
        this.iterativeRadioButton.CheckedChanged += new System.EventHandler(this.iterativeRadioButton_CheckedChanged);
        // 
        // parallelRadioButton
        // 
        this.parallelRadioButton.AutoSize = true;
        this.parallelRadioButton.Location = new System.Drawing.Point(6, 42);
        this.parallelRadioButton.Name = "parallelRadioButton";
        this.parallelRadioButton.Size = new System.Drawing.Size(73, 17);
        this.parallelRadioButton.TabIndex = 1;
        this.parallelRadioButton.Text = "##Parallel";
        this.parallelRadioButton.UseVisualStyleBackColor = true;
        this.parallelRadioButton.CheckedChanged += new System.EventHandler(this.parallelRadioButton_CheckedChanged);
        // 
        // undefinedRadioButton
        // 
        this.undefinedRadioButton.AutoSize = true;
        this.undefinedRadioButton.Checked = true;
        this.undefinedRadioButton.Location = new System.Drawing.Point(6, 19);
        this.undefinedRadioButton.Name = "undefinedRadioButton";
        this.undefinedRadioButton.Size = new System.Drawing.Size(88, 17);
        this.undefinedRadioButton.TabIndex = 0;
        this.undefinedRadioButton.TabStop = true;
        this.undefinedRadioButton.Text = "##Undefined";
        this.undefinedRadioButton.UseVisualStyleBackColor = true;
        this.undefinedRadioButton.CheckedChanged += new System.EventHandler(this.undefinedRadioButton_CheckedChanged);
        // 
        // ExpansionRegionDefinitionControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.orientationGroupBox);
        this.Name = "ExpansionRegionDefinitionControl";
        this.Size = new System.Drawing.Size(433, 137);
        this.orientationGroupBox.ResumeLayout(false);
        this.orientationGroupBox.PerformLayout();
        this.ResumeLayout(false);
        }

        #endregion Windows Forms Designer

        #region Controls
        /// <summary>
        /// InitializeComponent never assigns this field, so Dispose finds it null and only the base
        /// disposal runs.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox orientationGroupBox;
        private System.Windows.Forms.RadioButton parallelRadioButton;
        private System.Windows.Forms.RadioButton undefinedRadioButton;
        private System.Windows.Forms.RadioButton streamRadioButton;
        private System.Windows.Forms.RadioButton iterativeRadioButton;
        #endregion Controls
   }
}
