/*
 * Edits a protocol transition's pre-condition, operation and post-condition on a properties page.
 * Loading first fills the operation list with the operations of the class that owns the element's
 * diagram, then copies the three values from the element into the controls. Each edit in a text
 * box or in the combo calls FieldValueChanged. Saving builds one SetProtocolTransitionCommand from
 * the current control values. It passes the selected operation object when one is picked from the
 * list, and otherwise the text in the combo.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public partial class ProtocolTransitionDefinitionControl : PropertiesEditorPage, ILocalizable
    {


        #region Constructors

        public ProtocolTransitionDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
        }
        #endregion

        #region Events

        private void postConditionTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }


        #endregion

        #region Data Reading

        protected override bool LoadElement(IConcreteDiagramElement item)
        {

            return LoadElement(item.ModelElement);
        }


        protected override bool LoadElement(IModelElement item)
        {
            LoadOperations(item.Repository);
            // The cast throws InvalidCastException if the model element is not a
            // UmlProtocolTransition.
            UmlProtocolTransition el = (UmlProtocolTransition)item;
            postConditionTextBox.Text = el.PostCondition;
            preConditionTextBox.Text = el.PreCondition;
            // The operation is restored as combo text by name, so a name that matches no listed
            // operation still shows as free text.
            operationComboBox.Text = el.OperationName;
            return true;
        }



        #endregion

        private void LoadOperations(IElementRepository repository)
        {
            // The list is cleared only for a Diagram repository; for any other repository the
            // items from an earlier load stay. A diagram owned by a UmlClass gets that class's
            // operations, and any other owner leaves the list empty.
            if (repository is Diagram)
            {
                operationComboBox.Items.Clear();
                Diagram diagram = (Diagram)repository;
                if (diagram.Owner is UmlClass)
                {
                    foreach (OperationField field in ((UmlClass)diagram.Owner).Operations)
                    {
                        operationComboBox.Items.Add(field);
                    }
                }
            }
        }




        /// <summary>
        /// No command at diagram level; everything this page edits is saved through the
        /// model-element overload.
        /// </summary>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            UmlProtocolTransition el = (UmlProtocolTransition)item;

            // An OperationField is selected only when an item from the list is picked; otherwise,
            // for example when a name is typed, the command gets the plain text instead.
            if (operationComboBox.SelectedItem is OperationField)
            {
                return new SetProtocolTransitionCommand(el, preConditionTextBox.Text, postConditionTextBox.Text, operationComboBox.SelectedItem as OperationField);
            }
            else
            {
                return new SetProtocolTransitionCommand(el, preConditionTextBox.Text, postConditionTextBox.Text, operationComboBox.Text);
            }
        }

        #region Localization

        public SpecializedLocalizer ApplyLocalization()
        {
            // Only the three labels are localized, each under its own key, using a localizer
            // looked up by LocalizedFormName and "Control".
            SpecializedLocalizer loc = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
            loc.Localize("PreCondition", preconditionLabel);
            loc.Localize("Operation", operationLabel);
            loc.Localize("PostCondition", postconditionLabel);
            return loc;
        }

        public string LocalizedFormName
        {
            get
            {
                return "ProtocolTransitionDefinition";
            }
        }

        private void preConditionTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        /// <summary>
        /// Picking an item can raise both this event and TextChanged, so FieldValueChanged can run
        /// twice for one edit.
        /// </summary>
        private void operationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void operationComboBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        #endregion
    }
}
