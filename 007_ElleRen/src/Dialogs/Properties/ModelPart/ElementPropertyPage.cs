using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Drawing;
using ElleRen.Core;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Custom;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
using ElleRen.Dialogs.Pickers;
using ElleRen.Controls.ReferencePicker;
using ElleRen.Controls.MultiValueComboBoxControl;
using ElleRen.ProjectTreeCreation;
using ElleRen.Resources;
using GarreTix.Localization;
using GarreTix.Common.Commands;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Utils;
using GarreTix.Common.Enumerations;
using GarreTix.Controls.Base.FormLayout;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.MultiValueComboBoxControl;
using GarreTixCommon = GarreTix.Common;
using GarreTix.Controls.EnhancedList;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;

namespace ElleRen.Dialogs.Properties.ModelPart
{
  /// <summary>
  /// Summary description for ElementPropertyPage.
  /// </summary>
  public class ElementPropertyPage : UserControl, ISaveableEditor, IIndependentZoomable, GarreTixCommon.Gui.Rendering.IThemable
  {
    #region Fields

    /// <summary>
    /// Gets or sets whether control layout should not be updated after controls are added.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool SuppressLayoutUpdate { get; set; } = true;

    private int rowOffset = 4;
    private int levelOffset = 20;
    private bool formLayoutUpdating;
    private float scaleFactor = 1.0f;
    private StackLayout formLayout;
    private int minimumLabelWidth = 0;
    private int fieldHeight = 21;
    private int rowItemsCount = 0;
    private int currentMaxLabelWidth = 20;
    private int lastRowHeight = 0;
    private bool useInspectorSurface;
    private bool performingAutoSize = false;
    private List<Label> labels = new List<Label>();
    private List<Control> alignableControls = new List<Control>();
    private List<CachedControl> controlPool = new List<CachedControl>();
    private List<PropertyControl> propertyControls = new List<PropertyControl>();
    private Dictionary<string, int> mnemonics = new Dictionary<string, int>();
    private IModelElement modelElement;
    private IConcreteDiagramElement diagramElement;
    private bool rebuildForm = false;
    private bool includeFieldsWithCustomEditor;
    private bool autoHeight;
    private bool buildingForm;
    private SpecializedLocalizer localizer;
    private readonly List<InspectorFieldLayout> inspectorFields = new List<InspectorFieldLayout>();
    private InspectorFieldLayout activeInspectorField;
    private InspectorFieldLayout focusedInspectorField;
    private InspectorFieldLayout hoveredInspectorField;
    private Point inspectorPointer = new Point(-1, -1);
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets whether the control uses an inspector-style row surface instead of a scroll container.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseInspectorSurface
    {
      get => useInspectorSurface;
      set
      {
        useInspectorSurface = value;
        if (value)
        {
          SetStyle(ControlStyles.OptimizedDoubleBuffer |
                   ControlStyles.AllPaintingInWmPaint,
                   true);
          TabStop = true;
        }
      }
    }

    void GarreTixCommon.Gui.Rendering.IThemable.ApplyTheme()
    {
      if (!UseInspectorSurface) return;

      ApplicationStyle theme = ApplicationRenderer.BasicStyle;
      BackColor = theme.PanelBackgroundColor;
      ForeColor = theme.PanelForeColor;

      activeInspectorField?.PrepareEditor(theme);
      Invalidate(true);
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      if (!UseInspectorSurface)
      {
        base.OnPaintBackground(e);
        return;
      }

      ApplicationStyle theme = ApplicationRenderer.BasicStyle;
      e.Graphics.Clear(theme.PanelBackgroundColor);
      using (Pen separatorPen = new Pen(theme.PanelBorderColor))
      {
        int left = ZoomedPadding.Left;
        foreach (LayoutComponent component in formLayout.Components)
        {
          if (component.Bounds.Height <= 0) continue;

          int separatorY = component.Bounds.Bottom + GetZoomedRowOffset() / 2;
          if (separatorY < e.ClipRectangle.Top || separatorY > e.ClipRectangle.Bottom) continue;

          e.Graphics.DrawLine(separatorPen, left, separatorY,
            ClientSize.Width - left, separatorY);
        }
      }
    }

    /// <summary>
    /// Gets or sets the modeler element to show properties for.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IModelElement ModelElement
    {
      get
      {
        return modelElement;
      }
      set
      {
        if (modelElement != value)
        {
          modelElement = value;

          BuildForm();
        }
      }
    }

    /// <summary>
    /// Gets or sets the diagram element to show properties for.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IConcreteDiagramElement DiagramElement
    {
      get
      {
        return diagramElement;
      }
      set
      {
        if (diagramElement != value)
        {
          diagramElement = value;
          modelElement = diagramElement?.ModelElement;

          BuildForm();
        }
      }
    }

    /// <summary>
    /// Gets or sets whether to include fields that have custom editors.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IncludeFieldsWithCustomEditor
    {
      get
      {
        return includeFieldsWithCustomEditor;
      }
      set
      {
        includeFieldsWithCustomEditor = value;
      }
    }

    /// <summary>
    /// Gets or sets whether the control should resize itself in height when adjusting.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool AutoHeight
    {
      get
      {
        return autoHeight;
      }
      set
      {
        autoHeight = value;
      }
    }

    /// <summary>
    /// Gets or sets the vertical space added after each field as;px.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int RowOffset
    {
      get
      {
        return rowOffset;
      }
      set
      {
        rowOffset = value;
        RefreshFormLayout();
      }
    }

    /// <summary>
    /// Gets or sets the horizontal space added per inheritance level as;px.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int LevelOffset
    {
      get
      {
        return levelOffset;
      }
      set
      {
        levelOffset = value;
      }
    }

    /// <summary>
    /// Gets the padding after display zoom is applied.
    /// </summary>
    public Padding ZoomedPadding => GarreTixCommon.Utils.ScalingHelper.ZoomPadding(Padding, scaleFactor);

    /// <summary>
    /// Gets or sets the minimum width reserved for labels.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MinimumLabelWidth
    {
      get
      {
        return minimumLabelWidth;
      }
      set
      {
        minimumLabelWidth = (int)(value / ((float)this.DeviceDpi / 96));
        currentMaxLabelWidth = minimumLabelWidth;

        if (Visible)
        {
          SuspendLayout();
          UpdateFormLayout();
          AlignControls();
          UpdateHeight();
          ResumeLayout();
        }
      }
    }

    /// <summary>
    /// Gets or sets the height of fields.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int FieldHeight
    {
      get
      {
        return fieldHeight;
      }
      set
      {
        fieldHeight = value;
      }
    }
    #endregion

    #region Events

    #region PropertyFieldsChanged
    /// <summary>
    /// Event raised when any property is changed.
    /// </summary>
    public event EventHandler PropertyFieldsChanged;

    /// <summary>
    /// Raises PropertyFieldsChanged.
    /// </summary>
    /// <param name="e"></param>
    protected void OnPropertyFieldsChanged(EventArgs e)
    {
      if (buildingForm) return;

      PropertyFieldsChanged?.Invoke(this, e);

      if (autoHeight) UpdateHeight();
    }
    #endregion

    internal event EventHandler InspectorCustomEditorRequested;

    #region ValueChanged
    /// <summary>
    /// Event raised when value is changed.
    /// </summary>
    public event EventHandler ValueChanged;

    /// <summary>
    /// Raises ValueChanged.
    /// </summary>
    /// <param name="e"></param>
    protected void OnValueChanged(EventArgs e)
    {
      if (buildingForm) return;

      if (UseInspectorSurface) Invalidate();

      ValueChanged?.Invoke(this, e);
    }
    #endregion
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of ElementPropertyPage.
    /// </summary>
    public ElementPropertyPage()
    {
      formLayout = CreateStackLayout();
      InitializeComponent();

      AutoScroll = true;
      localizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Properties");
    }
    #endregion

    #region Form layout
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      UpdateScale(this.DeviceDpi);
    }

    private void RefreshFormLayout()
    {
      SetStackLayout(formLayout);
    }

    private StackLayout CreateStackLayout()
    {
      StackLayout result = new StackLayout();
      SetStackLayout(result);

      return result;
    }

    private void SetStackLayout(StackLayout result)
    {
      result.OffsetY = GetZoomedRowOffset();
    }

    #endregion

    #region BuildForm

    private void BuildForm()
    {
      if (!Visible) rebuildForm = true;

      bool parentVisible = Parent != null && Parent.Visible;
      bool visible = Visible;

      buildingForm = true;
      SuspendLayout();

      try
      {
        ResetInspectorFields();

        // NOTE: Disable rendering of control until properties are added
        // because it might generate extensive flicker while adding all properties
        if (parentVisible) Visible = false;

        RecyclePool();

        currentMaxLabelWidth = minimumLabelWidth - 10;

        mnemonics.Clear();
        propertyControls.Clear();
        labels.Clear();
        alignableControls.Clear();

        if (modelElement == null)
        {
          formLayout = CreateStackLayout();
          return;
        }

        // Build the form definition.
        List<FormGroup> formGroups = BuildFormDefinition();

        // Add controls based on the form definition information gathered.
        AddControlsToForm(formGroups);

        AlignControls();

        UpdateFormLayout();

        if (!UseInspectorSurface) UpdateFormLayout();

      }
      finally
      {
        if (parentVisible) Visible = visible;

        ResumeLayout();
        buildingForm = false;
      }
    }

    private void RecyclePool()
    {
      foreach (var control in controlPool)
      {
        control.Control.Visible = false;
        control.IsUsed = false;
      }
    }


    protected override void OnFontChanged(EventArgs e)
    {
      base.OnFontChanged(e);
    }
    #endregion
    #region Internal methods

