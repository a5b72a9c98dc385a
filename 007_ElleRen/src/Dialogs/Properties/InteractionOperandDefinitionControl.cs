/*
 * Property page for the guard condition of a UmlInteractionOperand. LoadElement copies Guard into
 * the text box, and each edit is reported through FieldValueChanged. GetSaveCommand sends the text
 * in a SetInteractionOperandGuardCommand, while diagram-level elements produce no command.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public partial class InteractionOperandDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public InteractionOperandDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();

            // ApplyLocalization reads LocalizedFormName, which returns a constant. Calling it from
            // the constructor therefore works even though the property is declared further down.
            ApplyLocalization();
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // A diagram shape is loaded through its model element, so both overloads fill the box
            // alike.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws InvalidCastException for anything other than a
            // UmlInteractionOperand.
            var operand = (UmlInteractionOperand)item;
            guardConditionTextBox.Text = operand.Guard;

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // No command is built for the diagram-level element.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // The guard is passed exactly as typed; an empty box gives an empty string.
            return new SetInteractionOperandGuardCommand((UmlInteractionOperand)item, guardConditionTextBox.Text);
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            // Only the condition label is localized, under the "GuardCondition" key of this page's
            // "Control" section.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
            localizer.Localize("GuardCondition", conditionLabel);  

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "InteractionOperandDefinition"; }
        }

        private void guardConditionTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }
    }
}
