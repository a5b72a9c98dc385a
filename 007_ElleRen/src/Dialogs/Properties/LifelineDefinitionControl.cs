/*
 * Property page that binds a UmlLifeline to a classifier and edits its active and multi-object
 * flags. The classifier comes either from ClassifierChoiceForm or from typed text, which
 * TextChanged resolves by trimmed name against the project. selectedClassifier holds the current
 * match, and selectedClassifierName holds the last name picked in the dialog. GetSaveCommand
 * combines the classifier choice and both flags into one "SetLifeline" command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.Switching;
using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Types;
using ElleRen.Core.Commands.SwitchCommands;

namespace ElleRen.Dialogs.Properties
{
    public partial class LifelineDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        /// <summary>
        /// This is the classifier the lifeline will point to on save. It is null when nothing has
        /// been picked and the typed text matches no project classifier.
        /// </summary>
        private IClassifier selectedClassifier;
        /// <summary>
        /// Name of the last classifier picked in the dialog. TextChanged skips its lookup while the
        /// text still equals this name, so the picked object is kept.
        /// </summary>
        private string selectedClassifierName;

        public LifelineDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();

            ApplyLocalization();

            // Suggestions are built only here, when the control is created, so elements added to
            // the project later are not offered.
            classifierTextBox.AutoCompleteCustomSource = GetClassifierAutoCompleteSource();
        }

        private AutoCompleteStringCollection GetClassifierAutoCompleteSource()
        {
            var source = new AutoCompleteStringCollection();
            // Collects the Name of each element that GetElements returns.
            List<string> modelElements = Project.GetElements(true, true, true, null).Select(x => x.Name).ToList();
            
            foreach (var modelElement in modelElements)
            {
                source.Add(modelElement);
            }

            return source;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            var lifeline = (UmlLifeline)item;
            // A resolved reference takes precedence; otherwise the free-text ClassifierName is
            // shown.
            if (lifeline.ClassifierReference != null)
                classifierTextBox.Text = lifeline.ClassifierReference.Name;
            else
                classifierTextBox.Text = lifeline.ClassifierName;

            // Setting the text above fires TextChanged, which replaces selectedClassifier with the
            // result of a name lookup. This line runs afterwards so that the loaded reference is
            // what stays selected.
            selectedClassifier = lifeline.ClassifierReference;
            isMultiObjectCheckBox.Checked = lifeline.IsMultiObject;
            isActiveCheckBox.Checked = lifeline.IsActive;
            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            List<Command> lstCommands = new List<Command>();

            var lifeline = (UmlLifeline)item;

            // When no classifier is resolved, the typed text is looked up once more by its trimmed
            // name, and the result may be null.
            if (selectedClassifier == null)
            {
                var newClassifier = Project.GetModelElementByName(classifierTextBox.Text.Trim(), typeof(IClassifier)) as IClassifier;
                string newClassifierName = null;
                // The raw typed text is kept as a plain name only when the lifeline had no
                // classifier reference. For example, with no reference and the text "Order "
                // matching no classifier, the command receives (lifeline, null, "Order "). If the
                // lifeline already had a reference, the name is null.
                if (lifeline.ClassifierReference == null)
                {
                    newClassifierName = classifierTextBox.Text;

                }

                lstCommands.Add(new SetLifelineClassifierCommand(lifeline, newClassifier, newClassifierName));
            }
            else
            {
                // A resolved classifier is passed as an object, so no separate name is given.
                lstCommands.Add(new SetLifelineClassifierCommand(lifeline, selectedClassifier, null));
            }

            // Both flag commands are always added, so the combined command holds three commands
            // whether or not anything changed.
            lstCommands.Add(new SetActiveLifelineCommand(lifeline, isActiveCheckBox.Checked));
            lstCommands.Add(new SetMultiObjectCommand(lifeline, isMultiObjectCheckBox.Checked));

            return new CombinedCommand("SetLifeline", lstCommands);
        }

        private void chooseButton_Click(object sender, EventArgs e)
        {
            // The choice form is shown modally, and its result is read only after it closes.
            var form = new ClassifierChoiceForm(Project);
            form.ShowDialog();

            if (form.DialogResult == DialogResult.OK)
            {

                // On OK with a selection that is not an IClassifier, selectedClassifier becomes
                // null and the text is left as it was.
                selectedClassifier = form.SelectedClassifier as IClassifier;
                if (selectedClassifier != null)
                {
                    // The name is stored before the text is set, so the TextChanged event this
                    // causes sees matching strings and keeps the picked object instead of looking
                    // it up again.
                    selectedClassifierName = selectedClassifier.Name;
                    classifierTextBox.Text = selectedClassifier.Name;
                }
            }
        }

        private void classifierTextBox_TextChanged(object sender, EventArgs e)
        {
            // Text that differs from the last picked name is resolved again by its trimmed name. A
            // match such as "Customer" selects that classifier, and an unknown name clears the
            // selection to null.
            if (selectedClassifierName != classifierTextBox.Text)
            {
                var classifier = Project.GetModelElementByName(classifierTextBox.Text.Trim(), typeof(IClassifier)) as IClassifier;
                selectedClassifier = classifier;
            }
            FieldValueChanged();
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            // The localizer for this page's "Control" section covers the classifier label and both
            // check boxes.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");

            localizer.Localize("Classifier", classifierLabel);
            localizer.Localize("Active", isActiveCheckBox);
            localizer.Localize("MultiObject", isMultiObjectCheckBox);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "LifelineDefinition"; }
        }

        private void isActiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void isMultiObjectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }
    }
}
