/*
 * Edits the type of an ERD Chen attribute through four radio buttons in one group box. LoadElement
 * copies the attribute's type into the buttons. GetSaveCommand reads them back through
 * GetAttributeType and returns a SetErdChenAttributeTypeCommand wrapped in a CombinedCommand, so
 * the change is made by a command and not by writing the model directly. A diagram item is loaded
 * through its model element, but its own save overload yields no command.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using GarreTix.Common.Commands;
using GarreTix.Localization;

using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.Commands.ErdChen;

namespace ElleRen.Dialogs.Properties.ErdChen {
    /// <summary>
    /// Summary description for ErdChenAttributeControl.
    /// </summary>
    public class ErdChenAttributeControl : PropertiesEditorPage, ILocalizable {
        ErdChenAttribute attribute;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton standardRadioButton;
        private System.Windows.Forms.RadioButton keyRadioButton;
        private System.Windows.Forms.GroupBox typeGroupBox;
        private System.Windows.Forms.RadioButton multiValueRadioButton;
        private System.Windows.Forms.RadioButton derivedRadioButton;

        /// <summary>
        /// InitializeComponent must run before ApplyLocalization, since the localizer works on the
        /// child controls and they do not exist until InitializeComponent creates them.
        /// </summary>
        public ErdChenAttributeControl( ItemPropertiesForm form, Project project ) : base(form,project) {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            ApplyLocalization();
        }

        #region ILocalizable Members
        /// <summary>
        /// Applies the localization for this control, and all of its children
        /// </summary>
        public SpecializedLocalizer ApplyLocalization() {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName {
            get {
                return "ErdChenAttributeDefinition";
            }
        }

        #endregion

        #region Load functions

        /// <summary>
        /// A diagram item has no settings of its own on this page, so the page loads and shows its
        /// underlying model element.
        /// </summary>
        protected override bool LoadElement( IConcreteDiagramElement item ) {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement( IModelElement item ) {
            // The cast throws InvalidCastException for any element that is not an
            // ErdChenAttribute. Each of the four types checks exactly one button, and a value
            // outside them leaves all four unchecked.
            attribute = (ErdChenAttribute)item;
            standardRadioButton.Checked = (attribute.AttributeType == ErdChenAttributeType.Standard);
            keyRadioButton.Checked = (attribute.AttributeType == ErdChenAttributeType.Key);
            derivedRadioButton.Checked = (attribute.AttributeType == ErdChenAttributeType.Derived);
            multiValueRadioButton.Checked = (attribute.AttributeType == ErdChenAttributeType.MultiValue);
            return true;
        }

        #endregion

        #region Save functions

        public override Command GetSaveCommand( ref IConcreteDiagramElement item ) {
            // Returning null gives no command for the diagram item itself, so the attribute type
            // is saved only through the model-element overload.
            return null;
        }

        public override Command GetSaveCommand( ref IModelElement item ) {
            List<Command> commands = new List<Command>();
            ErdChenAttribute attribute = (ErdChenAttribute)item;
            commands.Add(new SetErdChenAttributeTypeCommand(attribute,GetAttributeType()));
            // The list is wrapped in a CombinedCommand named SetErdChenAttributeProperties, which
            // groups its commands under one name.
            return new CombinedCommand("SetErdChenAttributeProperties",commands);
        }

        private ErdChenAttributeType GetAttributeType() {
            if( standardRadioButton.Checked ) return ErdChenAttributeType.Standard;
            if( keyRadioButton.Checked ) return ErdChenAttributeType.Key;
            if( derivedRadioButton.Checked ) return ErdChenAttributeType.Derived;
            if( multiValueRadioButton.Checked ) return ErdChenAttributeType.MultiValue;
            // Reached only when no button is checked, for example after loading a type outside the
            // four, so saving then writes Standard.
            return ErdChenAttributeType.Standard;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // components is disposed only when disposing is true, meaning an explicit Dispose call
            // and not a finalizer, and only if it is not null.
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.standardRadioButton = new System.Windows.Forms.RadioButton();
            this.keyRadioButton = new System.Windows.Forms.RadioButton();
            this.typeGroupBox = new System.Windows.Forms.GroupBox();
            this.derivedRadioButton = new System.Windows.Forms.RadioButton();
            this.multiValueRadioButton = new System.Windows.Forms.RadioButton();
            this.typeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // standardRadioButton
            // 
            this.standardRadioButton.AutoSize = true;
            this.standardRadioButton.Location = new System.Drawing.Point(6, 19);
            this.standardRadioButton.Name = "standardRadioButton";
            this.standardRadioButton.Size = new System.Drawing.Size(82, 17);
            this.standardRadioButton.TabIndex = 0;
            this.standardRadioButton.TabStop = true;
            this.standardRadioButton.Text = "##Standard";
            this.standardRadioButton.UseVisualStyleBackColor = true;
            // 
            // keyRadioButton
            // 
            this.keyRadioButton.AutoSize = true;
            this.keyRadioButton.Location = new System.Drawing.Point(6, 42);
            this.keyRadioButton.Name = "keyRadioButton";
            this.keyRadioButton.Size = new System.Drawing.Size(57, 17);
            this.keyRadioButton.TabIndex = 0;
            this.keyRadioButton.TabStop = true;
            this.keyRadioButton.Text = "##Key";
            this.keyRadioButton.UseVisualStyleBackColor = true;
            // 
            // typeGroupBox
            // 
            this.typeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.typeGroupBox.Controls.Add(this.standardRadioButton);
            this.typeGroupBox.Controls.Add(this.multiValueRadioButton);
            this.typeGroupBox.Controls.Add(this.derivedRadioButton);
            this.typeGroupBox.Controls.Add(this.keyRadioButton);
            this.typeGroupBox.Location = new System.Drawing.Point(3, 3);
            this.typeGroupBox.Name = "typeGroupBox";
            this.typeGroupBox.Size = new System.Drawing.Size(348, 118);
            this.typeGroupBox.TabIndex = 1;
            this.typeGroupBox.TabStop = false;
            this.typeGroupBox.Text = "##Type";
            // 
            // derivedRadioButton
            // 
            this.derivedRadioButton.AutoSize = true;
            this.derivedRadioButton.Location = new System.Drawing.Point(6, 65);
            this.derivedRadioButton.Name = "derivedRadioButton";
            this.derivedRadioButton.Size = new System.Drawing.Size(76, 17);
            this.derivedRadioButton.TabIndex = 0;
            this.derivedRadioButton.TabStop = true;
            this.derivedRadioButton.Text = "##Derived";
            this.derivedRadioButton.UseVisualStyleBackColor = true;
            // 
            // multiValueRadioButton
            // 
            this.multiValueRadioButton.AutoSize = true;
            this.multiValueRadioButton.Location = new System.Drawing.Point(6, 88);
            this.multiValueRadioButton.Name = "multiValueRadioButton";
            this.multiValueRadioButton.Size = new System.Drawing.Size(88, 17);
            this.multiValueRadioButton.TabIndex = 0;
            this.multiValueRadioButton.TabStop = true;
            this.multiValueRadioButton.Text = "##MultiValue";
            this.multiValueRadioButton.UseVisualStyleBackColor = true;
            // 
            // ErdChenAttributeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.typeGroupBox);
            this.Name = "ErdChenAttributeControl";
            this.Size = new System.Drawing.Size(354, 149);
            this.typeGroupBox.ResumeLayout(false);
            this.typeGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