    private void UpdateFormLayout()
    {
      if (SuppressLayoutUpdate) return;
      if (UseInspectorSurface)
      {
        formLayoutUpdating = true;
        try
        {
          AutoScroll = false;
          formLayout.Padding = ZoomedPadding;
          formLayout.UpdateLayout(Point.Empty, Math.Max(1, ClientSize.Width - 1));
          PositionInspectorEditor();
          Invalidate();
        }
        finally
        {
          formLayoutUpdating = false;
        }
        return;
      }

      HorizontalScroll.Maximum = 0;
      AutoScroll = false;
      VerticalScroll.Visible = false;
      formLayoutUpdating = true;
      formLayout.Padding = ZoomedPadding;
      formLayout.UpdateLayout(new Point(-HorizontalScroll.Value, -VerticalScroll.Value), ClientSize.Width - 1);
      formLayoutUpdating = false;
      AutoScroll = true;
    }
    #endregion
    #region Form building methods
    /// <summary>
    /// Adds controls to the form depending on the form definition.
    /// </summary>
    /// <param name="groups">Groups containing form field definitions.</param>
    private void AddControlsToForm(List<FormGroup> groups)
    {
      if (groups.Count>0)
      {
        List<FormField> allFields = groups.SelectMany(x => x.Fields)
                  .OrderByDescending(x => x.ModelPart.Priority)
                  .ThenBy(x => x.EditorType)
                  .ThenBy(x => x.ModelPart.Name)
                  .ToList();

        formLayout = AddFields(allFields) as StackLayout;
      }
    }

