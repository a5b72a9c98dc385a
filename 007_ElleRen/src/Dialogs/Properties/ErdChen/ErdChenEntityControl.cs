/*
 * Shows an ERD Chen entity's type as two radio buttons in a property page and turns the chosen
 * button back into a command. The constructor builds the controls and then localizes them.
 * LoadElement copies the model's type onto the buttons. GetSaveCommand reads the buttons back
 * through GetEntityType and wraps one type command in a CombinedCommand. The page only edits the
 * model element, because the diagram-element save overload returns null.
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
    public class ErdChenEntityControl : PropertiesEditorPage, ILocalizable
    {
        public ErdChenEntityControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            // AutoLocalizeControl works on this control's children, so it has to run after
            // InitializeComponent has created them.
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
            get { return "ErdChenEntityDefinition"; }
        }

        /// <summary>
        /// Set by LoadElement; GetSaveCommand declares its own local of the same name and works
        /// from its item argument instead of this field.
        /// </summary>
        private ErdChenEntity entity;

        private GroupBox typeGroupBox;
        private RadioButton standardRadioButton;
        private RadioButton weakRadioButton;
        private IContainer components = null;

        /// <summary>
        /// Passes the diagram element's model element on, so both load paths fill the buttons the
        /// same way.
        /// </summary>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws if the item is not an ErdChenEntity.
            entity = (ErdChenEntity)item;

            // Each button is set by its own comparison, so a type that is neither value leaves
            // both unchecked and GetEntityType falls back.
            standardRadioButton.Checked = entity.EntityType == ErdChenEntityType.Standard;
            weakRadioButton.Checked = entity.EntityType == ErdChenEntityType.Weak;

            return true;
        }

        /// <summary>
        /// Returns null, so this page adds no command for the diagram element itself.
        /// </summary>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // The list holds a single command, wrapped so the dialog gets one named command.
            List<Command> commands = new List<Command>();

            ErdChenEntity entity = (ErdChenEntity)item;

            commands.Add(new SetErdChenEntityTypeCommand(entity, GetEntityType()));

            return new CombinedCommand("SetErdChenEntityProperties", commands);
        }

        private ErdChenEntityType GetEntityType()
        {
            // Standard is checked first; with nothing selected, Debug.Fail reports it in debug
            // builds and Standard is returned.
            if (standardRadioButton.Checked) return ErdChenEntityType.Standard;
            if (weakRadioButton.Checked) return ErdChenEntityType.Weak;

            Debug.Fail("No ErdChenEntityType selection has been defined.");
            return ErdChenEntityType.Standard;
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
            weakRadioButton = new RadioButton();
            typeGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // typeGroupBox
            // 
            typeGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            typeGroupBox.Controls.Add(standardRadioButton);
            typeGroupBox.Controls.Add(weakRadioButton);
            typeGroupBox.Location = new Point(3, 3);
            typeGroupBox.Name = "typeGroupBox";
            typeGroupBox.Size = new Size(355, 70);
            typeGroupBox.TabIndex = 2;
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
            // ErdChenEntityControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(typeGroupBox);
            Name = "ErdChenEntityControl";
            Size = new Size(361, 92);
            typeGroupBox.ResumeLayout(false);
            typeGroupBox.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
