/*
 * Property page for the guard of a UmlObjectFlow. LoadElement fills the text box from Guard, and
 * each edit is reported through FieldValueChanged. GetSaveCommand sends the text in a
 * SetObjectFlowCommand, while diagram-level elements produce no command.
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
    public partial class ObjectFlowDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public ObjectFlowDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();

            ApplyLocalization();
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // A diagram shape is loaded through its model element, so both overloads show the same
            // guard.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws InvalidCastException for anything other than a UmlObjectFlow.
            var objectFlow = (UmlObjectFlow) item;
            guardTextBox.Text = objectFlow.Guard;
            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // No command is built for the diagram-level element.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // The guard is saved exactly as typed, including an empty string.
            return new SetObjectFlowCommand((UmlObjectFlow)item, guardTextBox.Text);
        }        

        public SpecializedLocalizer ApplyLocalization()
        {
            // Rather than naming labels one by one, this page gets a localizer for the control
            // itself and lets AutoLocalizeControl localize the whole control.
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ObjectFlowDefinition"; }
        }

        private void guardTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }
    }
}