    private LayoutComponent AddFields(List<FormField> allFields, CheckBox groupSwitch = null)
    {
      StackLayout stackLayout = CreateStackLayout();
      stackLayout.GroupSwitch = groupSwitch;
      stackLayout.IsVisibleFunc = x => (x.GroupSwitch as CheckBox)?.Checked ?? true;

      FormGroup formGroup = allFields.FirstOrDefault()?.Owner;
      if (formGroup != null && formGroup.Level > 0)
      {
        stackLayout.Padding = new Padding(GetZoomedLevelOffset(), 0, 0, 0);
      }

      EditorType lastType = EditorType.None;
      foreach (FormField field in allFields)
      {
        EditableObjectValue editableObject = field.EditableObjectValue;
        object target = editableObject.TargetObject;
        object rootTarget = target;
        string propertyHierarchyPrefix = "";

        #region Check include properties of target
        if (field.ModelPart.HideIfNull && (target == null ||
                                           field.EditableObjectValue?.Property?.GetValue(target) == null)) continue;

        if (field.ModelPart.IsAvailableEvaluator != null)
        {
          if (!IsFieldAvailable(field.ModelPart.IsAvailableEvaluator, target)) continue;
        }
        #endregion

        if (!string.IsNullOrWhiteSpace(field.Owner.PropertyHierarchyPrefix))
        {
          target = GetTargetSubValue(target, field.Owner.PropertyHierarchyPrefix);
          propertyHierarchyPrefix = field.Owner.PropertyHierarchyPrefix + ".";
        }

        int previousAddedControlCount = Controls.Count;
        CheckBox switchCheckBox = null;

        if (editableObject != null && editableObject.ModelPart.IsOwnedValue)
        {
          ControlLayout instanceSwitch = AddInstanceCheckBox(target, rootTarget, new PropertyWrapper(editableObject.Property, editableObject.CustomProperty, editableObject.TargetObject is IConcreteDiagramElement, editableObject.Attribute), propertyHierarchyPrefix, editableObject.ModelPart);
          switchCheckBox = instanceSwitch.Control as CheckBox;
          stackLayout.AddComponent(instanceSwitch);
          lastType = field.EditorType;
        }
        else
        {
          PropertyWrapper property = new PropertyWrapper(editableObject.Property, editableObject.CustomProperty, editableObject.TargetObject is IConcreteDiagramElement, editableObject.Attribute);
          PropertyInfo alternativeProperty = editableObject.AlternativeProperty;
          ModelPartAttribute modelPart = editableObject.ModelPart;

          LayoutComponent fieldLayout = null;
          switch (field.EditorType)
          {
              case EditorType.CheckBox:
              fieldLayout = AddCheckBox(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.DateTimePicker:
              fieldLayout = AddDateTimePicker(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.NumericUpDownInt:
              fieldLayout = AddIntNumericUpDown(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.NumericUpDownNullableInt:
              fieldLayout = AddNullableIntNumericUpDown(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.NumericUpDownLong:
              fieldLayout = AddLongNumericUpDown(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.NumericUpDownDecimal:
              fieldLayout = AddDecimalNumericUpDown(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.NumericUpDownNullableDecimal:
              fieldLayout = AddNullableDecimalNumericUpDown(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.NumericUpDownFloat:
              fieldLayout = AddFloatNumericUpDown(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.TextBox:
              fieldLayout = AddTextBox(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.TextArea:
              fieldLayout = AddTextArea(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.DropDown:
              fieldLayout = AddDropDown(target, rootTarget, property, propertyHierarchyPrefix, editableObject, ComboBoxKind.DropDownList);
              break;
              case EditorType.ComboBox:
              fieldLayout = AddDropDown(target, rootTarget, property, propertyHierarchyPrefix, editableObject, ComboBoxKind.DropDown);
              break;
              case EditorType.DropDownEnum:
              fieldLayout = AddDropDownForEnum(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.ReferencePicker:
              fieldLayout = AddReferencePicker(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.NameOrReferencePicker:
              fieldLayout = AddReferenceOrNamePicker(target, rootTarget, property, alternativeProperty, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.TypePicker:
              fieldLayout = AddTypePicker(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
              case EditorType.MultiChoice:
              fieldLayout = AddMultiChoiceControl(target, rootTarget, property, propertyHierarchyPrefix, editableObject);
              break;
          }

          if (fieldLayout != null)
          {
            if (fieldLayout is WrapLayout wrapLayout)
            {
              if (wrapLayout.AllowMergeWithNeighbours && stackLayout.Components.Count > 0 &&
                  stackLayout.Components.Last() is WrapLayout neighborLayout && neighborLayout.AllowMergeWithNeighbours)
              {
                // Add vertical padding to tall layouts to look better
                if (neighborLayout.Padding.Top < 10)
                  neighborLayout.Padding = new Padding(
                    neighborLayout.Padding.Left,
                    10,
                    neighborLayout.Padding.Right,
                    neighborLayout.Padding.Bottom);
                neighborLayout.AddComponents(fieldLayout.Components);
                fieldLayout = null;
              }

              wrapLayout.CenterToMiddle();
            }

            if (UseInspectorSurface && fieldLayout is WrapLayout inspectorRow &&
                inspectorRow.Components.Count == 2 &&
                inspectorRow.Components[0] is ControlLayout labelLayout &&
                labelLayout.Control is Label inspectorLabel &&
                inspectorRow.Components[1] is ControlLayout editorLayout)
            {
              inspectorRow.ClearComponents();
              fieldLayout = AddInspectorField(inspectorLabel, editorLayout.Control);
            }

            if (fieldLayout != null)
            {
              stackLayout.AddComponent(fieldLayout);
            }
          }

          // NOTE: items are added to the dialog after the editor functions (like AddCheckBox)
          //      we check here whether any controls were added and if so, it was the last row.
          if (field.EditorType != EditorType.CheckBox)
            previousAddedControlCount = Controls.Count;

          lastType = field.EditorType;
        }

        if (Controls.Count != previousAddedControlCount)
          rowItemsCount += 1;

        if (field.SubGroups != null && field.SubGroups.Count > 0)
        {
          List<FormField> subFields = field.SubGroups.SelectMany(x => x.Fields)
                .OrderByDescending(x => x.ModelPart.Priority)
                .ThenBy(x => x.EditorType)
                .ThenBy(x => x.ModelPart.Name)
                .ToList();
          LayoutComponent subGroup = AddFields(subFields, switchCheckBox);
          stackLayout.AddComponent(subGroup);

        }
      }

      return stackLayout;
    }

    private LayoutComponent AddMultiChoiceControl(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type baseType = property.PropertyType;
      Type itemType = ObjectUtils.GetEnumerableItemType(property.PropertyType);
      ModelPartAttribute modelPart = editableObject.ModelPart;
      WrapLayout wrapLayout = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      wrapLayout.AddComponent(AddLabel(name + "Label", name), false);

      MultiValueComboBoxPicker multiValueComboBoxPicker = GetControlFromPool<MultiValueComboBoxPicker>(x =>
      {
        x.SelectedItemsChanged += MultiValueComboBox_SelectedItemsChanged;
        x.ChoiceClicked += MultiValueComboBox_ChoiceClicked;
      });

      multiValueComboBoxPicker.BeginUpdate();
      ConstructorInfo textConstructor = itemType?.GetConstructor(new[] { typeof(string) });
      multiValueComboBoxPicker.AllowCustomValues = itemType == typeof(string) || textConstructor != null;
      multiValueComboBoxPicker.CustomValueFactory = textConstructor == null ? null : text => textConstructor.Invoke(new object[] { text });
      multiValueComboBoxPicker.ClearSelectedItems();
      multiValueComboBoxPicker.Clear();

      if (modelPart.PossibleValuesEnumerator != null)
      {
        foreach (object value in GetPossibleValues(modelPart, target))
        {
          if (itemType?.IsInstanceOfType(value) == true)
            multiValueComboBoxPicker.AddItem(value);
        }
      }
      else if (itemType == typeof(UmlType))
      {
        List<object> items = modelElement?.Project.TypeManager.GetAllTypes().Select(x => (object)x).ToList();
        multiValueComboBoxPicker.AddItems(items);
      }
      else
      {
        try
        {
          if (Activator.CreateInstance(itemType, true) is ITypedEnumerationItem enumerationItem)
          {
            foreach (ITypedEnumerationItem item in enumerationItem.Enumeration.GetItems())
            {
              if (!string.IsNullOrEmpty(item?.ToString())) multiValueComboBoxPicker.AddItem(item);
            }
          }
        }
        catch
        {
        }
      }

      if (target != null)
      {
        object value = property.GetValue(target);
        if (value is IEnumerable<object> values)
        {
          multiValueComboBoxPicker.AddSelectedItems(values.Select(x => new ValueItem(x?.ToString(), x)));
        }
      }

      multiValueComboBoxPicker.EndUpdate();

      multiValueComboBoxPicker.Width = Width - Padding.Horizontal - multiValueComboBoxPicker.Left;
      multiValueComboBoxPicker.Visible = true;
      multiValueComboBoxPicker.Tag = property;
      alignableControls.Add(multiValueComboBoxPicker);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(baseType, multiValueComboBoxPicker), rootTarget, property));
      wrapLayout.AddComponent(multiValueComboBoxPicker, true);

      lastRowHeight = multiValueComboBoxPicker.Height;
      return wrapLayout;
    }

    private void MultiValueComboBox_ChoiceClicked(object sender, ChoiceEventArgs e)
    {
      if (!buildingForm && sender is MultiValueComboBoxPicker control && control.Tag is PropertyWrapper property)
      {
        Type itemType = ObjectUtils.GetEnumerableItemType(property.PropertyType);
        if (itemType == typeof(UmlType))
        {
          using (ElementPickerForm form = new ElementPickerForm(modelElement.Project))
          {
            if (form.ShowDialog(this) == DialogResult.OK)
            {
              IModelElement element = form.SelectedModelElement;
              if (element != null)
              {
                UmlType type = modelElement.Project.TypeManager.GetTypeForElement(element);
                if (type != null) e.Items.Add(type);
              }
            }
          }
        }
        else if (itemType != null && typeof(IIdentifiableProjectItem).IsAssignableFrom(itemType))
        {
          using (ElementPickerForm form = new ElementPickerForm(modelElement.Project, property.IsDiagramElementProperty))
          {
            form.Filter = item => {
              bool result = itemType.IsInstanceOfType(item) || (
                          !property.IsDiagramElementProperty &&
                          item is IConcreteDiagramElement diagramElement &&
                          itemType.IsInstanceOfType(diagramElement.ModelElement));
              return result;
            };
            if (form.ShowDialog(this) == DialogResult.OK)
            {
              object item = property.IsDiagramElementProperty ? (object)form.SelectedDiagramElement : (object)form.SelectedModelElement;
              if (itemType.IsInstanceOfType(item))
                e.Items.Add(item);
            }
          }
        }
        else
        {
          InspectorCustomEditorRequested?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    private void MultiValueComboBox_SelectedItemsChanged(object sender, EventArgs e)
    {
      if (!buildingForm && sender is Control control && control.Tag is PropertyWrapper property) property.WasChanged = true;
      OnValueChanged(e);
    }

    private bool IsFieldAvailable(string isAvailableEvaluator, object target)
    {
      if (isAvailableEvaluator != null)
      {
        MethodInfo methodInfo = target.GetType().GetMethod(isAvailableEvaluator, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        return (bool)methodInfo.Invoke(target, null);
      }
      else
        return true;
    }

    
    public void UpdateHeight()
    {
      performingAutoSize = true;
      UpdateFormLayout();

      int height = formLayout.Bounds.Height + ApplicationRenderer.Scale(4, this) + Padding.Vertical;
      Height = height;
      performingAutoSize = false;
    }

    private int GetZoomedLevelOffset() => (int)(levelOffset * ApplicationRenderer.GetScaleFactor(this));
    private int GetZoomedRowOffset() => (int)(rowOffset * ApplicationRenderer.GetScaleFactor(this));

    private LayoutComponent AddDateTimePicker(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type baseType = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;
      WrapLayout wrapLayout = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      wrapLayout.AddComponent(AddLabel(name + "Label", name), false);

      DateTimePicker dateTimePicker = GetControlFromPool<DateTimePicker>(x =>
        x.ValueChanged += NumericUpDown_ValueChanged);
      dateTimePicker.Name = name;

      dateTimePicker.ShowCheckBox = property.PropertyType == typeof(DateTime?);

      object val = property.GetValue(target);
      if (target != null && val is DateTime dtm) dateTimePicker.Value = dtm;
      else if (val is string str) dateTimePicker.Value = Parsers.ParseDateTimeInvariant(str, DateTime.Now);
      else dateTimePicker.Value = DateTime.Now;

      dateTimePicker.Tag = property;
      dateTimePicker.Checked = property.GetValue(target) != null;

      dateTimePicker.MinimumSize = new Size(100, dateTimePicker.Height);
      dateTimePicker.MaximumSize = new Size(100, dateTimePicker.Height);

      dateTimePicker.Visible = true;
      alignableControls.Add(dateTimePicker);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(typeof(int), dateTimePicker), rootTarget, property));
      wrapLayout.AddComponent(dateTimePicker, true);

      lastRowHeight = dateTimePicker.Height;
      return wrapLayout;
    }

    /// <summary>
    /// Resets tracked change statuses of all properties.
    /// </summary>
    public void ResetTrackedChanges()
    {
      foreach (PropertyControl control in propertyControls)
      {
        control.Property.WasChanged = false;
      }
    }

    private object GetTargetSubValue(object target, string propertyHierarchyPrefix)
    {
      string[] parts = propertyHierarchyPrefix.Split('.');
      object result = target;

      foreach (string part in parts)
      {
        PropertyInfo propertyInfo = result.GetType().GetProperty(part);
        result = propertyInfo.GetValue(result);
        if (result == null) return null;
      }

      return result;
    }

    private Type GetTargetSubType(Type targetType, string propertyHierarchyPrefix)
    {
      string[] parts = propertyHierarchyPrefix.Split('.');
      Type result = targetType;

      foreach (string part in parts)
      {
        PropertyInfo propertyInfo = result.GetProperty(part);
        result = propertyInfo.PropertyType;
        if (result == null) return null;
      }

      return result;
    }

    List<FormGroup> BuildFormDefinition()
    {
      List<FormGroup> result = new List<FormGroup>();

      if (diagramElement != null) result.AddRange(BuildFormGroups(diagramElement, diagramElement.GetType()));
      result.AddRange(BuildFormGroups(modelElement, modelElement.GetType()));

      if (modelElement is ICustomElement customElement)
      {
        FormGroup formGroup = new FormGroup(typeof(ICustomElement), modelElement);
        BuildPropertiesForCustomElement(formGroup, customElement);
        result.Add(formGroup);
      }

      foreach (StereotypeInstance stereotypeInstance in (modelElement as IStereotypable).StereotypeInstances)
      {
        if (stereotypeInstance is CustomStereotypeInstance customStereotypeInstance)
        {
          IEnumerable<FormGroup> formGroups = BuildFormGroups(customStereotypeInstance);
          result.AddRange(formGroups);
        }
        else
        {
          List<FormGroup> formGroups = BuildFormGroups(stereotypeInstance, stereotypeInstance.GetType());

          foreach (FormGroup group in formGroups) group.IsFromStereotype = true;

          result.AddRange(formGroups);
        }
      }

      return result;
    }

    private IEnumerable<FormGroup> BuildFormGroups(CustomStereotypeInstance instance)
    {
      if (instance == null) return null;

      Type objectType = instance.GetType();

      List<FormGroup> result = new List<FormGroup>();
      FormGroup formGroup = new FormGroup(objectType, instance);
      result.Add(formGroup);

      // Build group using UmlField objects from the Stereotype.
      if (instance.StereotypeElement != null)
      {
        foreach (AttributeField umlField in instance.StereotypeElement.Attributes)
        {
          EditorType editorType = GetEditorType(umlField.Type);

          FormField field = null;
          if (editorType != EditorType.None)
          {
            ModelPartAttribute modelPart = new ModelPartAttribute() { Name = umlField.Name };
            field = new FormField(modelPart, editorType, new EditableObjectValue(instance, umlField, modelPart));
            formGroup.AddField(field);
          }
        }
      }

      return result;
    }

    private EditorType GetEditorType(UmlType type)
    {
      if (CommonType.IsBooleanType(type))
      {
        return EditorType.CheckBox;
      }
      else if (CommonType.IsDateType(type))
      {
        return EditorType.DateTimePicker;
      }
      else if (CommonType.IsNumberType(type))
      {
        return EditorType.NumericUpDownInt;
      }
      else if (CommonType.IsStringType(type))
      {
        return EditorType.TextBox;
      }
      return EditorType.TextBox;
    }

    private void AlignControls()
    {
      if (UseInspectorSurface) return;

      foreach (Control control in alignableControls)
      {
        int rightEdge = control.Right;
        control.Left = (int)(currentMaxLabelWidth * scaleFactor);
        control.Width = rightEdge - control.Left;
        if (control is ThemedTextBox textBox && textBox.Multiline)
          control.Height = (int)(150 * scaleFactor);
        else control.Height = (int)((fieldHeight == 0 ? 21 : fieldHeight) * scaleFactor);
      }
    }

    private List<FormGroup> BuildFormGroups(object targetObject, Type type, int level = 0, string prefix = null)
    {
      if (type == null) return null;

      List<FormGroup> resultList = new List<FormGroup>();

      FormGroup group = new FormGroup(type, targetObject, level, prefix);

      resultList.Add(group);

      if (type.BaseType != null && type.BaseType != typeof(object)
#if NETFRAMEWORK
        && type.IsInterface == false
#endif
        ) resultList.AddRange(BuildFormGroups(targetObject, type.BaseType, level, prefix));

      List<PropertyInfo> propertyInfoCollection = type.GetProperties(
        BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public)
        .Where(x => x.GetCustomAttributes(typeof(ModelPartAttribute)).FirstOrDefault() != null)
        .ToList();

      foreach (PropertyInfo property in propertyInfoCollection)
      {
        ModelPartAttribute modelPart = (ModelPartAttribute)property.GetCustomAttribute(typeof(ModelPartAttribute));

        if (!modelPart.IsReadOnly && !modelPart.IsSystemProperty && (!modelPart.HasCustomEditor || includeFieldsWithCustomEditor))
        {
          EditorType editorType = GetEditorType(property.PropertyType, modelPart);

          FormField field = null;
          if (editorType != EditorType.None)
          {
            if (modelPart.NameInsteadOfReferenceField != null)
            {
              PropertyInfo nameField = propertyInfoCollection.FirstOrDefault(x => x.Name == modelPart.NameInsteadOfReferenceField);
              field = new FormField(modelPart, editorType, new EditableObjectValue(targetObject, property, nameField, modelPart));
              group.AddField(field);
            }
            else
            {
              field = new FormField(modelPart, editorType, new EditableObjectValue(targetObject, property, modelPart));
              group.AddField(field);
            }
          }

          if (modelPart.IncludePropertyHierarchy)
          {
            var target = targetObject;

            if (!string.IsNullOrWhiteSpace(@group.PropertyHierarchyPrefix))
            {
              target = GetTargetSubValue(target, group.PropertyHierarchyPrefix);
            }

            var targetSubObject = target != null ? property.GetValue(target) : null;
            var type2 = targetSubObject?.GetType() ?? property.PropertyType;

            List<FormGroup> subList = BuildFormGroups(targetObject, type2, level + 1, (!string.IsNullOrWhiteSpace(prefix) ? prefix + "." : "") + property.Name);
            if (field == null) resultList.AddRange(subList);
            else field.AddSubGroups(subList);
          }
        }
        else
        {
          // Remove all existing fields with same name as the read-only one.
          var found = resultList.Where(x => x.Fields.Any(y => y.EditableObjectValue.Property.Name == property.Name));
          foreach (FormGroup formGroup in found)
          {
            FormField formField = formGroup.Fields.FirstOrDefault(x => x.EditableObjectValue.Property.Name ==
                                                                       property.Name);
            formGroup.RemoveField(formField);
          }
        }
      }

      // Remove all existing fields with names from base types.
      var groupsWhereRemove = resultList.Where(x => x != group).ToList();
      RemoveExistingFieldsForSameProperty(groupsWhereRemove, new List<FormGroup> { group });

      return resultList;
    }

    private void RemoveExistingFieldsForSameProperty(List<FormGroup> groupsWhereRemove, List<FormGroup> removeByFieldsInGroups)
    {
      foreach (FormGroup formGroup in groupsWhereRemove)
      {
        foreach (FormGroup formGroup2 in removeByFieldsInGroups)
        {
          foreach (FormField form2Field in formGroup2.Fields)
          {
            formGroup.RemoveField(form2Field.EditableObjectValue.Property.Name);
          }
        }
      }
    }

    private void BuildPropertiesForCustomElement(FormGroup targetGroup, ICustomElement customElement)
    {
      List<PropertyDefinition> properties = customElement.Definition.Properties;
      if (properties != null && properties.Count > 0)
      {
        foreach (PropertyDefinition property in properties)
        {
          ModelPartAttribute modelPart = property.GetModelPart();
          EditorType editorType = GetEditorType(property.GetValueType(), modelPart);

          FormField field = new FormField(modelPart, editorType, new EditableObjectValue(customElement, property, modelPart));
          targetGroup.AddField(field);
        }
      }
    }

    // Decide what editor control to use based on certain criteria.
    private EditorType GetEditorType(Type propertyType, ModelPartAttribute modelPart)
    {
      if (propertyType == typeof(bool))
      {
        return EditorType.CheckBox;
      }
      else if (propertyType == typeof(DateTime) || propertyType == typeof(DateTime?))
      {
        return EditorType.DateTimePicker;
      }
      else if (propertyType == typeof(int))
      {
        return EditorType.NumericUpDownInt;
      }
      else if (propertyType == typeof(int?))
      {
        return EditorType.NumericUpDownNullableInt;
      }
      else if (propertyType == typeof(long))
      {
        return EditorType.NumericUpDownLong;
      }
      else if (propertyType == typeof(decimal))
      {
        return EditorType.NumericUpDownDecimal;
      }
      else if (propertyType == typeof(decimal?))
      {
        return EditorType.NumericUpDownNullableDecimal;
      }
      else if (propertyType == typeof(float))
      {
        return EditorType.NumericUpDownFloat;
      }
      else if (propertyType == typeof(string))
      {
        if (modelPart.ReferenceField == null)
        {
          if (modelPart.IsMultiLineString) return EditorType.TextArea;
          else
          if (modelPart.PossibleValuesEnumerator != null) return EditorType.ComboBox;
          else return EditorType.TextBox;
        }
        else
        {
          return EditorType.None;
        }
      }
      else if (typeof(ITypedEnumerationItem).IsAssignableFrom(propertyType))
      {
        return EditorType.DropDown;
      }
      else if (typeof(Enum).IsAssignableFrom(propertyType) || typeof(Enum).IsAssignableFrom(propertyType.GetGenericArguments().FirstOrDefault()))
      {
        return EditorType.DropDownEnum;
      }
      else if (typeof(IIdentifiableProjectItem).IsAssignableFrom(propertyType))
      {
        if (modelPart.NameInsteadOfReferenceField != null) return EditorType.NameOrReferencePicker;
        else return EditorType.ReferencePicker;
      }
      else if (typeof(UmlType).IsAssignableFrom(propertyType))
      {
        return EditorType.TypePicker;
      }
      else if (modelPart.IsOwnedValue)
      {
        return EditorType.CheckBox;
      }
      else if (typeof(System.Collections.IList).IsAssignableFrom(propertyType))
      {
        return EditorType.MultiChoice;
      }

      return EditorType.None;
    }

    #region AddTypePicker
    private LayoutComponent AddTypePicker(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      result.AddComponent(AddLabel(name + "Label", name), false);

      TypePicker picker = GetControlFromPool<TypePicker>(x =>
        x.TypeChanged += TypePicker_TypeChanged);
      picker.Project = ModelElement.Project;

      if (target != null) picker.SelectedType = (UmlType)property.GetValue(target);
      else picker.SelectedType = null;

      picker.Width = Width - Padding.Horizontal - picker.Left;
      picker.Visible = true;
      picker.Tag = property;
      alignableControls.Add(picker);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(type, picker), rootTarget, property));
      result.AddComponent(picker, true);

      lastRowHeight = picker.Height;

      return result;
    }

    private T GetControlFromPool<T>(Action<T> eventBinding) where T : Control, new()
    {
      CachedControl pooledControl = controlPool.FirstOrDefault(x => !x.IsUsed && x.Control is T);
      if (pooledControl != null)
      {
        pooledControl.IsUsed = true;
        T control = (T)pooledControl.Control;
        if (control.Parent == null)
          Controls.Add(control);
        control.Visible = true;
        return control;
      }
      else
      {
        T control = new T();
        eventBinding(control);
        Controls.Add(control);
        controlPool.Add(new CachedControl { Control = control, IsUsed = true });
        return control;
      }
    }

    private void TypePicker_TypeChanged(object sender, EventArgs e)
    {
      if (!buildingForm && sender is Control control && control.Tag is PropertyWrapper property) property.WasChanged = true;

      OnValueChanged(e);
    }

    #endregion

    #region AddReferenceOrNamePicker
    /// <summary>
    /// Adds an editor for a property with a ModelPart attribute stating NameInsteadOfReferenceField. The editor consists of a ReferencePicker and a TextBox.
    /// </summary>
    /// <param name="target">The current object for which the editor is built.</param>
    /// <param name="rootTarget">The object the edited property belongs to at the root of the property hierarchy.</param>
    /// <param name="referenceProperty">The PropertyWrapper object pointing to the referring/"reference" property. E.g. a reference to a node or class instance.</param>
    /// <param name="nameProperty">The PropertyInfo object containing the name property.</param>
    /// <param name="propertyPrefix">The property hierarchy prefix used for the field key.</param>
    /// <param name="editableObject">The editable value holding the ModelPart definition for the name/reference combination property.</param>
    /// <returns>The WrapLayout containing the editing controls.</returns>
    private LayoutComponent AddReferenceOrNamePicker(object target, object rootTarget, PropertyWrapper referenceProperty, PropertyInfo nameProperty, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = referenceProperty.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? referenceProperty.Name;
      result.AddComponent(AddLabel(name + "Label", name), false);

      ElementReferenceBox box = GetControlFromPool<ElementReferenceBox>(x =>
        x.ReferenceSelected += ReferenceBox_ReferenceSelected);
      box.BeginUpdate();
      box.UnknownElementBehavior = modelPart.NewInstanceType == null
        ? UnknownElementBehavior.UseGlue
        : UnknownElementBehavior.CreateGlueAndElement;
      box.Label = "";
      box.Name = name;

      if (target != null)
      {
        // do we refer an existing element?
        if (!(referenceProperty.GetValue(target) is IIdentifiableProjectItem element))
        {
          // no, we should offer editing of the name.
          box.ReferenceName = nameProperty.GetValue(target) as string;
        }
        else
        {
          // yes, we do refer an existing element:
          box.SelectedReference = element;
        }
      }
      else
      {
        box.SelectedReference = null;
        box.ReferenceName = "";
      }

      box.Project = ModelElement.Project;
      box.Filter = x =>
      {
        bool result = type.IsAssignableFrom(x.GetType());
        return result && (modelPart.StereotypeRestriction == null || x is IStereotypable stereotypable && stereotypable.ContainsStereotype(modelPart.StereotypeRestriction, false));
      };

      box.References = GetPossibleReferences(modelPart, target);

      // determine the basic metatype for the type we're about to select.
      ElementType ownerType = MetaModel.Instance.GetElementType(type, false, true);
      box.NewElementType = modelPart.NewInstanceType ?? ownerType.Type;

      box.Width = Width - Padding.Horizontal - box.Left;
      box.Visible = true;
      box.Tag = referenceProperty;
      box.EndUpdate();
      alignableControls.Add(box);
      propertyControls.Add(new PropertyControl(propertyPrefix + referenceProperty.Name, new ValueExtractor(type, box), rootTarget, referenceProperty));
      result.AddComponent(box, true);

      lastRowHeight = box.Height;

      return result;
    }

    private void ReferenceBox_ReferenceSelected(object sender, EventArgs e)
    {
      if (!buildingForm && sender is Control control && control.Tag is PropertyWrapper property) property.WasChanged = true;

      OnValueChanged(e);
    }

    /// <summary>
    /// Gets a list of possible references for a given model part definition and target object.
    /// </summary>
    /// <param name="modelPart">The model part property definition for which to find possible references.</param>
    /// <param name="target">The current target object.</param>
    /// <returns>A list of IIdentifiableProjectItem objects gathered from the target type method given by modelPart's PossibleReferenceItemsEnumerator property.</returns>
    private List<IIdentifiableProjectItem> GetPossibleReferences(ModelPartAttribute modelPart, object target)
    {
      if (modelPart.PossibleReferenceItemsEnumerator != null)
      {
        MethodInfo methodInfo = target.GetType().GetMethod(modelPart.PossibleReferenceItemsEnumerator, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        var result = ((System.Collections.IEnumerable)methodInfo.Invoke(target, null)).OfType<IIdentifiableProjectItem>().ToList();

        return result;
      }
      else
        return new List<IIdentifiableProjectItem>();
    }

    private List<object> GetPossibleValues(ModelPartAttribute modelPart, object target)
    {
      if (modelPart.PossibleValuesEnumerator != null)
      {
        MethodInfo methodInfo = target.GetType().GetMethod(modelPart.PossibleValuesEnumerator);
        var result = ((System.Collections.IEnumerable)methodInfo.Invoke(target, null)).OfType<object>().ToList();

        return result;
      }
      else
        return new List<object>();
    }
    #endregion
    #region Reference combo box
    private LayoutComponent AddReferencePicker(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      result.AddComponent(AddLabel(name + "Label", name), false);

      ElementReferenceBox box = GetControlFromPool<ElementReferenceBox>(x =>
        x.ReferenceSelected += ReferenceBox_ReferenceSelected);
      box.BeginUpdate();
      box.Label = "";
      box.Name = name;
      box.Project = ModelElement.Project;

      if (typeof(IConcreteDiagramElement).IsAssignableFrom(type)) box.Filter =
        x => {
          bool result = type.IsAssignableFrom(x.GetType());
          return result && (modelPart.StereotypeRestriction == null || x is IStereotypable stereotypable && stereotypable.ContainsStereotype(modelPart.StereotypeRestriction, false));
        };
      else
      {
        if (modelPart.PossibleValuesFilter != null)
        {
          box.Filter = GetPossibleValueFilter(modelPart, target);
        }
        else
        {
          box.Filter = x =>
          {
            bool result = type.IsAssignableFrom(x.GetType());
            return result && (modelPart.StereotypeRestriction == null || x is IStereotypable stereotypable && stereotypable.ContainsStereotype(modelPart.StereotypeRestriction, false));
          };
        }
      }

      box.References = GetPossibleReferences(modelPart, target);

      // determine the basic metatype for the type we're about to select.
      ElementType ownerType = MetaModel.Instance.GetElementType(type, false, true);
      box.NewElementType = modelPart.NewInstanceType ?? ownerType.Type;

      box.Width = Width - Padding.Horizontal - box.Left;
      box.Visible = true;
      box.Tag = property;
      box.EndUpdate();

      if (target != null)
      {
        var selectedReference = property.GetValue(target) as IIdentifiableProjectItem;
        box.SelectedReference = selectedReference;
      }
      else
      {
        box.SelectedReference = null;
      }

      alignableControls.Add(box);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(type, box), rootTarget, property));
      result.AddComponent(box, true);

      lastRowHeight = box.Height;

      return result;
    }

    private Func<IIdentifiableProjectItem, bool> GetPossibleValueFilter(ModelPartAttribute modelPart, object target)
    {
      if (modelPart.PossibleValuesFilter != null)
      {
        MethodInfo methodInfo = target.GetType().GetMethod(modelPart.PossibleValuesFilter, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        var result = (Func<IIdentifiableProjectItem, bool>)methodInfo.Invoke(target, null);
        return result;
      }
      else
        return null;
    }
    #endregion

    private void AddSectionHeader(Type type)
    {
    }
    #region TextBox
    private LayoutComponent AddTextBox(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      result.AddComponent(AddLabel(name + "Label", name), false);

      ThemedTextBox box = GetControlFromPool<ThemedTextBox>(x =>
        x.TextChanged += TextBox_TextChanged);
      box.Name = name;

      if (target != null) box.Text = (string)property.GetValue(target);
      else box.Text = "";

      box.Multiline = false;

      box.Width = Width - Padding.Horizontal - box.Left;
      box.MaxLength = 20000;
      box.Height = (int)(21 * scaleFactor);
      box.AutoHeight = false;
      box.Visible = true;
      box.Tag = property;
      alignableControls.Add(box);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(type, box), rootTarget, property));
      result.AddComponent(box, true);

      lastRowHeight = box.Height;

      return result;
    }

    private void TextBox_TextChanged(object sender, EventArgs e)
    {
      if (!buildingForm && sender is Control control && control.Tag is PropertyWrapper property) property.WasChanged = true;

      OnValueChanged(e);
    }
    #endregion

    #region TextArea (MultiLine TextBox)

    private LayoutComponent AddTextArea(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      result.AddComponent(AddLabel(name + "Label", name), false);

      ThemedTextBox box = GetControlFromPool<ThemedTextBox>(x =>
        x.TextChanged += TextArea_TextChanged);
      box.Name = name;

      if (target != null) box.Text = (string)property.GetValue(target);
      else box.Text = "";

      box.Multiline = true;
      box.AutoHeight = false;

      box.Width = Width - Padding.Horizontal - box.Left;
      box.Height = 150;
      box.MaxLength = 20000;
      box.AcceptsReturn = true;
      box.AcceptsTab = !UseInspectorSurface;
      box.Visible = true;
      box.Tag = property;
      alignableControls.Add(box);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(type, box), rootTarget, property));
      result.AddComponent(box, true);

      lastRowHeight = box.Height;

      return result;
    }

    private void TextArea_TextChanged(object sender, EventArgs e)
    {
      if (!buildingForm && sender is Control control && control.Tag is PropertyWrapper property) property.WasChanged = true;

      OnValueChanged(EventArgs.Empty);
    }
    #endregion

    #region DropDown
    private LayoutComponent AddDropDown(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject, ComboBoxKind style)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      result.AddComponent(AddLabel(name + "Label", name), false);

      ThemedComboBox comboBox = GetControlFromPool<ThemedComboBox>(x =>
      {
        x.TextChanged += ComboBox_TextChanged;
        x.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
      });
      comboBox.Name = name;

      comboBox.Width = Width - Padding.Horizontal - comboBox.Left;
      comboBox.MaxLength = 20000;
      comboBox.DropDownKind = style;
      comboBox.AutoHeight = false;
      comboBox.Height = (int)(21 * scaleFactor);

      if (modelPart.PossibleValuesEnumerator != null)
      {
        comboBox.BeginUpdate();
        comboBox.Clear();
        foreach (object value in GetPossibleValues(modelPart, target))
        {
          comboBox.AddItem(value);
        }

        comboBox.EndUpdate();
      }
      else
      {
        if (Activator.CreateInstance(type, true) is ITypedEnumerationItem instance)
        {
          comboBox.BeginUpdate();
          comboBox.Clear();
          foreach (ITypedEnumerationItem item in instance.Enumeration.GetItems())
          {
            if (!string.IsNullOrEmpty(item?.ToString())) comboBox.AddItem(item);
          }

          comboBox.EndUpdate();
        }
      }

      if (target != null)
      {
        if (style == ComboBoxKind.DropDown) comboBox.Text = property.GetValue(target)?.ToString() ?? "";
        else comboBox.SelectedValue = property.GetValue(target);
      }
      else
      {
        comboBox.SelectedListItem = null;
        comboBox.Text = "";
      }

      comboBox.Visible = true;
      comboBox.Tag = property;
      alignableControls.Add(comboBox);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(type, comboBox), rootTarget, property));
      result.AddComponent(comboBox, true);

      lastRowHeight = comboBox.Height;

      return result;
    }

    private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!buildingForm && sender is Control control && control.Tag is PropertyWrapper property) property.WasChanged = true;

      OnValueChanged(EventArgs.Empty);

      OnPropertyFieldsChanged(EventArgs.Empty);
    }

    private void ComboBox_TextChanged(object sender, EventArgs e)
    {
      if (!buildingForm && sender is Control control && control.Tag is PropertyWrapper property) property.WasChanged = true;

      OnValueChanged(EventArgs.Empty);
    }
    #endregion

    #region DropDownForEnum
    private LayoutComponent AddDropDownForEnum(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      result.AddComponent(AddLabel(name + "Label", name), false);

      ThemedComboBox comboBox = GetControlFromPool<ThemedComboBox>(x =>
      {
        x.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
        x.TextChanged += ComboBox_TextChanged;
      });
      comboBox.Name = name;

      comboBox.Width = Width - Padding.Horizontal - comboBox.Left;
      comboBox.DropDownKind = ComboBoxKind.DropDownList;
      comboBox.MaxLength = 20000;

      comboBox.AutoHeight = false;
      comboBox.Height = (int)(21 * scaleFactor);

      Array values;
      if(type.GetGenericArguments().Any()) values = Enum.GetValues(type.GetGenericArguments().FirstOrDefault());
      else values = Enum.GetValues(type);
      object value = null;

      if (target != null) value = property.GetValue(target);

      comboBox.CausesValidation = false;
      comboBox.BeginUpdate();
      comboBox.Clear();
      foreach (object enumValue in values)
      {
        string name2 = localizer?.Get(enumValue.ToString(), false) ?? RenamingUtils.AdjustName(enumValue.ToString(), NameAdjustmentType.SpacedWords);
        comboBox.AddItem(new ObjectComboItem(name2, enumValue));
        if (enumValue.Equals(value)) comboBox.SelectedIndex = comboBox.ItemsCount - 1;
      }
      comboBox.EndUpdate();

      comboBox.Visible = true;
      comboBox.Tag = property;
      comboBox.BringToFront();
      alignableControls.Add(comboBox);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(type, comboBox), rootTarget, property));
      result.AddComponent(comboBox, true);

      lastRowHeight = comboBox.Height;

      return result;
    }
    #endregion

    #region DecimalNumericUpDown
    private LayoutComponent AddDecimalNumericUpDown(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      result.AddComponent(AddLabel(name + "Label", name), false);

      ThemedNumericUpDown numericUpDown = GetControlFromPool<ThemedNumericUpDown>(x =>
        x.ValueChanged += NumericUpDown_ValueChanged);
      numericUpDown.Name = name;

      numericUpDown.IsPercentage = modelPart.ValueKind == ModelPartValueKind.Percentage;

      numericUpDown.Minimum = (decimal)modelPart.MinimumValue;
      numericUpDown.Maximum = (decimal)modelPart.MaximumValue;
      numericUpDown.DecimalPlaces = modelPart.DecimalPlaces;
      if (numericUpDown.Maximum - numericUpDown.Minimum < 5) numericUpDown.Increment = (numericUpDown.Maximum - numericUpDown.Minimum) / 100;
      else numericUpDown.Increment = 1;
      if (target != null) numericUpDown.Value = (decimal)property.GetValue(target);
      else numericUpDown.Value = 0;

      numericUpDown.Height = (int)(21 * scaleFactor);

      numericUpDown.Visible = true;
      numericUpDown.Tag = property;
      alignableControls.Add(numericUpDown);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(typeof(decimal), numericUpDown), rootTarget, property));
      result.AddComponent(numericUpDown, true);

