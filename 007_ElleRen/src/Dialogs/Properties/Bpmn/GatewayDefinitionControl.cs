/*
 * Edits a BPMN gateway's type, direction, instantiate flag and activation condition on a
 * properties page. The constructor fills the combo boxes once. LoadElement copies a gateway's
 * values into the controls, and GetSaveCommand turns the current control values back into one
 * combined command. Changing the type also enables or clears the instantiate checkbox and shows or
 * hides the condition fields, and each edit is reported through FieldValueChanged.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn;
public partial class GatewayDefinitionControl : PropertiesEditorPage, ILocalizable
{
  private SpecializedLocalizer localizer;

  public string LocalizedFormName
  {
    get { return "GatewayDefinitionControl"; }
  }


  public GatewayDefinitionControl(IPropertiesDialog form, Project project)
    : base(form, project)
  {
    InitializeComponent();
    ApplyLocalization();
    // Must run after ApplyLocalization, because the combo items are built with the localizer
    // field, which stays null until ApplyLocalization assigns it.
    InitializeComboBoxes();
  }

  private void InitializeComboBoxes()
  {
    // Adds one type item per entry of GatewayType.Values, labelled through the localizer by the
    // type's Name and holding the type itself as its value.
    foreach (var type in GatewayType.Values)
    {
      gatewayTypeComboBox.AddItem(
        new LocalizedComboItem(
          localizer,
          type.Name,
          type,
          false));
    }

    directionComboBox.AddItem(
      new LocalizedComboItem(localizer, "Unspecified", GatewayDirection.Unspecified, false));
    directionComboBox.AddItem(
      new LocalizedComboItem(localizer, "Converging", GatewayDirection.Converging, false));
    directionComboBox.AddItem(
      new LocalizedComboItem(localizer, "Diverging", GatewayDirection.Diverging, false));
    directionComboBox.AddItem(
      new LocalizedComboItem(localizer, "Mixed", GatewayDirection.Mixed, false));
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

  protected override bool LoadElement(IModelElement item)
  {
    // This is a direct cast, so an element that is not a BpmnGateway throws InvalidCastException
    // here.
    BpmnGateway gateway = (BpmnGateway)item;

    //Initialize gateway type combo box
    gatewayTypeComboBox.SetSelectedObjectItemValue(gateway.GatewayType);
    directionComboBox.SetSelectedObjectItemValue(gateway.Direction);
    instantiateCheckBox.Checked = gateway.Instantiate;
    activationConditionTextBox.Text = gateway.ActivationCondition;

    return true;
  }

  public override Command GetSaveCommand(ref IConcreteDiagramElement item)
  {
    // Returns null, because every field on this page is saved by the model-element overload below.
    return null;
  }

  public override Command GetSaveCommand(ref IModelElement item)
  {
    BpmnGateway gateway = (BpmnGateway)item;

    // All four setter commands are added every time, unchanged values included, and the condition
    // text is saved even while its box is hidden.
    var commands = new List<Command>();
    commands.Add(new SetGatewayTypeCommand(gateway, gatewayTypeComboBox.GetSelectedObjectItemValue<GatewayType>()));
    commands.Add(new SetGatewayConditionCommand(gateway, activationConditionTextBox.Text));
    commands.Add(new SetGatewayInstantiateCommand(gateway, instantiateCheckBox.Checked));
    commands.Add(new SetGatewayDirectionCommand(gateway, directionComboBox.GetSelectedObjectItemValue<GatewayDirection>()));

    return new CombinedCommand("SetBpmnGatewayProperties", commands);
  }


  private void directionComboBox_SelectedIndexChanged(object sender, EventArgs e)
  {
    FieldValueChanged();
  }

  private void instantiateCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    FieldValueChanged();
  }

  private void gatewayTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
  {
    FieldValueChanged();
    var type = gatewayTypeComboBox.GetSelectedObjectItemValue<GatewayType>();
    // Example: switching from EventBased with the box checked to Complex disables and unchecks the
    // box and shows the condition fields, so a later save writes Instantiate as false.
    if (type == GatewayType.EventBased
      || type == GatewayType.ExclusiveEventBased
      || type == GatewayType.ParallelEventBased)
    {
      instantiateCheckBox.Enabled = true;
    }
    else
    {
      instantiateCheckBox.Enabled = false;
      instantiateCheckBox.Checked = false;
    }

    //activation condition
    if (type == GatewayType.Complex)
    {
      activationConditionLabel.Visible = true;
      activationConditionTextBox.Visible = true;
    }
    else
    {
      activationConditionLabel.Visible = false;
      activationConditionTextBox.Visible = false;
    }
  }
}
