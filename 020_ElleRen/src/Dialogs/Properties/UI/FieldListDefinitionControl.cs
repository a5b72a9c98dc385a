/*
 * Edits which classifier, an element with attributes, a UI field list refers to. The user either
 * picks the classifier in ClassifierChoiceForm or types its name, with autocomplete over the
 * project's element names. selectedClassifier always holds the current choice. A dialog pick
 * records its name, so the TextChanged handler does not replace the pick by a name lookup, while
 * typed text is resolved by name on each change. Saving wraps one SetModelReferenceCommand in a
 * CombinedCommand.
 */
using GarreTix.Common.Commands;
using ElleRen.Control;
using ElleRen.Core.Commands.LineCommands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.PropertiesCommands.UI;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Extensions;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Types;
using ElleRen.ProjectTreeCreation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Localization;


namespace ElleRen.Dialogs.Properties.UI
{
	public class FieldListDefinitionControl : PropertiesEditorPage, ILocalizable
	{
        private System.ComponentModel.IContainer components;
        private Button chooseButton;
        private TextBox classifierTextBox;
        private Label classifierLabel;

        public FieldListDefinitionControl(ItemPropertiesForm form, Project project)
			: base(form, project)
		{
			InitializeComponent();
			ApplyLocalization();

            // The suggestion list is built once, at construction, so elements added to the project
            // later are not offered.
            this.classifierTextBox.AutoCompleteCustomSource = GetClassifierAutoCompleteSource();
		}

        private AutoCompleteStringCollection GetClassifierAutoCompleteSource()
        {
            var source = new AutoCompleteStringCollection();

            foreach (var classifierName in Project.GetElements(true, true, true)
                .Select(x => x.Name)
                .ToList())
            {
                source.Add(classifierName);
            }

            return source;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            var uiFieldList = (UIFieldList)item;

            // Only a named model shows its name. Setting Text triggers a name lookup in
            // classifierTextBox_TextChanged.
            if (uiFieldList.Model is INamedItem)
            {
                this.classifierTextBox.Text = (uiFieldList.Model as INamedItem).Name;
            }

            // Assigned after the text so that the loaded model wins over whatever the name lookup
            // just found, including null.
            this.selectedClassifier = uiFieldList.Model;

            return true;
        }

		public override Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			return null;
		}

        /// <summary>
        /// selectedClassifier is the current choice; selectedClassifierName is the name of the last
        /// dialog pick, used to skip the lookup on the next text change.
        /// </summary>
        private IElementWithAttributes selectedClassifier;
        private string selectedClassifierName;

        public override Command GetSaveCommand(ref IModelElement item)
        {
            List<Command> commands = new List<Command>();

            UIFieldList uiFieldList = (UIFieldList)item;

            // With no current choice, the trimmed text is looked up once more. The result is null
            // when no element of that type has the name, and that null is passed to the command.
            if (this.selectedClassifier == null)
            {
                var value = Project.GetModelElementByName(this.classifierTextBox.Text.Trim(), typeof(IElementWithAttributes)) as IElementWithAttributes;
                // Throws InvalidCastException if the field list does not implement
                // IReferencedModelElement.
                commands.Add(new SetModelReferenceCommand((IReferencedModelElement)uiFieldList, value));
            }
            else
            {
                commands.Add(new SetModelReferenceCommand((IReferencedModelElement)uiFieldList, this.selectedClassifier));
            }

            return new CombinedCommand("SetFieldList", commands);
        }


        #region Events

        private void chooseButton_Click(object sender, EventArgs e)
        {
            var classifierChoiceForm = new ClassifierChoiceForm(Project);

            classifierChoiceForm.ShowDialog();

            if (classifierChoiceForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // A chosen classifier without attributes becomes null, and then namedItem is null
                // too, so the text is left unchanged.
                this.selectedClassifier = classifierChoiceForm.SelectedClassifier as IElementWithAttributes;

                var namedItem = this.selectedClassifier as INamedItem;

                if (namedItem != null)
                {
                    // The name is stored before Text is set, so the TextChanged handler sees a
                    // match and keeps the picked element. For example, picking "Order" stores
                    // "Order", and the lookup is skipped.
                    this.selectedClassifierName = namedItem.Name;
                    this.classifierTextBox.Text = namedItem.Name;
                }
            }
        }

        private void classifierTextBox_TextChanged(object sender, EventArgs e)
        {
            // The comparison uses the untrimmed text, but the lookup trims it. Typing " Order"
            // differs from a picked "Order", so the handler looks up "Order" by name.
            if (this.selectedClassifierName != this.classifierTextBox.Text)
            {
                var namedItem = Project.GetModelElementByName(this.classifierTextBox.Text.Trim(), typeof(IElementWithAttributes)) as IElementWithAttributes;

                this.selectedClassifier = namedItem;
            }

            FieldValueChanged();
        }

        #endregion



        #region Implementation of ILocalizable

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "FieldListDefinition"; }
        }

        #endregion

        /// <summary>
        /// Releases the designer container when one was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the button, text box and label, turns on suggest-append autocomplete from the
        /// custom source, and wires the click and text-change handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.chooseButton = new System.Windows.Forms.Button();
            this.classifierTextBox = new System.Windows.Forms.TextBox();
            this.classifierLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chooseButton
            // 
            this.chooseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseButton.Location = new System.Drawing.Point(363, 3);
            this.chooseButton.Name = "chooseButton";
            this.chooseButton.Size = new System.Drawing.Size(26, 23);
            this.chooseButton.TabIndex = 2;
            this.chooseButton.Text = "...";
            this.chooseButton.UseVisualStyleBackColor = true;
            this.chooseButton.Click += new System.EventHandler(this.chooseButton_Click);
            // 
            // classifierTextBox
            // 
            this.classifierTextBox.AcceptsReturn = true;
            this.classifierTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.classifierTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.classifierTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.classifierTextBox.Location = new System.Drawing.Point(105, 5);
            this.classifierTextBox.Name = "classifierTextBox";
            this.classifierTextBox.Size = new System.Drawing.Size(252, 20);
            this.classifierTextBox.TabIndex = 1;
            this.classifierTextBox.TextChanged += new System.EventHandler(this.classifierTextBox_TextChanged);
            // 
            // classifierLabel
            // 
            this.classifierLabel.AutoSize = true;
            this.classifierLabel.Location = new System.Drawing.Point(3, 8);
            this.classifierLabel.Name = "classifierLabel";
            this.classifierLabel.Size = new System.Drawing.Size(62, 13);
            this.classifierLabel.TabIndex = 0;
            this.classifierLabel.Text = "##Classifier";
            // 
            // FieldListDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chooseButton);
            this.Controls.Add(this.classifierTextBox);
            this.Controls.Add(this.classifierLabel);
            this.Name = "FieldListDefinitionControl";
            this.Size = new System.Drawing.Size(392, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
