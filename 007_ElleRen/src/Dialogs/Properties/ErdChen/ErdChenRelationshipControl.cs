/*
 * Edits an ERD Chen relationship's type with three radio buttons on a property page. The
 * constructor builds and localizes the controls. LoadElement copies the model's relationship type
 * onto the buttons. GetSaveCommand converts the checked button through GetRelationshipType into a
 * single type command inside a CombinedCommand. The diagram-element save overload returns null, so
 * only the model element is edited.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using GarreTix.Common.Commands;
using GarreTix.Localization;

using ElleRen.Core.Commands.ErdChen;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.ErdChen
{
    public class ErdChenRelationshipControl : PropertiesEditorPage, ILocalizable
    {
        public ErdChenRelationshipControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            // Runs after InitializeComponent because AutoLocalizeControl works on the child
            // controls it creates.
            ApplyLocalization();
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ErdChenRelationshipDefinition"; }
        }

        /// <summary>
        /// Filled by LoadElement; GetSaveCommand works from its own local cast of the item instead.
        /// </summary>
        private ErdChenRelationship relationship;

        private GroupBox typeGroupBox;
        private RadioButton standardRadioButton;
        private RadioButton weakRadioButton;
        private RadioButton associativeEntityRadioButton;
        private IContainer components = null;

        /// <summary>
        /// Forwards the diagram element's model element so both load paths set the buttons
        /// identically.
        /// </summary>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws if the item is not an ErdChenRelationship.
            relationship = (ErdChenRelationship)item;

            // Each button gets its own comparison; a type matching none leaves all three
            // unchecked, and saving then falls back to Standard.
            standardRadioButton.Checked = relationship.RelationshipType == ErdChenRelationshipType.Standard;
            weakRadioButton.Checked = relationship.RelationshipType == ErdChenRelationshipType.Weak;
            associativeEntityRadioButton.Checked = relationship.RelationshipType == ErdChenRelationshipType.AssociativeEntity;

            return true;
        }

        /// <summary>
        /// Returns null, so the diagram element gets no command from this page.
        /// </summary>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // Only one command is added; the CombinedCommand gives the dialog a single named
            // result.
            List<Command> commands = new List<Command>();

            ErdChenRelationship relationship = (ErdChenRelationship)item;

            commands.Add(new SetErdChenRelationshipTypeCommand(relationship, GetRelationshipType()));

            return new CombinedCommand("SetErdChenRelationshipProperties", commands);
        }

        private ErdChenRelationshipType GetRelationshipType()
        {
            // Checks Standard, then Weak, then AssociativeEntity; if none is checked, Debug.Fail
            // fires in debug builds and Standard is returned.
            if (standardRadioButton.Checked) return ErdChenRelationshipType.Standard;
            if (weakRadioButton.Checked) return ErdChenRelationshipType.Weak;
            if (associativeEntityRadioButton.Checked) return ErdChenRelationshipType.AssociativeEntity;

            Debug.Fail("No ErdChenRelationshipType selection has been defined.");
            return ErdChenRelationshipType.Standard;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        ///<summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            typeGroupBox = new GroupBox();
            standardRadioButton = new RadioButton();
            associativeEntityRadioButton = new RadioButton();
            weakRadioButton = new RadioButton();
            typeGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // typeGroupBox
            // 
            typeGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            typeGroupBox.Controls.Add(standardRadioButton);
            typeGroupBox.Controls.Add(associativeEntityRadioButton);
            typeGroupBox.Controls.Add(weakRadioButton);
            typeGroupBox.Location = new Point(3, 3);
            typeGroupBox.Name = "typeGroupBox";
            typeGroupBox.Size = new Size(312, 94);
            typeGroupBox.TabIndex = 4;
            typeGroupBox.TabStop = false;
            typeGroupBox.Text = "##Type";
            // 
            // standardRadioButton
            // 
            standardRadioButton.AutoSize = true;
            standardRadioButton.Location = new Point(6, 19);
            standardRadioButton.Name = "standardRadioButton";
            standardRadioButton.Size = new Size(82, 17);
            standardRadioButton.TabIndex = 0;
            standardRadioButton.TabStop = true;
            standardRadioButton.Text = "##Standard";
            standardRadioButton.UseVisualStyleBackColor = true;
            // 
            // associativeEntityRadioButton
            // 
            associativeEntityRadioButton.AutoSize = true;
            associativeEntityRadioButton.Location = new Point(6, 65);
            associativeEntityRadioButton.Name = "associativeEntityRadioButton";
            associativeEntityRadioButton.Size = new Size(119, 17);
            associativeEntityRadioButton.TabIndex = 0;
            associativeEntityRadioButton.TabStop = true;
            associativeEntityRadioButton.Text = "##AssociativeEntity";
            associativeEntityRadioButton.UseVisualStyleBackColor = true;
            // 
            // weakRadioButton
            // 
            weakRadioButton.AutoSize = true;
            weakRadioButton.Location = new Point(6, 42);
            weakRadioButton.Name = "weakRadioButton";
            weakRadioButton.Size = new Size(68, 17);
            weakRadioButton.TabIndex = 0;
            weakRadioButton.TabStop = true;
            weakRadioButton.Text = "##Weak";
            weakRadioButton.UseVisualStyleBackColor = true;
            // 
            // ErdChenRelationshipControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(typeGroupBox);
            Name = "ErdChenRelationshipControl";
            Size = new Size(318, 116);
            typeGroupBox.ResumeLayout(false);
            typeGroupBox.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
