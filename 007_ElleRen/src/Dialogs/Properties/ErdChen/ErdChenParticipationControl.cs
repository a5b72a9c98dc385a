/*
 * Edits an ERD Chen participation's type, using three radio buttons, and its multiplicity, using
 * an editable combo box. The constructor builds and localizes the controls, then fills the combo
 * box with ConcreteErdChenParticipation.Multiplicities. LoadElement copies the model's type and
 * multiplicity text into the controls. GetSaveCommand reads them back into a type command and a
 * multiplicity command, combined into one. The diagram-element save overload returns null, so only
 * the model element changes.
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
    public class ErdChenParticipationControl : PropertiesEditorPage, ILocalizable
    {
        public ErdChenParticipationControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            // Localization needs the child controls created by InitializeComponent, so it runs
            // second.
            ApplyLocalization();

            // Fills the multiplicity choices after localization.
            multiplicityComboBox.AddItems(ConcreteErdChenParticipation.Multiplicities);
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ErdChenParticipationDefinition"; }
        }

        /// <summary>
        /// Set by LoadElement; GetSaveCommand uses a local of the same name taken from its item
        /// argument.
        /// </summary>
        private ErdChenParticipation participation;

        private GroupBox typeGroupBox;
        private RadioButton mandatoryRadioButton;
        private RadioButton optionalRadioButton;
        private GroupBox groupBox;
        private Label multiplicityLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox multiplicityComboBox;
        private RadioButton totalRadioButton;
        private IContainer components = null;

        /// <summary>
        /// Forwards to the model-element overload, so both load paths behave the same.
        /// </summary>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws if the item is not an ErdChenParticipation.
            participation = (ErdChenParticipation)item;

            // One comparison per button, so a type matching none of the three leaves all unchecked
            // and GetParticipationType falls back.
            mandatoryRadioButton.Checked = participation.ParticipationType == ErdChenParticipationType.Mandatory;
            optionalRadioButton.Checked = participation.ParticipationType == ErdChenParticipationType.Optional;
            totalRadioButton.Checked = participation.ParticipationType == ErdChenParticipationType.Total;

            // The stored multiplicity string is put straight into the combo box text.
            multiplicityComboBox.Text = participation.Multiplicity;

            return true;
        }

        /// <summary>
        /// Returns null, so no command is made for the diagram element.
        /// </summary>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            List<Command> commands = new List<Command>();

            ErdChenParticipation participation = (ErdChenParticipation)item;

            // Type is set first, then multiplicity, inside one CombinedCommand.
            commands.Add(new SetErdChenParticipationTypeCommand(participation, GetParticipationType()));
            // Trim drops surrounding spaces, so a typed " N " is saved as "N".
            commands.Add(new SetErdChenParticipationMultiplicityCommand(participation, multiplicityComboBox.Text.Trim()));

            return new CombinedCommand("SetErdChenParticipationProperties", commands);
        }

        private ErdChenParticipationType GetParticipationType()
        {
            // Buttons are checked in order Mandatory, Optional, Total; with none checked,
            // Debug.Fail fires in debug builds and Mandatory is returned.
            if (mandatoryRadioButton.Checked) return ErdChenParticipationType.Mandatory;
            if (optionalRadioButton.Checked) return ErdChenParticipationType.Optional;
            if (totalRadioButton.Checked) return ErdChenParticipationType.Total;

            Debug.Fail("No ERD Chen Participation Type is selected.");
            return ErdChenParticipationType.Mandatory;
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
            mandatoryRadioButton = new RadioButton();
            optionalRadioButton = new RadioButton();
            groupBox = new GroupBox();
            multiplicityComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            multiplicityLabel = new Label();
            totalRadioButton = new RadioButton();
            typeGroupBox.SuspendLayout();
            groupBox.SuspendLayout();
            SuspendLayout();
            // 
            // typeGroupBox
            // 
            typeGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            typeGroupBox.Controls.Add(totalRadioButton);
            typeGroupBox.Controls.Add(mandatoryRadioButton);
            typeGroupBox.Controls.Add(optionalRadioButton);
            typeGroupBox.Location = new Point(3, 3);
            typeGroupBox.Name = "typeGroupBox";
            typeGroupBox.Size = new Size(313, 94);
            typeGroupBox.TabIndex = 0;
            typeGroupBox.TabStop = false;
            typeGroupBox.Text = "##Type";
            // 
            // mandatoryRadioButton
            // 
            mandatoryRadioButton.AutoSize = true;
            mandatoryRadioButton.Location = new Point(6, 19);
            mandatoryRadioButton.Name = "mandatoryRadioButton";
            mandatoryRadioButton.Size = new Size(89, 17);
            mandatoryRadioButton.TabIndex = 0;
            mandatoryRadioButton.TabStop = true;
            mandatoryRadioButton.Text = "##Mandatory";
            mandatoryRadioButton.UseVisualStyleBackColor = true;
            // 
            // optionalRadioButton
            // 
            optionalRadioButton.AutoSize = true;
            optionalRadioButton.Location = new Point(6, 42);
            optionalRadioButton.Name = "optionalRadioButton";
            optionalRadioButton.Size = new Size(78, 17);
            optionalRadioButton.TabIndex = 1;
            optionalRadioButton.TabStop = true;
            optionalRadioButton.Text = "##Optional";
            optionalRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox.Controls.Add(multiplicityComboBox);
            groupBox.Controls.Add(multiplicityLabel);
            groupBox.Location = new Point(3, 103);
            groupBox.Name = "groupBox";
            groupBox.Size = new Size(313, 53);
            groupBox.TabIndex = 1;
            groupBox.TabStop = false;
            // 
            // multiplicityComboBox
            // 
            multiplicityComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            multiplicityComboBox.Location = new Point(127, 19);
            multiplicityComboBox.Name = "multiplicityComboBox";
            multiplicityComboBox.Size = new Size(180, 21);
            multiplicityComboBox.TabIndex = 1;
            // 
            // multiplicityLabel
            // 
            multiplicityLabel.AutoSize = true;
            multiplicityLabel.Location = new Point(6, 22);
            multiplicityLabel.Name = "multiplicityLabel";
            multiplicityLabel.Size = new Size(69, 13);
            multiplicityLabel.TabIndex = 0;
            multiplicityLabel.Text = "##Multiplicity";
            // 
            // totalRadioButton
            // 
            totalRadioButton.AutoSize = true;
            totalRadioButton.Location = new Point(6, 65);
            totalRadioButton.Name = "totalRadioButton";
            totalRadioButton.Size = new Size(63, 17);
            totalRadioButton.TabIndex = 2;
            totalRadioButton.TabStop = true;
            totalRadioButton.Text = "##Total";
            totalRadioButton.UseVisualStyleBackColor = true;
            // 
            // ErdChenParticipationControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(groupBox);
            Controls.Add(typeGroupBox);
            Name = "ErdChenParticipationControl";
            Size = new Size(319, 158);
            typeGroupBox.ResumeLayout(false);
            typeGroupBox.PerformLayout();
            groupBox.ResumeLayout(false);
            groupBox.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
