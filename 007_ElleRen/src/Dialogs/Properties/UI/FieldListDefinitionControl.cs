/*
 * Picks the classifier, an IElementWithAttributes, that a UIFieldList refers to, either by typing
 * its name with autocompletion or through the ClassifierChoiceForm dialog. The fields
 * selectedClassifier and selectedClassifierName carry the choice between the event handlers and
 * GetSaveCommand: the dialog sets both, while typing a different name re-resolves
 * selectedClassifier by name lookup. GetSaveCommand wraps a single SetModelReferenceCommand in a
 * CombinedCommand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands.LocalizationCommands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.PropertiesCommands.UI;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Types;

namespace ElleRen.Dialogs.Properties.UI
{
    public partial class FieldListDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public FieldListDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            // Suggestions are built once here, so elements added to the project later are not
            // offered.
            classifierTextBox.AutoCompleteCustomSource = GetClassifierAutoCompleteSource();
        }

        private AutoCompleteStringCollection GetClassifierAutoCompleteSource()
        {
            AutoCompleteStringCollection result = new AutoCompleteStringCollection();
            // Every element name is added as it comes, including repeats; ToList takes a snapshot
            // before the loop.
            foreach(string name in Project.GetElements(true, true, true).Select(x => x.Name).ToList())
            {
                result.Add(name);
            }
            return result;
        }

        /// <summary>
        /// Classifier that will be saved; null when the typed name matched nothing.
        /// </summary>
        private IElementWithAttributes selectedClassifier;
        /// <summary>
        /// Name last chosen through the dialog; while the text equals it, TextChanged keeps the
        /// dialog's element instead of looking the name up again.
        /// </summary>
        private string selectedClassifierName;

        protected override bool LoadElement(ElleRen.Core.Projecting.IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            UIFieldList fieldList = item as UIFieldList;

            // Setting Text raises TextChanged, which resolves selectedClassifier by name; the next
            // line then overwrites that with the list's actual Model, so this order must stay.
            if (fieldList.Model is INamedItem) classifierTextBox.Text = (fieldList.Model as INamedItem).Name;
            selectedClassifier = fieldList.Model;
            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            List<Command> result = new List<Command>();
            UIFieldList list = item as UIFieldList;
            if (selectedClassifier == null)
            {
                // With no resolved classifier, the trimmed text is looked up once more; a name
                // that matches nothing passes null as the reference.
                IElementWithAttributes modelRef = Project.GetModelElementByName(classifierTextBox.Text.Trim(), typeof(IElementWithAttributes)) as IElementWithAttributes;
                result.Add(new SetModelReferenceCommand(list, modelRef));
            }
            else
            {
                result.Add(new SetModelReferenceCommand(list, selectedClassifier));
            }
            // The single command is wrapped under the "SetFieldList" name.
            return new CombinedCommand("SetFieldList", result);
        }

        private void chooseButton_Click(object sender, EventArgs e)
        {
            ClassifierChoiceForm form = new ClassifierChoiceForm(this.Project);
            form.ShowDialog();
            // Any result other than OK leaves the current selection untouched.
            if (form.DialogResult == DialogResult.OK)
            {
                // A choice that is not an IElementWithAttributes becomes null through the `as`
                // cast.
                this.selectedClassifier = form.SelectedClassifier as IElementWithAttributes;

                INamedItem named = selectedClassifier as INamedItem;
                if (named != null)
                {
                    // The name is stored before Text is set, so the TextChanged it raises sees
                    // equal strings and keeps the dialog's element.
                    this.selectedClassifierName = named.Name;
                    this.classifierTextBox.Text = named.Name;
                }
            }
        }

        private void classifierTextBox_TextChanged(object sender, EventArgs e)
        {
            // Example: the dialog chose "Order" and the user types "Orders"; the strings differ,
            // so "Orders" is looked up and replaces the selection.
            if (selectedClassifierName != classifierTextBox.Text)
            {
                IElementWithAttributes modelRef = Project.GetModelElementByName(classifierTextBox.Text.Trim(), typeof(IElementWithAttributes)) as IElementWithAttributes;
                this.selectedClassifier = modelRef;
            }
            // Reported on every edit, even when the text matches the dialog's choice.
            FieldValueChanged();
        }

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "FieldListDefinition"; }
        }

        #endregion
    }
}
