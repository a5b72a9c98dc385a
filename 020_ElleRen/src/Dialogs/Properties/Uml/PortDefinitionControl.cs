using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.Form;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands.Uml.Port;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Uml
{
    /// <summary>
    /// Control for editing elements with port definitions
    /// </summary>
    public class PortDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="PortDefinitionControl" /> class.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <param name="project">The project.</param>
        public PortDefinitionControl(ItemPropertiesForm form, Project project)
            : base(form, project)
        {
            // InitializeComponent must run first: localization walks the child controls and the
            // next line uses propertyDefinitionControl, and both would be null before it.
            this.InitializeComponent();
            this.ApplyLocalization();
            this.propertyDefinitionControl.Project = project;
        }

        /// <summary>
        /// Applies the localization.
        /// </summary>
        /// <returns></returns>
        public SpecializedLocalizer ApplyLocalization()
        {
            // Localizes this control and its children, so it must be called after
            // InitializeComponent has created them.
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        /// <summary>
        /// Gets the name of the localized form.
        /// </summary>
        /// <value>
        /// The name of the localized form.
        /// </value>
        public string LocalizedFormName {get { return "PortDefinition";}}

        /// <summary>
        /// Loads the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // Delegates to the model-element overload, so the diagram element's ModelElement must
            // be a UmlPort.
            return LoadElement(item.ModelElement);
        }

        /// <summary>
        /// Loads the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        protected override bool LoadElement(IModelElement item)
        {
            // A direct cast, so an item that is not a UmlPort throws InvalidCastException, and a
            // null item fails on the next line.
            UmlPort port = (UmlPort) item;
            this.propertyDefinitionControl.LoadElement(port);
            // The check boxes start from the port's current values, so GetSaveCommand can detect
            // edits by comparing against the port.
            this.isServiceCheckBox.Checked = port.IsService;
            this.isBehaviorCheckBox.Checked = port.IsBehavior;
            this.isConjugatedCheckBox.Checked = port.IsConjugated;
            return true;
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // No command is built for the diagram element; port edits are saved through the
            // model-element overload.
            return null;
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override Command GetSaveCommand(ref IModelElement item)
        {
            UmlPort port = (UmlPort) item;
            List<Command> commands = new List<Command>();
            // The basic property command is always added, whether or not anything changed.
            commands.Add(this.propertyDefinitionControl.GetSaveCommand(port));
            // Each flag adds a command only when the check box differs from the port, so unchanged
            // flags add nothing.
            if (port.IsService != this.isServiceCheckBox.Checked)
            {
                commands.Add(new SetServiceCommand(port, this.isServiceCheckBox.Checked));
            }
            if (port.IsConjugated != this.isConjugatedCheckBox.Checked)
            {
                commands.Add(new SetConjugatedCommand(port, this.isConjugatedCheckBox.Checked));
            }
            if (port.IsBehavior != this.isBehaviorCheckBox.Checked)
            {
                commands.Add(new SetBehaviorCommand(port, this.isBehaviorCheckBox.Checked));
            }
            // All changes go into one combined command, so they are undone together.
            return new CombinedCommand("PortProperty", commands);
        }

        /// <summary>
        /// Handles the Changed event of the propertyDefinitionControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void propertyDefinitionControl_Changed(object sender, EventArgs e)
        {
            // Passes edits from the nested control on to the page.
            FieldValueChanged();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.propertyDefinitionControl = new ElleRen.Dialogs.Properties.Uml.PropertyDefinitionControl();
            this.isServiceCheckBox = new System.Windows.Forms.CheckBox();
            this.isBehaviorCheckBox = new System.Windows.Forms.CheckBox();
            this.isConjugatedCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // propertyDefinitionControl
            // 
            this.propertyDefinitionControl.AutoScroll = true;
            this.propertyDefinitionControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.propertyDefinitionControl.Location = new System.Drawing.Point(0, 0);
            this.propertyDefinitionControl.Name = "propertyDefinitionControl";
            this.propertyDefinitionControl.Size = new System.Drawing.Size(432, 339);
            this.propertyDefinitionControl.TabIndex = 0;
            this.propertyDefinitionControl.Changed += new System.EventHandler(this.propertyDefinitionControl_Changed);
            // 
            // isServiceCheckBox
            // 
            this.isServiceCheckBox.AutoSize = true;
            this.isServiceCheckBox.Location = new System.Drawing.Point(6, 344);
            this.isServiceCheckBox.Name = "isServiceCheckBox";
            this.isServiceCheckBox.Size = new System.Drawing.Size(84, 17);
            this.isServiceCheckBox.TabIndex = 1;
            this.isServiceCheckBox.Text = "##IsService";
            this.isServiceCheckBox.UseVisualStyleBackColor = true;
            // 
            // isBehaviorCheckBox
            // 
            this.isBehaviorCheckBox.AutoSize = true;
            this.isBehaviorCheckBox.Location = new System.Drawing.Point(6, 367);
            this.isBehaviorCheckBox.Name = "isBehaviorCheckBox";
            this.isBehaviorCheckBox.Size = new System.Drawing.Size(90, 17);
            this.isBehaviorCheckBox.TabIndex = 2;
            this.isBehaviorCheckBox.Text = "##IsBehavior";
            this.isBehaviorCheckBox.UseVisualStyleBackColor = true;
            // 
            // isConjugatedCheckBox
            // 
            this.isConjugatedCheckBox.AutoSize = true;
            this.isConjugatedCheckBox.Location = new System.Drawing.Point(6, 390);
            this.isConjugatedCheckBox.Name = "isConjugatedCheckBox";
            this.isConjugatedCheckBox.Size = new System.Drawing.Size(102, 17);
            this.isConjugatedCheckBox.TabIndex = 3;
            this.isConjugatedCheckBox.Text = "##IsConjugated";
            this.isConjugatedCheckBox.UseVisualStyleBackColor = true;
            // 
            // PortDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.isConjugatedCheckBox);
            this.Controls.Add(this.isBehaviorCheckBox);
            this.Controls.Add(this.isServiceCheckBox);
            this.Controls.Add(this.propertyDefinitionControl);
            this.Name = "PortDefinitionControl";
            this.Size = new System.Drawing.Size(432, 416);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PropertyDefinitionControl propertyDefinitionControl;
        private System.Windows.Forms.CheckBox isServiceCheckBox;
        private System.Windows.Forms.CheckBox isBehaviorCheckBox;
        private System.Windows.Forms.CheckBox isConjugatedCheckBox;
    }
}
