/*
 * Edits a BPMN transaction's method URL and its method, which is chosen with three radio buttons.
 * LoadElement fills the text box and the buttons from the transaction. GetSaveCommand turns them
 * into one SetTransactionMethodCommand wrapped in a combined command, using GetTransactionMethod
 * to map the checked button to a TransactionMethod. Edits are reported through FieldValueChanged.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn {
  public partial class TransactionDefinitionControl : PropertiesEditorPage, ILocalizable {
    public string LocalizedFormName { get { return "TransactionDefinitionControl"; } }

    public TransactionDefinitionControl(ItemPropertiesForm form, Project project) : base(form, project) {
      InitializeComponent();
      ApplyLocalization();
    }

    public SpecializedLocalizer ApplyLocalization() {
      var localizer = Localizer.Instance.GetControlLocalizer(this);
      localizer.AutoLocalizeControl(this);
      return localizer;
    }

    protected override bool LoadElement(IConcreteDiagramElement item) {
      return LoadElement(item.ModelElement);
    }

    protected override bool LoadElement(IModelElement item) {
      var transaction = (BpmnTransaction)item;
      // Setting Text first may raise TextChanged, so an empty URL checks urlRadioButton before the
      // method buttons are set. A method button that is then checked clears it again.
      methodTextBox.Text = transaction.MethodUrl;

      compensateRadioButton.Checked = transaction.Method == TransactionMethod.Compensation;
      imageRadioButton.Checked = transaction.Method == TransactionMethod.ImageBuffer;
      storeRadioButton.Checked = transaction.Method == TransactionMethod.WriteAheadLog;
      return true;
    }

    public override Command GetSaveCommand(ref IConcreteDiagramElement item) {
      return null;
    }

    public override Command GetSaveCommand(ref IModelElement item) {
      var transaction = (BpmnTransaction)item;
      var commandList = new List<Command>();

      commandList.Add(new SetTransactionMethodCommand(transaction, methodTextBox.Text, GetTransactionMethod()));

      return new CombinedCommand("SetTransactionProperties", commandList);
    }

    /// <summary>
    /// Returns Undefined when none of the three method buttons is checked, for example when
    /// urlRadioButton holds the selection.
    /// </summary>
    private TransactionMethod GetTransactionMethod() {
      if (compensateRadioButton.Checked)
        return TransactionMethod.Compensation;
      else if (imageRadioButton.Checked)
        return TransactionMethod.ImageBuffer;
      else if (storeRadioButton.Checked)
         return TransactionMethod.WriteAheadLog;
      return TransactionMethod.Undefined;
    }

    private void methodTextBox_TextChanged(object sender, EventArgs e) {
      FieldValueChanged();
      // Checking urlRadioButton clears the other buttons in the same container, so emptying the
      // URL makes GetTransactionMethod return Undefined.
      if (string.IsNullOrEmpty(methodTextBox.Text))
        urlRadioButton.Checked = true;
    }

    private void compensateRadioButton_CheckedChanged(object sender, EventArgs e) {
      FieldValueChanged();
    }

    private void imageRadioButton_CheckedChanged(object sender, EventArgs e) {
      FieldValueChanged();
    }

    private void storeRadioButton_CheckedChanged(object sender, EventArgs e) {
      FieldValueChanged();
    }
  }
}
