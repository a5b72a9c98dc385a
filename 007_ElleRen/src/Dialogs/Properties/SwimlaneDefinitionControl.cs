/*
 * Property page that edits a swimlane diagram element. It loads the swimlane's orientation into a
 * radio pair and its closed-border flag into a check box. On save, it turns the current control
 * states into a single combined command made of two property-setting commands. Model elements are
 * not handled: loading one returns false and saving one returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public class SwimlaneDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        private GroupBox orientationGroupBox;
        private RadioButton verticalRadioButton;
        private RadioButton horizontalRadioButton;
        private System.ComponentModel.IContainer components = null;
        public SwimlaneDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because it reads the control fields, which
            // stay null until that method assigns them.
            ApplyLocalization();
        }

        private void postConditionTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // The cast assumes only swimlanes reach this page; any other concrete element throws
            // InvalidCastException.
            ConcreteUmlSwimlane swimlane = (ConcreteUmlSwimlane)item;
            // Checking the vertical button clears the horizontal one through radio auto-check.
            // When IsVertical is false, horizontal keeps its designer default of checked.
            verticalRadioButton.Checked = swimlane.IsVertical;
            closedCheckBox.Checked = swimlane.IsClosed;
            return true;
        }

        protected override bool LoadElement(IModelElement item)
        {
            // There is nothing to load for model elements, so this reports false.
            return false;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            ConcreteUmlSwimlane swimlane = (ConcreteUmlSwimlane)item;
            List<Command> commands = new List<Command>();
            commands.Add(new SetSwimlaneCloseBorderCommand(swimlane, closedCheckBox.Checked));
            // Orientation travels as a single vertical flag, so horizontal is simply false here.
            commands.Add(new SetElementOrientationCommand(swimlane, verticalRadioButton.Checked));
            // The closed flag and the orientation are grouped under one command name and returned
            // together.
            return new CombinedCommand("SetSwimlaneProperties", commands);
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            return null;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            // Strings are looked up by this page's form name within the "Control" section.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
            localizer.Localize("Orientation", orientationGroupBox);
            localizer.Localize("VerticalOrientation", verticalRadioButton);
            localizer.Localize("HorizontalOrientation", horizontalRadioButton);
            localizer.Localize("Closed", closedCheckBox);
            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "SwimlaneDefinitionControl"; }
        }

        private CheckBox closedCheckBox;
        private void horizontalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // A switch between the two radio buttons raises CheckedChanged on both, so this runs
            // twice per user change.
            FieldValueChanged();
        }

        private void verticalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            orientationGroupBox = new GroupBox();
            verticalRadioButton = new RadioButton();
            horizontalRadioButton = new RadioButton();
            closedCheckBox = new CheckBox();
            orientationGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // orientationGroupBox
            // 
            orientationGroupBox.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            orientationGroupBox.Controls.Add(verticalRadioButton);
            orientationGroupBox.Controls.Add(horizontalRadioButton);
            orientationGroupBox.Location = new System.Drawing.Point(3, 3);
            orientationGroupBox.Name = "orientationGroupBox";
            orientationGroupBox.Size = new System.Drawing.Size(427, 71);
            orientationGroupBox.TabIndex = 0;
            orientationGroupBox.TabStop = false;
            orientationGroupBox.Text = "Orientation";
            // 
            // verticalRadioButton
            // 
            verticalRadioButton.AutoSize = true;
            verticalRadioButton.Location = new System.Drawing.Point(6, 42);
            verticalRadioButton.Name = "verticalRadioButton";
            verticalRadioButton.Size = new System.Drawing.Size(60, 17);
            verticalRadioButton.TabIndex = 1;
            verticalRadioButton.Text = "Vertical";
            verticalRadioButton.UseVisualStyleBackColor = true;
            verticalRadioButton.CheckedChanged += new EventHandler(this.verticalRadioButton_CheckedChanged);
            // 
            // horizontalRadioButton
            // 
            horizontalRadioButton.AutoSize = true;
            horizontalRadioButton.Checked = true;
            horizontalRadioButton.Location = new System.Drawing.Point(6, 19);
            horizontalRadioButton.Name = "horizontalRadioButton";
            horizontalRadioButton.Size = new System.Drawing.Size(72, 17);
            horizontalRadioButton.TabIndex = 0;
            horizontalRadioButton.TabStop = true;
            horizontalRadioButton.Text = "Horizontal";
            horizontalRadioButton.UseVisualStyleBackColor = true;
            horizontalRadioButton.CheckedChanged += new EventHandler(this.horizontalRadioButton_CheckedChanged);
            // 
            // closedCheckBox
            // 
            closedCheckBox.AutoSize = true;
            closedCheckBox.Location = new System.Drawing.Point(3, 80);
            closedCheckBox.Name = "closedCheckBox";
            closedCheckBox.Size = new System.Drawing.Size(58, 17);
            closedCheckBox.TabIndex = 1;
            closedCheckBox.Text = "Closed";
            closedCheckBox.UseVisualStyleBackColor = true;
            // 
            // SwimlaneDefinitionControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(closedCheckBox);
            Controls.Add(orientationGroupBox);
            Name = "SwimlaneDefinitionControl";
            Size = new System.Drawing.Size(433, 137);
            orientationGroupBox.ResumeLayout(false);
            orientationGroupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
