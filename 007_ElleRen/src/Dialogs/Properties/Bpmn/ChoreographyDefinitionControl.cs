/*
 * Edits the definition of a BPMN choreography task: two participant pickers, an initiating flag
 * for each, and a loop type. LoadElement copies the task's first two participants, its initiating
 * participant and its loop type into the controls. GetSaveCommand reads them back into one
 * combined command. The constructor must localize before filling the combo box, because the combo
 * items are built from the localizer field.
 */
using System.Collections.Generic;
using GarreTix.Controls.ThemedControls;
using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Controls.ReferencePicker;
using ElleRen.Core;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class ChoreographyDefinitionControl : PropertiesEditorPage, ILocalizable
    {

        /// <summary>
        /// Set by ApplyLocalization and read by InitializeComboBoxes; it is null until
        /// ApplyLocalization has run.
        /// </summary>
        private SpecializedLocalizer localizer;

        public string LocalizedFormName
        {
            get { return "ChoreographyDefinitionControl"; }
        }

        public ChoreographyDefinitionControl(IPropertiesDialog form, Core.Projecting.Project project)
            : base(form, project)
        {
            InitializeComponent();

            // Must come before InitializeComboBoxes, which passes this localizer into every combo
            // item.
            ApplyLocalization();

            InitializeComboBoxes();

            participant1ReferenceBox.Project = project;
            // Both pickers list only BpmnParticipant items, and NewElementType makes any element
            // created from a picker a BpmnParticipant.
            participant1ReferenceBox.Filter = delegate(IIdentifiableProjectItem x) { return x is BpmnParticipant; };
            participant1ReferenceBox.NewElementType = typeof(BpmnParticipant);
            
            participant2ReferenceBox.Project = project;
            participant2ReferenceBox.Filter = delegate(IIdentifiableProjectItem x) { return x is BpmnParticipant; };
            participant2ReferenceBox.NewElementType = typeof(BpmnParticipant);
        }

        /// <summary>
        /// Each item carries its ChoreographyLoopType value, which SetSelectedObjectItemValue and
        /// GetLoopType match against, plus a key resolved through the localizer.
        /// </summary>
        private void InitializeComboBoxes()
        {
            loopTypeComboBox.AddItem(new LocalizedComboItem(localizer, "None", ChoreographyLoopType.None));
            loopTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Standard", ChoreographyLoopType.Standard));
            loopTypeComboBox.AddItem(new LocalizedComboItem(localizer, "MultiInstanceParallel", ChoreographyLoopType.MultiInstanceParallel));
            loopTypeComboBox.AddItem(new LocalizedComboItem(localizer, "MultiInstanceSequential", ChoreographyLoopType.MultiInstanceSequential));
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }
        /// <summary>
        /// Throws InvalidCastException unless item is a BpmnChoreographyTask. A picker is filled
        /// only when a non-null participant exists at that index. With a single participant, the
        /// second picker and radio button keep their current state. Participants past the second
        /// are not shown. Always returns true.
        /// </summary>
        protected override bool LoadElement(IModelElement item)
        {
            var bpmnChoreographyTask = (BpmnChoreographyTask)item;
            if (bpmnChoreographyTask.Participants.Count > 0)
            {
                var participant1 = bpmnChoreographyTask.Participants[0];
                if (participant1 != null)
                {
                    participant1ReferenceBox.SelectedReference = participant1;

                    // Both radio buttons share this control as parent, so checking one unchecks
                    // the other.
                    initiating1RadioButton.Checked = participant1 == bpmnChoreographyTask.Initiating;
                }
            }

            if (bpmnChoreographyTask.Participants.Count > 1)
            {
                var participant2 = bpmnChoreographyTask.Participants[1];
                if (participant2 != null)
                {
                    participant2ReferenceBox.SelectedReference = participant2;

                    initiating2RadioButton.Checked = participant2 == bpmnChoreographyTask.Initiating;
                }
            }

            loopTypeComboBox.SetSelectedObjectItemValue(bpmnChoreographyTask.LoopType);

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Nope; no concrete element here; definition only.
            return null;
        }
        /// <summary>
        /// Non-null Confirm commands from the pickers are listed ahead of the participant and loop
        /// type commands. All of them are wrapped in one CombinedCommand named
        /// SetChoreographyProperties. A selection that is not a BpmnParticipant becomes null.
        /// </summary>
        public override Command GetSaveCommand(ref IModelElement item)
        {
            var bpmnChoreographyTask = (BpmnChoreographyTask)item;

            var commands = new List<Command>();

            var link1Command = participant1ReferenceBox.Confirm();
            if (link1Command != null) commands.Add(link1Command);
            var link2Command = participant2ReferenceBox.Confirm();
            if (link2Command != null) commands.Add(link2Command);
            commands.Add(new SetChoreographyTaskParticipantsCommand(
                             bpmnChoreographyTask, 
                             participant1ReferenceBox.SelectedReference as BpmnParticipant, 
                             participant2ReferenceBox.SelectedReference as BpmnParticipant, 
                             GetInitiatingParticipant()));

            commands.Add(new SetChoreographyLoopTypeCommand(bpmnChoreographyTask, GetLoopType()));

            return new CombinedCommand("SetChoreographyProperties", commands);
        }

        private ChoreographyLoopType GetLoopType()
        {
            return loopTypeComboBox.GetSelectedObjectItemValue<ChoreographyLoopType>();
        }

        /// <summary>
        /// Radio one is tested first. If neither is checked, or the checked picker holds no
        /// BpmnParticipant, the result is null. Example: initiating2 checked with participant B in
        /// the second picker gives B.
        /// </summary>
        private BpmnParticipant GetInitiatingParticipant()
        {
            if (initiating1RadioButton.Checked) return participant1ReferenceBox.SelectedReference as BpmnParticipant;
            if (initiating2RadioButton.Checked) return participant2ReferenceBox.SelectedReference as BpmnParticipant;
            return null;
        }

        private void ParticipantOneTextBox_TextChanged(object sender, System.EventArgs e)
        {
            FieldValueChanged();
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so moving the initiating choice between
        /// participants calls FieldValueChanged twice.
        /// </summary>
        private void Multiple1CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            FieldValueChanged();
        }

        private void ParticipantTwoTextBox_TextChanged(object sender, System.EventArgs e)
        {
            FieldValueChanged();
        }

        private void Multiple2CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            FieldValueChanged();
        }
    }
}
