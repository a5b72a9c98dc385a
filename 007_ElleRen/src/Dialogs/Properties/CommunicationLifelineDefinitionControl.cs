/*
 * Edits which classifier a communication lifeline stands for, and its active and multi-object
 * flags. The classifier comes either from the choose button, which opens ClassifierChoiceForm and
 * remembers the picked IClassifier, or from text typed into the box, which is resolved by name at
 * save time. The button handler, the text change handler and GetSaveCommand share
 * selectedClassifier and selectedClassifierName, and editing the box away from the picked name
 * drops the pick. GetSaveCommand bundles the classifier and both flags into one CombinedCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.Switching;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Types;

using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.SwitchCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public class CommunicationLifelineDefinitionControl : PropertiesEditorPage, ILocalizable
    {
		#region Constructor
		public CommunicationLifelineDefinitionControl (IPropertiesDialog form, Project project)
        : base(form, project)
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
            UmlCommunicationLifeline lifeline = (UmlCommunicationLifeline) item;
            // A resolved classifier shows its own name; otherwise the lifeline's stored free-text
            // name is shown.
            if (lifeline.ClassifierReference != null)
            {
                classifierTextBox.Text = lifeline.ClassifierReference.Name;
            }
            else
            {
                classifierTextBox.Text = lifeline.ClassifierName;
            }
            isMultiObjectCheckBox.Checked = lifeline.IsMultiObject;
            isActiveCheckBox.Checked = lifeline.IsActive;
            
            return true;
        }
        
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        /// <summary>
        /// Builds three commands in a fixed order (classifier, then active, then multi-object) and
        /// wraps them under the name "SetLifeline".
        /// </summary>
        public override Command GetSaveCommand(ref IModelElement item)
        {
            List<Command> commands = new List<Command>();

            UmlCommunicationLifeline lifeline = (UmlCommunicationLifeline) item;

            // With no pick from the chooser, the typed text decides the classifier.
            if (this.selectedClassifier == null)
            {
                // The lookup uses the trimmed text, so " Order " finds a classifier named "Order";
                // if no IClassifier matches, the as cast leaves classifier null.
                IClassifier classifier = Project.GetModelElementByName(classifierTextBox.Text.Trim(), typeof(IClassifier)) as IClassifier;

                string name = null;
                // The raw, untrimmed text is passed as a name only when the lifeline has no
                // classifier reference yet; otherwise name stays null.
                if (lifeline.ClassifierReference == null)
                {
                    name = classifierTextBox.Text;
                }
                
                commands.Add(new SetCommunicationLifelineClassifierCommand(lifeline, classifier, name));
        	}
            else
            {
                // A classifier picked in the chooser is passed with no name.
                commands.Add(new SetCommunicationLifelineClassifierCommand(lifeline, selectedClassifier, null));
            }

            commands.Add(new SetActiveComLifelineCommand(lifeline, isActiveCheckBox.Checked));
            commands.Add(new SetMultiComObjectCommand(lifeline, isMultiObjectCheckBox.Checked));
                
            return new CombinedCommand("SetLifeline", commands);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// ShowDialog blocks until the chooser closes, and only an OK result with a non-null
        /// IClassifier changes the selection.
        /// </summary>
        private void chooseButton_Click(object sender, EventArgs e)
        {
            ClassifierChoiceForm form = new ClassifierChoiceForm(this.Project);
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                selectedClassifier = form.SelectedClassifier as IClassifier;
                if (selectedClassifier != null)
                {
                    // The name must be stored before the text box is set, because setting Text
                    // raises classifierTextBox_TextChanged, which would otherwise clear the
                    // classifier just picked.
                    selectedClassifierName = selectedClassifier.Name;
                    classifierTextBox.Text = selectedClassifier.Name;
                }
            }
        }


		#endregion Private Methods

		#region Event Handlers

		private void classifierTextBox_TextChanged (object sender, EventArgs e)
        {
            // Any text that differs from the picked name, even by one extra character, discards
            // the pick, so saving falls back to lookup by name.
            if (this.selectedClassifierName != classifierTextBox.Text)
            {
                this.selectedClassifier = null;
            }
            FieldValueChanged();
        }

        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
            localizer.Localize("Classifier", classifierLabel);
            localizer.Localize("IsActive", isActiveCheckBox);
            localizer.Localize("IsMultiObject", isMultiObjectCheckBox);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "CommunicationLifelineDefinition"; }
        }

        #endregion        

		#region Event Handlers

		private void isActiveCheckBox_CheckedChanged (object sender, EventArgs e)
        {
            FieldValueChanged();
        }

		private void isMultiObjectCheckBox_CheckedChanged (object sender, EventArgs e)
        {
            FieldValueChanged();
        }

		#endregion Event Handlers

		#region Windows Forms Designer

		protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null))
            {
	            components.Dispose();
            }

			base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.classifierTextBox = new System.Windows.Forms.TextBox();
            this.classifierLabel = new System.Windows.Forms.Label();
            this.chooseButton = new System.Windows.Forms.Button();
            this.isActiveCheckBox = new System.Windows.Forms.CheckBox();
            this.isMultiObjectCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // classifierTextBox
            // 
            this.classifierTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.classifierTextBox.Location = new System.Drawing.Point(132, 5);
            this.classifierTextBox.Name = "classifierTextBox";
            this.classifierTextBox.Size = new System.Drawing.Size(231, 20);
            this.classifierTextBox.TabIndex = 17;
            this.classifierTextBox.TextChanged += new System.EventHandler(this.classifierTextBox_TextChanged);
            // 
            // classifierLabel
            // 
            this.classifierLabel.AutoSize = true;
            this.classifierLabel.Location = new System.Drawing.Point(3, 8);
            this.classifierLabel.Name = "classifierLabel";
            this.classifierLabel.Size = new System.Drawing.Size(51, 13);
            this.classifierLabel.TabIndex = 16;
            this.classifierLabel.Text = "Classifier:";
            // 
            // chooseButton
            // 
            this.chooseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseButton.Location = new System.Drawing.Point(369, 3);
            this.chooseButton.Name = "chooseButton";
            this.chooseButton.Size = new System.Drawing.Size(26, 23);
            this.chooseButton.TabIndex = 18;
            this.chooseButton.Text = "...";
            this.chooseButton.UseVisualStyleBackColor = true;
            this.chooseButton.Click += new System.EventHandler(this.chooseButton_Click);
            // 
            // isActiveCheckBox
            // 
            this.isActiveCheckBox.AutoSize = true;
            this.isActiveCheckBox.Location = new System.Drawing.Point(3, 34);
            this.isActiveCheckBox.Name = "isActiveCheckBox";
            this.isActiveCheckBox.Size = new System.Drawing.Size(56, 17);
            this.isActiveCheckBox.TabIndex = 19;
            this.isActiveCheckBox.Text = "Active";
            this.isActiveCheckBox.UseVisualStyleBackColor = true;
            this.isActiveCheckBox.CheckedChanged += new System.EventHandler(this.isActiveCheckBox_CheckedChanged);
            // 
            // isMultiObjectCheckBox
            // 
            this.isMultiObjectCheckBox.AutoSize = true;
            this.isMultiObjectCheckBox.Location = new System.Drawing.Point(3, 57);
            this.isMultiObjectCheckBox.Name = "isMultiObjectCheckBox";
            this.isMultiObjectCheckBox.Size = new System.Drawing.Size(80, 17);
            this.isMultiObjectCheckBox.TabIndex = 20;
            this.isMultiObjectCheckBox.Text = "Multi-object";
            this.isMultiObjectCheckBox.UseVisualStyleBackColor = true;
            this.isMultiObjectCheckBox.CheckedChanged += new System.EventHandler(this.isMultiObjectCheckBox_CheckedChanged);
            // 
            // CommunicationLifelineDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.isActiveCheckBox);
            this.Controls.Add(this.isMultiObjectCheckBox);
            this.Controls.Add(this.chooseButton);
            this.Controls.Add(this.classifierTextBox);
            this.Controls.Add(this.classifierLabel);
            this.Name = "CommunicationLifelineDefinitionControl";
            this.Size = new System.Drawing.Size(398, 94);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion Windows Forms Designer

		#region Controls
		private System.ComponentModel.IContainer components;

		private TextBox classifierTextBox;
		private Label classifierLabel;
		private Button chooseButton;
        /// <summary>
        /// Classifier picked through the chooser, or null when the text box should be resolved by
        /// name on save.
        /// </summary>
        private IClassifier selectedClassifier = null;
        /// <summary>
        /// Name of the last picked classifier, compared against the box text to tell whether the
        /// pick still holds.
        /// </summary>
        private string selectedClassifierName;
        private CheckBox isActiveCheckBox;
        private CheckBox isMultiObjectCheckBox;
		#endregion Controls
	}
}
