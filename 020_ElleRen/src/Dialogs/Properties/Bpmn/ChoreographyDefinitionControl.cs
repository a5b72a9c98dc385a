/*
 * Edits a BPMN choreography task's two participants, which of them initiates, and the task's loop
 * type. The constructor must localize before it fills the combo box, because the combo items are
 * built with the localizer that ApplyLocalization stores. LoadElement copies the task into two
 * reference boxes, two radio buttons and the combo box. GetSaveCommand reads them back into one
 * combined command, and the CheckedChanged handlers report edits through FieldValueChanged.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn {
  public partial class ChoreographyDefinitionControl : PropertiesEditorPage, ILocalizable {
    public string LocalizedFormName { get { return "ChoreographyDefinitionControl"; } }

    public ChoreographyDefinitionControl(ItemPropertiesForm form, Project project) : base(form, project) {
      InitializeComponent();
      ApplyLocalization();

      // Runs after ApplyLocalization because each item is built with the localizer field, which is
      // null until ApplyLocalization sets it.
      InitializeComboBoxes();

      participant1ReferenceBox.Project = project;
      // Both boxes accept only BpmnParticipant elements, and an element created from either box is
      // a BpmnParticipant.
      participant1ReferenceBox.Filter = x => (x is BpmnParticipant);
      participant1ReferenceBox.NewElementType = typeof(BpmnParticipant);

      participant2ReferenceBox.Project = project;
      participant2ReferenceBox.Filter = x => (x is BpmnParticipant);
      participant2ReferenceBox.NewElementType = typeof(BpmnParticipant);
    }

    private void InitializeComboBoxes() {
      loopTypeComboBox.Items.Add(new LocalizedComboItem(localizer, "None", ChoreographyLoopType.None));
      loopTypeComboBox.Items.Add(new LocalizedComboItem(localizer, "Standard", ChoreographyLoopType.Standard));
      loopTypeComboBox.Items.Add(new LocalizedComboItem(localizer, "MultiInstanceParallel", ChoreographyLoopType.MultiInstanceParallel));
      loopTypeComboBox.Items.Add(new LocalizedComboItem(localizer, "MultiInstanceSequential", ChoreographyLoopType.MultiInstanceSequential));
    }

    public SpecializedLocalizer ApplyLocalization() {
      localizer = Localizer.Instance.GetControlLocalizer(this);
      localizer.AutoLocalizeControl(this);
      return localizer;
    }

    protected override bool LoadElement(IConcreteDiagramElement item) {
      return LoadElement(item.ModelElement);
    }

    /// <summary>
    /// Only the first two entries of Participants are shown: index 0 fills the first box and index
    /// 1 the second. A missing or null entry leaves that box and its radio button untouched. A
    /// radio button is checked only when its participant compares equal (==) to task.Initiating.
    /// </summary>
    protected override bool LoadElement(IModelElement item) {
      var task = (BpmnChoreographyTask)item;

      if (task.Participants.Count > 0) {
        var participant = task.Participants[0];
        if (participant != null) {
          participant1ReferenceBox.SelectedReference = participant;
          initiating1RadioButton.Checked = (participant == task.Initiating);
        }
      }

      if (task.Participants.Count > 1) {
        var participant = task.Participants[1];
        if (participant != null) {
          participant2ReferenceBox.SelectedReference = participant;
          initiating2RadioButton.Checked = (participant == task.Initiating);
        }
      }

      loopTypeComboBox.SetSelectedObjectItemValue(task.LoopType);
      
      return true;
    }

    /// <summary>
    /// Choreography settings are saved only through the model-element overload, so this overload
    /// contributes no command.
    /// </summary>
    public override Command GetSaveCommand(ref IConcreteDiagramElement item) {
      return null;
    }

    public override Command GetSaveCommand(ref IModelElement item) {
      var task = (BpmnChoreographyTask)item;
      var commandList = new List<Command>();

      // A non-null result from Confirm is listed ahead of the commands that use the selected
      // references.
      var p1Command = participant1ReferenceBox.Confirm();
      if (p1Command != null) {
        commandList.Add(p1Command);
      }

      var p2Command = participant2ReferenceBox.Confirm();
      if (p2Command != null) {
        commandList.Add(p2Command);
      }

      // A selection that is not a BpmnParticipant, or no selection at all, becomes null through
      // the as cast.
      commandList.Add(new SetChoreographyTaskParticipantsCommand(task, participant1ReferenceBox.SelectedReference as BpmnParticipant, participant2ReferenceBox.SelectedReference as BpmnParticipant, GetInitiatingParticipant()));
      commandList.Add(new SetChoreographyLoopTypeCommand(task, GetLoopType()));

      return new CombinedCommand("SetChoreographyProperties", commandList);
    }

    private ChoreographyLoopType GetLoopType() {
      return loopTypeComboBox.GetSelectedObjectItemValue<ChoreographyLoopType>();
    }

    /// <summary>
    /// The first button takes precedence if both read as checked. Both buttons share one container,
    /// so WinForms normally keeps at most one of them checked. Returns null when neither is
    /// checked.
    /// </summary>
    private BpmnParticipant GetInitiatingParticipant() {
      if (initiating1RadioButton.Checked)
        return participant1ReferenceBox.SelectedReference as BpmnParticipant;

      if (initiating2RadioButton.Checked)
        return participant2ReferenceBox.SelectedReference as BpmnParticipant;

      return null;
    }

    private void participantOneTextBox_TextChanged(object sender, EventArgs e) {
      FieldValueChanged();
    }

    private void multiple1CheckBox_CheckedChanged(object sender, EventArgs e) {
      FieldValueChanged();
    }

    private void participantTwoTextBox_TextChanged(object sender, EventArgs e) {
      FieldValueChanged();
    }

    private void multiple2CheckBox_CheckedChanged(object sender, EventArgs e) {
      FieldValueChanged();
    }
  }
}
