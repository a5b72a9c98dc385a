/*
 * Lets the user pick an activity's loop type and shows the matching child editor, standard or
 * multi-instance. Both children sit at the same position, so at most one should be visible. Owner
 * and ParentEditor are passed down to both children, and Characteristics reads from or writes to
 * whichever child fits. The type combo's selection handler decides which child is visible and
 * reports edits to the parent editor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Dialogs.Properties.Bpmn;

public partial class LoopCharacteristicsControl : UserControl, ILocalizable
{
  private SpecializedLocalizer localizer;
  private IBpmnActivity owner;
  private PropertiesEditorPage parentEditor;

  public string LocalizedFormName
  {
    get { return "LoopCharacteristicsControl"; }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public IBpmnActivity Owner
  {
    get { return owner; }
    set
    {
      owner = value;
      standardLoopCharacteristicsControl.Activity = owner;
      multiInstanceLoopCharacteristicsControl.Activity = owner;
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public BpmnLoopCharacteristics Characteristics
  {
    get
    {
      // Returns null when neither child is visible, which is the None case. WinForms also reports
      // Visible as false while an ancestor is hidden, so both checks fail then as well.
      if (standardLoopCharacteristicsControl.Visible)
        return standardLoopCharacteristicsControl.Characteristics;
      else if (multiInstanceLoopCharacteristicsControl.Visible)
        return multiInstanceLoopCharacteristicsControl.Characteristics;
      else
        return null;
    }
    set
    {
      // Only the matching child receives the value, and the other child keeps whatever it held
      // before. Any other value, null included, selects None.
      if (value is BpmnStandardLoopCharacteristics)
      {
        standardLoopCharacteristicsControl.Characteristics = (BpmnStandardLoopCharacteristics)value;
        loopTypeComboBox.SetSelectedObjectItemValue(BpmnLoopType.Standard);
      }
      else if (value is BpmnMultiInstanceLoopCharacteristics)
      {
        multiInstanceLoopCharacteristicsControl.Characteristics = (BpmnMultiInstanceLoopCharacteristics)value;
        loopTypeComboBox.SetSelectedObjectItemValue(BpmnLoopType.MultiInstance);
      }
      else
      {
        loopTypeComboBox.SetSelectedObjectItemValue(BpmnLoopType.None);
      }
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public PropertiesEditorPage ParentEditor
  {
    get { return parentEditor; }
    set
    {
      parentEditor = value;
      standardLoopCharacteristicsControl.ParentEditor = parentEditor;
      multiInstanceLoopCharacteristicsControl.ParentEditor = parentEditor;
    }
  }

  public LoopCharacteristicsControl()
  {
    InitializeComponent();
    ApplyLocalization();
    // Must follow ApplyLocalization, since the items are built with the localizer it assigns.
    InitializeComboBoxes();
  }

  public SpecializedLocalizer ApplyLocalization()
  {
    localizer = Localizer.Instance.GetControlLocalizer(this);
    localizer.AutoLocalizeControl(this);
    return localizer;
  }

  private void InitializeComboBoxes()
  {
    loopTypeComboBox.AddItem(new LocalizedComboItem(localizer, "None", BpmnLoopType.None, false));
    loopTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Standard", BpmnLoopType.Standard, false));
    loopTypeComboBox.AddItem(new LocalizedComboItem(localizer, "MultiInstance", BpmnLoopType.MultiInstance, false));
  }

  private void loopTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
  {
    var value = loopTypeComboBox.GetSelectedObjectItemValue<BpmnLoopType>();
    standardLoopCharacteristicsControl.Visible = value == BpmnLoopType.Standard;
    multiInstanceLoopCharacteristicsControl.Visible = value == BpmnLoopType.MultiInstance;
    // This call is skipped while no parent editor is set, for example for any selection change
    // made during construction.
    if (parentEditor != null) parentEditor.FieldValueChanged();
  }
}
