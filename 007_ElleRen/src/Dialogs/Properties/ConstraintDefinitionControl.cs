/*
 * Edits the text of a UML constraint as a properties dialog page. LoadElement copies the
 * constraint into a multiline box, and every edit is reported through FieldValueChanged.
 * GetSaveCommand returns the box contents as a SetConstraintCommand inside a CombinedCommand named
 * "SetConstraintProperties". A diagram element is resolved to its model element when loading and
 * yields no command when saving.
 */
using System;
using System.Collections.Generic;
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
    public class ConstraintDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        #region Constructor
        public ConstraintDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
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
            // Throws InvalidCastException for any model element that is not a UmlConstraint.
            UmlConstraint constraint = (UmlConstraint) item;
            this.constraintText.Text = constraint.Constraint;

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        /// <summary>
        /// The list holds a single command, and the CombinedCommand gives it the name
        /// "SetConstraintProperties".
        /// </summary>
        public override Command GetSaveCommand(ref IModelElement item)
        {
            List<Command> commands = new List<Command>();
            
            commands.Add(new SetConstraintCommand((UmlConstraint) item, this.constraintText.Text));
            
            return new CombinedCommand("SetConstraintProperties", commands);
        }
        #endregion

        #region ILocalizable Members

        /// <summary>
        /// Only the label is localized, using the "Constraint" key under the "ConstraintDefinition"
        /// form name and the "Control" section.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
            localizer.Localize("Constraint", constraintLabel);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ConstraintDefinition"; }
        }

        #endregion

		#region Events Handlers

		private void constraintText_TextChanged(object sender, EventArgs e)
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
        /// The multiline box leaves AcceptsReturn at its default of false, so in WinForms Enter
        /// goes to the dialog's default button if one exists, and Ctrl+Enter inserts a line break.
        /// </summary>
        private void InitializeComponent()
        {
            this.constraintText = new System.Windows.Forms.TextBox();
            this.constraintLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // constraintText
            // 
            this.constraintText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.constraintText.Location = new System.Drawing.Point(6, 16);
            this.constraintText.Multiline = true;
            this.constraintText.Name = "constraintText";
            this.constraintText.Size = new System.Drawing.Size(383, 237);
            this.constraintText.TabIndex = 5;
            this.constraintText.TextChanged += new System.EventHandler(this.constraintText_TextChanged);
            // 
            // constraintLabel
            // 
            this.constraintLabel.AutoSize = true;
            this.constraintLabel.Location = new System.Drawing.Point(3, 0);
            this.constraintLabel.Name = "constraintLabel";
            this.constraintLabel.Size = new System.Drawing.Size(57, 13);
            this.constraintLabel.TabIndex = 4;
            this.constraintLabel.Text = "Constraint:";
            // 
            // ConstraintDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.constraintText);
            this.Controls.Add(this.constraintLabel);
            this.Name = "ConstraintDefinitionControl";
            this.Size = new System.Drawing.Size(392, 256);
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion Windows Forms Designer

		#region Controls
		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TextBox constraintText;
        private System.Windows.Forms.Label constraintLabel;
        #endregion Controls
   }
}
