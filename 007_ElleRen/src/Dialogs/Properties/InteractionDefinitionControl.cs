/*
 * Property page for the frame type of a UmlInteraction. LoadElement copies FrameType into the text
 * box, and each edit is reported through FieldValueChanged. On save, the text goes into a
 * SetInteractionTypeCommand wrapped in a CombinedCommand, while diagram-level elements produce no
 * command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Types;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public partial class InteractionDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public string LocalizedFormName
        {
            get { return "InteractionDefinition"; }
        }

        public InteractionDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();

            ApplyLocalization();
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            // The localizer is fetched for this page's form name and the "Control" section, used
            // for the type label, and returned to the caller.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");

            localizer.Localize("Type", typeLabel);
            
            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // A diagram shape is loaded through its model element, so both overloads show the same
            // frame type.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws InvalidCastException for anything that is not a UmlInteraction.
            var interaction = (UmlInteraction)item;
            typeTextBox.Text = interaction.FrameType;

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // The diagram-level element gets no command; only the model element changes.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // Even this single command is wrapped in a CombinedCommand named "SetInteractionType",
            // so the page always returns a composite.
            var cmdList = new List<Command>();

            var interaction = (UmlInteraction)item;
            cmdList.Add(new SetInteractionTypeCommand(interaction, typeTextBox.Text));

            return new CombinedCommand("SetInteractionType", cmdList);
        }

        private void typeTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }        
    }
}