      lastRowHeight = numericUpDown.Height;

      return result;
    }
    #endregion

    #region FloatNumericUpDown
    private LayoutComponent AddFloatNumericUpDown(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      result.AddComponent(AddLabel(name + "Label", name), false);

      ThemedNumericUpDown numericUpDown = GetControlFromPool<ThemedNumericUpDown>(x =>
        x.ValueChanged += NumericUpDown_ValueChanged);
      numericUpDown.Name = name;

      numericUpDown.IsPercentage = modelPart.ValueKind == ModelPartValueKind.Percentage;

      numericUpDown.Minimum = (decimal)modelPart.MinimumValue;
      numericUpDown.Maximum = (decimal)modelPart.MaximumValue;
      numericUpDown.DecimalPlaces = modelPart.DecimalPlaces;
      if (numericUpDown.Maximum - numericUpDown.Minimum < 5) numericUpDown.Increment = (decimal)(((float)numericUpDown.Maximum - (float)numericUpDown.Minimum) / 100);
      else numericUpDown.Increment = 1;

      object val = property.GetValue(target);
      if (target != null && val is float fl) numericUpDown.Value = (decimal)fl;
      else if (val is string str) numericUpDown.Value = (decimal)Parsers.ParseFloatInvariant(str, 0);
      else numericUpDown.Value = 0;

      numericUpDown.Height = (int)(21 * scaleFactor);

      numericUpDown.Visible = true;
      numericUpDown.Tag = property;
      numericUpDown.BringToFront();
      alignableControls.Add(numericUpDown);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(typeof(float), numericUpDown), rootTarget, property));
      result.AddComponent(numericUpDown, true);

      lastRowHeight = numericUpDown.Height;

      return result;
    }
    #endregion

    private void NumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      if (!buildingForm && sender is Control control && control.Tag is PropertyWrapper property) property.WasChanged = true;

      OnValueChanged(EventArgs.Empty);
    }

    #region IntNumericUpDown
    private LayoutComponent AddIntNumericUpDown(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      result.AddComponent(AddLabel(name + "Label", name), false);

      ThemedNumericUpDown numericUpDown = GetControlFromPool<ThemedNumericUpDown>(x =>
        x.ValueChanged += NumericUpDown_ValueChanged);
      numericUpDown.Name = name;

      numericUpDown.Minimum = Math.Min(Math.Max(modelPart.MinimumValue, (long)int.MinValue), int.MaxValue);
      numericUpDown.Maximum = Math.Max(Math.Min(modelPart.MaximumValue, (long)int.MaxValue), int.MinValue);

      object val = property.GetValue(target);
      if (target != null && val is int number) numericUpDown.Value = number;
      else if (val is string str) numericUpDown.Value = Parsers.ParseIntInvariant(str, 0);
      else numericUpDown.Value = 0;

      numericUpDown.Height = (int)(21 * scaleFactor);

      numericUpDown.Visible = true;
      numericUpDown.Tag = property;
      alignableControls.Add(numericUpDown);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(typeof(int), numericUpDown), rootTarget, property));
      result.AddComponent(numericUpDown, true);

      lastRowHeight = numericUpDown.Height;

      return result;
    }
    #endregion

    #region LongNumericUpDown
    private LayoutComponent AddLongNumericUpDown(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;
      result.AddComponent(AddLabel(name + "Label", name), false);

      ThemedNumericUpDown numericUpDown = GetControlFromPool<ThemedNumericUpDown>(x =>
        x.ValueChanged += NumericUpDown_ValueChanged);
      numericUpDown.Name = name;

      numericUpDown.Minimum = (decimal)modelPart.MinimumValue;
      numericUpDown.Maximum = (decimal)modelPart.MaximumValue;

      object val = property.GetValue(target);
      if (target != null && val is long number) numericUpDown.Value = number;
      else if (val is string str) numericUpDown.Value = Parsers.ParseLongInvariant(str, 0L);
      else numericUpDown.Value = 0;

      numericUpDown.Height = (int)(21 * scaleFactor);

      numericUpDown.Visible = true;
      numericUpDown.Tag = property;
      alignableControls.Add(numericUpDown);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(typeof(long), numericUpDown), rootTarget, property));
      result.AddComponent(numericUpDown, true);

      lastRowHeight = numericUpDown.Height;

      return result;
    }
    #endregion

    #region NullableIntNumericUpDown
    private LayoutComponent AddNullableIntNumericUpDown(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;

      int? value = null;
      if (target != null) value = (int?)property.GetValue(target);

      CheckBox checkBox = AddCheckLabel(name + "Label", name, value != null);
      result.AddComponent(checkBox, false);

      ThemedNumericUpDown numericUpDown = GetControlFromPool<ThemedNumericUpDown>(x =>
        x.ValueChanged += NumericUpDown_ValueChanged);
      numericUpDown.Name = name;

      numericUpDown.Minimum = int.MinValue;
      numericUpDown.Maximum = int.MaxValue;
      numericUpDown.Value = value ?? 0;

      numericUpDown.MinimumSize = new Size(100, numericUpDown.Height);
      numericUpDown.MaximumSize = new Size(100, numericUpDown.Height);

      numericUpDown.Height = (int)(21 * scaleFactor);

      numericUpDown.Visible = true;
      numericUpDown.Tag = property;
      alignableControls.Add(numericUpDown);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(typeof(int?), checkBox, numericUpDown), rootTarget, property));
      result.AddComponent(numericUpDown, true);

      lastRowHeight = numericUpDown.Height;

      return result;
    }

    #endregion

    #region NullableDecimalNumericUpDown
    private LayoutComponent AddNullableDecimalNumericUpDown(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, false);

      string name = modelPart.Name ?? property.Name;

      decimal? value = null;
      if (target != null) value = (decimal?)property.GetValue(target);

      CheckBox checkBox = AddCheckLabel(name + "Label", name, value != null);
      result.AddComponent(checkBox, false);

      ThemedNumericUpDown numericUpDown = GetControlFromPool<ThemedNumericUpDown>(x => 
        x.ValueChanged += NumericUpDown_ValueChanged);
      numericUpDown.Name = name;

      numericUpDown.IsPercentage = modelPart.ValueKind == ModelPartValueKind.Percentage;

      numericUpDown.Minimum = (decimal)modelPart.MinimumValue;
      numericUpDown.Maximum = (decimal)modelPart.MaximumValue;
      numericUpDown.DecimalPlaces = modelPart.DecimalPlaces;
      if (numericUpDown.Maximum - numericUpDown.Minimum < 5) numericUpDown.Increment = (numericUpDown.Maximum - numericUpDown.Minimum) / 100;
      else numericUpDown.Increment = 1;
      if (target != null) numericUpDown.Value = ((decimal?)property.GetValue(target)).GetValueOrDefault();
      else numericUpDown.Value = 0;

      numericUpDown.MinimumSize = new Size(100, numericUpDown.Height);
      numericUpDown.MaximumSize = new Size(100, numericUpDown.Height);

      numericUpDown.Height = (int)(21 * scaleFactor);

      numericUpDown.Visible = true;
      numericUpDown.Tag = property;
      alignableControls.Add(numericUpDown);
      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(typeof(decimal?), checkBox, numericUpDown), rootTarget, property));
      result.AddComponent(numericUpDown, true);

      lastRowHeight = numericUpDown.Height;

      return result;
    }

    #endregion

    private Label AddLabel(string name, string caption)
    {
      Label label = GetControlFromPool<Label>(x => { });
      label.Name = name;
      label.Text = AddMnemonic(localizer?.Get(caption, false) ?? RenamingUtils.AdjustName(caption, NameAdjustmentType.SpacedWords) + ":");
      label.AutoSize = true;
      label.Visible = true;
      labels.Add(label);
      label.SendToBack();

      currentMaxLabelWidth = Math.Max(currentMaxLabelWidth, label.Right);
      return label;
    }

    private CheckBox AddCheckLabel(string name, string caption, bool isChecked)
    {
      CheckBox label = GetControlFromPool<CheckBox>(x => x.CheckedChanged += CheckBox_CheckedChanged);
      label.Name = name;
      label.Text = AddMnemonic(localizer?.Get(caption, false) ?? RenamingUtils.AdjustName(caption, NameAdjustmentType.SpacedWords));
      label.Checked = isChecked;
      label.AutoSize = true;
      label.Visible = true;

      currentMaxLabelWidth = Math.Max(currentMaxLabelWidth, label.Width);
      return label;
    }

    private string AddMnemonic(string text)
    {
      if (string.IsNullOrWhiteSpace(text)) return text;

      List<string> letters = text.Where(x => char.IsLetterOrDigit(x)).Select(x => x.ToString()).ToList();
      if (letters.Count == 0) return text;

      string mnemonic = letters.OrderBy(x => mnemonics.ContainsKey(x.ToLower()) ? mnemonics[x.ToLower()] : 0).FirstOrDefault().ToLower();

      int mnemonicIndex = text.IndexOf(mnemonic, StringComparison.CurrentCultureIgnoreCase);
      if (mnemonicIndex >= 0)
      {
        text = text.Insert(mnemonicIndex, "&");
        if (mnemonics.ContainsKey(mnemonic)) mnemonics[mnemonic]++;
        else mnemonics.Add(mnemonic, 1);
      }

      return text;
    }

    private void CheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (!buildingForm && sender is Control control && control.Tag is PropertyWrapper property) property.WasChanged = true;

      OnValueChanged(EventArgs.Empty);
    }

    private void InstanceCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (!buildingForm && sender is Control control && control.Tag is PropertyWrapper property) property.WasChanged = true;

      OnValueChanged(EventArgs.Empty);
      OnPropertyFieldsChanged(EventArgs.Empty);

      if (!buildingForm) UpdateFormLayout();
    }

    #endregion
    #region CheckBox
    private LayoutComponent AddCheckBox(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, EditableObjectValue editableObject)
    {
      Type type = property.PropertyType;
      ModelPartAttribute modelPart = editableObject.ModelPart;

      WrapLayout result = new WrapLayout(false, 0, true);

      string name = modelPart.Name ?? property.Name;

      CheckBox checkBox = GetControlFromPool<CheckBox>(x => x.CheckedChanged += CheckBox_CheckedChanged);
      checkBox.Name = name;

      string caption = RenamingUtils.AdjustName(name, NameAdjustmentType.SpacedWords);
      if (caption.StartsWith("Is ")) caption = caption.Substring(3).Trim();
      checkBox.Text = AddMnemonic(localizer?.Get(name, false) ?? caption);
      checkBox.AutoSize = true;
      using (Graphics graphics = CreateGraphics())
      {
        int glyphSize = CheckBoxRenderer.GetGlyphSize(graphics, System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal).Width;
        SizeF stringSize = DrawingUtils.MeasureString(graphics, checkBox.Text, checkBox.Font, ClientSize.Width, null);
        checkBox.MinimumSize = new Size((int)(stringSize.Width + glyphSize + 5), (int)stringSize.Height);
      }

      if (target != null)
      {
        object value = property.GetValue(target);
        if (value is bool isChecked) checkBox.Checked = isChecked;
        else if (value is string text) checkBox.Checked = Parsers.ParseBooleanInvariant(text, false);
      }
      else checkBox.Checked = false;

      checkBox.Visible = true;
      checkBox.Tag = property;

      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(typeof(bool), checkBox), rootTarget, property));

      result.AddComponent(new ControlLayout(checkBox));

      lastRowHeight = checkBox.Height;

      return result;
    }
    #endregion
    #region Instance properties
    private ControlLayout AddInstanceCheckBox(object target, object rootTarget, PropertyWrapper property, string propertyPrefix, ModelPartAttribute modelPart)
    {
      Type type = property.PropertyType;

      string name = modelPart.Name ?? property.Name;

      CheckBox checkBox = GetControlFromPool<CheckBox>(x => x.CheckedChanged += InstanceCheckBox_CheckedChanged);
      checkBox.Name = name;

      string caption = RenamingUtils.AdjustName(name, NameAdjustmentType.SpacedWords);
      if (caption.StartsWith("Is ")) caption = caption.Substring(3).Trim();
      checkBox.Tag = property;
      checkBox.Text = AddMnemonic(localizer?.Get(name, false) ?? caption);
      if (target != null) checkBox.Checked = property.GetValue(target) != null;
      else checkBox.Checked = false;
      checkBox.AutoSize = true;
      using (Graphics graphics = CreateGraphics())
      {
        int glyphSize = CheckBoxRenderer.GetGlyphSize(graphics, System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal).Width;
        SizeF stringSize = DrawingUtils.MeasureString(graphics, checkBox.Text, checkBox.Font, ClientSize.Width, null);
        checkBox.MinimumSize = new Size((int)(stringSize.Width + glyphSize + 5), (int)stringSize.Height);
      }

      checkBox.Visible = true;

      propertyControls.Add(new PropertyControl(propertyPrefix + property.Name, new ValueExtractor(type, checkBox), rootTarget, property));

      lastRowHeight = checkBox.Height;

      return new ControlLayout(checkBox);
    }
    #endregion
    #region GetEditorResults
    /// <summary>
    /// Retrieves all values that were meant to be changed by the editor.
    /// </summary>
    /// <param name="target">The target object to use as base.</param>
    /// <param name="onlyChanged">Whether to include only values that were reported as changed through the editor.</param>
    /// <returns>The PropertiesEditorResult object containining changed values.</returns>
    public PropertiesEditorResult GetEditorResults(object target, bool onlyChanged = false, bool diagramElementProperties = false)
    {
      PropertiesEditorResult result = new PropertiesEditorResult();

      foreach (PropertyControl control in propertyControls)
      {
        if (control.Property.IsDiagramElementProperty == diagramElementProperties)
        {
          if (!onlyChanged || control.Property.WasChanged)
          {
            Command extraCommand = null;
            var value = GetPropertyValue(target, control.Key);
            if (control.Property.IsDiagramElementProperty) result.Add(control.Key, control.ValueExtractor.GetValue(ref extraCommand, diagramElement, value));
            else result.Add(control.Key, control.ValueExtractor.GetValue(ref extraCommand, modelElement, value));
            if (extraCommand != null) result.Add(extraCommand);
          }
        }
      }

      return result;
    }

    private object GetPropertyValue(object target, string propertyName)
    {
      if (propertyName.Contains("."))
      {
        string hierarchy = propertyName.Substring(0, propertyName.LastIndexOf("."));
        target = GetTargetSubValue(target, hierarchy);

        propertyName = propertyName.Substring(propertyName.LastIndexOf(".") + 1);
      }

      Type type = target?.GetType();
      PropertyInfo propInfo = type?.GetProperty(propertyName);
      if (propInfo != null)
      {
        if (target == null) return null;
        var result = propInfo.GetValue(target);
        return result;
      }

      return null;
    }
    #endregion

    #region GetSaveCommands

    /// <summary>
    /// Returns a commands which takes the values from the editor and sets them to the current objects.
    /// </summary>
    /// <returns></returns>
    public Command GetSaveCommand()
    {
      List<Command> resultCommand = new List<Command>();

      var res = GetEditorResults(ModelElement, true);
      resultCommand.Add(new Core.Commands.SetPropertiesCommand(ModelElement, res));

      if (diagramElement != null)
      {
        var diagramElementResult = GetEditorResults(diagramElement, true, true);
        if (diagramElementResult != null)
          resultCommand.Add(new Core.Commands.SetDiagramElementPropertiesCommand(diagramElement, diagramElementResult));
      }

      foreach (StereotypeInstance stereotypeInstance in (ModelElement as IStereotypable).StereotypeInstances)
      {
        var stereotypeResults = GetEditorResults(stereotypeInstance);
        resultCommand.Add(new Core.Commands.SetStereotypePropertiesCommand(stereotypeInstance, stereotypeResults));
      }

      return new CombinedCommand("SetProperties", resultCommand);
    }
    #endregion

    #region GetEditorState

    /// <summary>
    /// Gets information about the editor fields contents.
    /// </summary>
    /// <returns></returns>
    public object GetEditorState()
    {
      return GetEditorResults(null);
    }
    #endregion

    #region SetEditorState
    /// <summary>
    /// Sets the values retrieved by GetEditorState back to the editor.
    /// </summary>
    /// <param name="state"></param>
    public void SetEditorState(object state)
    {
      if (state is PropertiesEditorResult result)
      {
        Dictionary<string, object> values = result.Values;

        foreach (PropertyControl control in propertyControls)
        {
          if (values.ContainsKey(control.Key))
          {
            object value = values[control.Key];
            control.ValueExtractor.SetValue(value);
          }
        }
      }
    }
    #endregion
    #region GetValueExtractor
    /// <summary>
    /// Gets the value extractor used by the field with given name.
    /// </summary>
    /// <returns>Value extractor instance or null if the field wasn't found.</returns>
    public ValueExtractor GetValueExtractor(string fieldName)
    {
      if (!propertyControls.Any(x => x.Key == fieldName)) return null;

      return propertyControls.FirstOrDefault(x => x.Key == fieldName)?.ValueExtractor;
    }
    #endregion

    #region Event handlers

    /// <summary>
    /// Event raised when the mouse wheel is scrolled over the inspector surface.
    /// </summary>
    internal event MouseEventHandler MouseWheelScrolled;

    /// <summary>
    /// Gets or sets the owner-provided scroll action. Given bounds are relative to this panel.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    internal Action<Rectangle> ScrollBoundsIntoView { get; set; }

    private InspectorFieldLayout AddInspectorField(Label label, Control editor)
    {
      label.Hide();
      editor.Hide();
      Controls.Remove(label);
      Controls.Remove(editor);
      InspectorFieldLayout field = new InspectorFieldLayout(this, label, editor);
      inspectorFields.Add(field);
      return field;
    }

    private void ResetInspectorFields()
    {
      UnmountInspectorEditor();
      focusedInspectorField = null;
      hoveredInspectorField = null;
      inspectorFields.Clear();
    }

    private void UnmountInspectorEditor()
    {
      if (activeInspectorField == null) return;

      Control editor = activeInspectorField.Editor;
      activeInspectorField = null;
      editor.Hide();
      Controls.Remove(editor);
    }

    private void PositionInspectorEditor()
    {
      if (activeInspectorField == null) return;
      if (activeInspectorField.Bounds.Height <= 0) UnmountInspectorEditor();
      else activeInspectorField.Editor.Bounds = activeInspectorField.EditorBounds;
    }

    private void PaintInspectorFields(PaintEventArgs e)
    {
      GraphicsState state = e.Graphics.Save();
      try
      {
        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        ApplicationStyle style = ApplicationRenderer.BasicStyle;
        foreach (InspectorFieldLayout field in inspectorFields)
        {
          if (field.Bounds.Height <= 0 || !field.Bounds.IntersectsWith(e.ClipRectangle)) continue;
          field.Draw(e.Graphics, style, inspectorPointer,
            field == activeInspectorField,
            Focused && field == focusedInspectorField);
        }
      }
      finally
      {
        e.Graphics.Restore(state);
      }
    }

    private void ActivateInspectorField(InspectorFieldLayout field)
    {
      if (!field.Editor.Enabled || field.Bounds.Height <= 0) return;

      ScrollableControl scroller = Parent as ScrollableControl;
      Point scrollPosition = scroller?.AutoScrollPosition ?? Point.Empty;
      try
      {
        if (activeInspectorField != field)
        {
          UnmountInspectorEditor();
          if (!inspectorFields.Contains(field)) return;

          focusedInspectorField = activeInspectorField = field;
          field.Editor.Bounds = field.EditorBounds;
          Controls.Add(field.Editor);
          field.Editor.Show();
          field.PrepareEditor(ApplicationRenderer.BasicStyle);
          field.Editor.BringToFront();
          Invalidate();
        }

        field.FocusEditor();
      }
      finally
      {
        RestoreInspectorScroll(scroller, scrollPosition);
      }
    }

    private static void RestoreInspectorScroll(ScrollableControl scroller, Point position)
    {
      if (scroller != null && scroller.AutoScrollPosition != position)
        scroller.AutoScrollPosition = new Point(-position.X, -position.Y);
    }

    private void ScrollInspectorRowIntoView(Rectangle bounds)
    {
      if (ScrollBoundsIntoView != null)
      {
        ScrollBoundsIntoView(bounds);
        return;
      }

      ScrollableControl scroller = Parent as ScrollableControl;
      if (scroller == null) return;

      int viewTop = -scroller.AutoScrollPosition.Y;
      int rowTop = Top + viewTop + bounds.Top;
      int rowBottom = rowTop + bounds.Height;
      if (rowTop < viewTop || rowBottom > viewTop + scroller.ClientSize.Height)
      {
        int newTop = rowTop < viewTop ? rowTop : rowBottom - scroller.ClientSize.Height;
        scroller.AutoScrollPosition = new Point(-scroller.AutoScrollPosition.X, newTop);
      }
    }

    private bool MoveInspectorTab(bool forward)
    {
      var fieldTargets = inspectorFields
        .Where(field => field.Bounds.Height > 0 && field.Editor.Enabled)
        .Select(field => (Field: field, Control: (Control)null, field.Bounds));
      var staticTargets = Controls.Cast<Control>()
        .Where(control => control != activeInspectorField?.Editor && control.TabStop && control.CanSelect)
        .Select(control => (Field: (InspectorFieldLayout)null, Control: control, control.Bounds));
      var targets = fieldTargets
        .Concat(staticTargets)
        .OrderBy(target => target.Bounds.Top)
        .ThenBy(target => target.Bounds.Left)
        .ToList();

      int current = targets.FindIndex(target => target.Field != null
        ? target.Field == (Focused ? focusedInspectorField : activeInspectorField) && (Focused || target.Field.Editor.ContainsFocus)
        : target.Control.ContainsFocus);
      int next = current < 0 ? (forward ? 0 : targets.Count - 1) : current + (forward ? 1 : -1);
      if (next < 0 || next >= targets.Count)
      {
        return Parent?.SelectNextControl(this, forward, true, true, false) ?? false;
      }

      var target = targets[next];
      if (target.Field != null) ActivateInspectorField(target.Field);
      else
      {
        target.Control.Select();
        UnmountInspectorEditor();
        Invalidate();
      }

      ScrollInspectorRowIntoView(target.Bounds);
      return true;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (!UseInspectorSurface || e.Button != MouseButtons.Left) return;

      InspectorFieldLayout field = inspectorFields.FirstOrDefault(value => value.Bounds.Contains(e.Location));
      if (field == null) return;

      ActivateInspectorField(field);
      if (activeInspectorField == field) field.RunAction(e.Location);
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
      if (UseInspectorSurface && MouseWheelScrolled != null)
      {
        MouseWheelScrolled(this, e);
      }
      else
      {
        base.OnMouseWheel(e);
      }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      if (!UseInspectorSurface) return;

      InspectorFieldLayout previousField = hoveredInspectorField;
      inspectorPointer = e.Location;
      hoveredInspectorField = inspectorFields.FirstOrDefault(field => field.EditorBounds.Contains(e.Location));
      if (previousField != null) Invalidate(previousField.Bounds);
      if (hoveredInspectorField != null && hoveredInspectorField != previousField) Invalidate(hoveredInspectorField.Bounds);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      inspectorPointer = new Point(-1, -1);
      if (hoveredInspectorField != null) Invalidate(hoveredInspectorField.Bounds);
      hoveredInspectorField = null;
    }

    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      if (!UseInspectorSurface) return;
      if (focusedInspectorField == null) focusedInspectorField = inspectorFields.FirstOrDefault(field => field.Bounds.Height > 0 && field.Editor.Enabled);
      Invalidate();
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (UseInspectorSurface)
      {
        if ((keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift)) &&
            MoveInspectorTab(keyData == Keys.Tab)) return true;

        if (keyData == Keys.Escape && activeInspectorField != null && ContainsFocus)
        {
          ScrollableControl scroller = Parent as ScrollableControl;
          Point scrollPosition = scroller?.AutoScrollPosition ?? Point.Empty;
          Focus();
          UnmountInspectorEditor();
          RestoreInspectorScroll(scroller, scrollPosition);
          Invalidate();
          return true;
        }

        bool handlesRowNavigation = Focused && keyData is Keys.Home or Keys.End or Keys.Up or Keys.Down;
        if (handlesRowNavigation)
        {
          List<InspectorFieldLayout> visibleFields = inspectorFields.Where(field => field.Bounds.Height > 0 && field.Editor.Enabled).ToList();
          if (visibleFields.Count == 0) return base.ProcessCmdKey(ref msg, keyData);

          int currentIndex = visibleFields.IndexOf(focusedInspectorField);
          int nextIndex = keyData switch
          {
            Keys.Home => 0,
            Keys.End => visibleFields.Count - 1,
            Keys.Up => Math.Max(0, currentIndex - 1),
            _ => Math.Min(visibleFields.Count - 1, currentIndex + 1)
          };
          focusedInspectorField = visibleFields[nextIndex];
          ScrollInspectorRowIntoView(focusedInspectorField.Bounds);
          Invalidate();
          return true;
        }

        bool activatesFocusedField = Focused && focusedInspectorField != null &&
                                     keyData is Keys.Enter or Keys.Space;
        if (activatesFocusedField)
        {
          ActivateInspectorField(focusedInspectorField);
          return true;
        }
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }
    #endregion
    void GarreTixCommon.Gui.Rendering.IThemable.Invalidate() => Invalidate();

    protected override void OnResize(EventArgs e)
    {
      if (performingAutoSize) return;
      if (formLayoutUpdating) return;
      if (SuppressLayoutUpdate) return;
      if (GarreTix.Controls.Base.FormLayout.Scaler.Scaling) return;

      SuspendLayout();
      base.OnResize(e);
      AlignControls();
      UpdateFormLayout();
      AlignControls();
      ResumeLayout();

      // Alter height if auto-height is in use
      // so the form layout updates correctly after other adjustments.
      // Do this after everything so that it's not being reverted.
      if (autoHeight)
      {
        performingAutoSize = true;
        var height = formLayout.Bounds.Height + 2;
        Height = height;
        performingAutoSize = false;
      }
    }

    public void UpdateScale(int dpi)
    {
      scaleFactor = ApplicationRenderer.GetScaleFactor(dpi);

      OnResize(EventArgs.Empty);
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
      base.OnControlAdded(e);
    }

    public void UpdateLayoutByCurrentDpi()
    {
    }

#if !MONO
    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
      base.OnDpiChangedAfterParent(e);
      UpdateScale(DeviceDpi);

      var height = formLayout.Bounds.Height + ApplicationRenderer.Scale(4, this);
      Height = height;
    }
#endif

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      // NOTE: if form was rebuild but wasn't visible, we rebuild
      // when it becomes (re)visible again
      if (rebuildForm && Visible)
      {
        rebuildForm = false;
        BuildForm();
      }
      if (UseInspectorSurface) PaintInspectorFields(e);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      if (disposing)
      {
        foreach (CachedControl cachedControl in controlPool)
        {
          cachedControl.Control?.Dispose();
        }
      }

      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      SuspendLayout();

      AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      AutoScroll = false;
      Name = "ElementPropertyPage";
      Size = new System.Drawing.Size(369, 170);
      ResumeLayout(false);
    }
    #endregion
  }
}
