/*
 * A user control edits a ParagraphStyle on two tabs: one for alignment, indents, spacing, unit,
 * numbering level and paragraph type, and one holding a nested TextStyleEditor. Setting
 * ParagraphStyle loads the style into the controls while change events are suppressed, then clears
 * WasChanged. Reading it writes the control values back into the same held instance. Most control
 * change handlers go through OnParagraphStyleChanged, which marks the editor changed and raises
 * ParagraphStyleChanged. Changing the unit combo converts the length up-downs through
 * UnitDialogHelper and tracks the shown unit in activeUnit.
 */
using System;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Forms.ProjectDocumenting.Dialogs;
using System.ComponentModel;
using System.Windows.Forms;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;

namespace ElleRen.Forms.ProjectDocumenting.Themes;

/// <summary>
/// This control allows for editing the paragraph style.
/// </summary>
public class ParagraphStyleEditor : UserControl, ILocalizable
{
    #region Member variables

    /// <summary>
    /// True only inside the ParagraphStyle setter, so the value-changed events fired while loading
    /// neither mark the editor changed nor raise ParagraphStyleChanged.
    /// </summary>
    private bool suppressEvents = false;
    /// <summary>
    /// The unit the length up-downs currently show. It starts at the enum default and is compared
    /// against the new selection to skip needless conversion.
    /// </summary>
    private LengthUnit activeUnit;
    /// <summary>
    /// The edited style instance. Each read of the ParagraphStyle property overwrites its fields in
    /// place.
    /// </summary>
    private ParagraphStyle paragraphStyle;
    private bool wasChanged;

    #endregion

    #region Properties

    #region ParagraphStyle property

    /// <summary>
    /// Gets/sets the paragraph style
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ParagraphStyle ParagraphStyle
    {
        get
        {
            // Reading has a side effect: it copies the control values into the held object and
            // returns that same instance, not a new one.
            UpdateByForm(ref paragraphStyle);
            return paragraphStyle;
        }
        set
        {
            suppressEvents = true;
            paragraphStyle = value;
            if (paragraphStyle != null)
                UnitDialogHelper.BindUnits(unitComboBox, paragraphStyle.Unit, GetLabels());
            SetToForm(value);
            // A freshly loaded style counts as unchanged.
            WasChanged = false;
            suppressEvents = false;
        }
    }

    #endregion

    #region WasChanged property

    /// <summary>
    /// Gets/sets whether or not something was changed in the editor
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool WasChanged
    {
        get { return wasChanged; }
        set { wasChanged = value; }
    }

    #endregion

    #endregion

    #region Events

    public event EventHandler ParagraphStyleChanged;
    /// <summary>
    /// Shared sink for the alignment, indent, spacing, line spacing and text style handlers. The
    /// handler is copied to a local before the null check, so a concurrent unsubscribe cannot null
    /// it between check and call.
    /// </summary>
    protected virtual void OnParagraphStyleChanged(EventArgs e)
    {
        if (suppressEvents)
            return;
        WasChanged = true;
        EventHandler handler = ParagraphStyleChanged;
        if (handler != null) handler(this, e);
    }

    #endregion

    #region Constructors and destructors

    /// <summary>
    /// Creates a new paragraph style editor
    /// </summary>
    public ParagraphStyleEditor()
    {
        // InitializeComponent must run first so the controls exist for localization and for
        // filling the paragraph types.
        InitializeComponent();
        ApplyLocalization();
        InitializeParagraphTypes();
    }

    private void InitializeParagraphTypes()
    {

        // Adds every ParagraphType value in the order Enum.GetValues returns them.
        // BeginUpdate/EndUpdate batch the additions.
        ParagraphType[] paragraphTypes = (ParagraphType[])Enum.GetValues(typeof(ParagraphType));
        paragraphTypeComboBox.BeginUpdate();
        paragraphTypeComboBox.Clear();

        foreach (ParagraphType paragraphType in paragraphTypes)
        {
            paragraphTypeComboBox.AddItem(paragraphType);
        }

        paragraphTypeComboBox.EndUpdate();
    }

    /// <summary>
    /// Four unit labels; the left indent has no unit label in this form, so the list differs from
    /// the up-down list below.
    /// </summary>
    private Label[] GetLabels()
    {
        return new Label[] { rightIndentUnitLabel, firstLineIndentUnitLabel,
								 spaceAfterUnitLabel, spaceBeforeUnitLabel };
    }

    /// <summary>
    /// The five up-downs whose values get converted on a unit change. Line spacing and numbering
    /// level are not listed, so they keep their values when the unit changes.
    /// </summary>
    private ThemedNumericUpDown[] GetNumericUpDowns()
    {
        return new ThemedNumericUpDown[]
										{ leftIndentUpDown,
										  rightIndentUpDown,
										  firstLineIndentUpDown,
										  spaceBeforeUpDown,
										  spaceAfterUpDown };
    }

    #endregion

    #region SetToForm

    private void SetToForm(ParagraphStyle value)
    {

        // Each radio button is set explicitly, so at most one ends up checked. An alignment
        // outside these four leaves all of them unchecked.
        leftAlignmentRadioButton.Checked = value.HorizontalAlignment == HorizontalAlignment.Left;
        centerAlignmentRadioButton.Checked = value.HorizontalAlignment == HorizontalAlignment.Center;
        rightAlignmentRadioButton.Checked = value.HorizontalAlignment == HorizontalAlignment.Right;
        justifiedAlignmentRadioButton.Checked = value.HorizontalAlignment == HorizontalAlignment.Justified;

        lineSpacingUpDown.Value = (decimal)value.LineSpacing;
        spaceBeforeUpDown.Value = (decimal)value.SpaceBefore;
        spaceAfterUpDown.Value = (decimal)value.SpaceAfter;

        firstLineIndentUpDown.Value = (decimal)value.FirstLineIndent;
        leftIndentUpDown.Value = (decimal)value.LeftIndent;
        rightIndentUpDown.Value = (decimal)value.RightIndent;

        unitComboBox.SelectedValue = value.Unit;

        // A null TextStyle is replaced by a new default TextStyle, so the nested editor never
        // receives null.
        textStyleEditor.TextStyle = value.TextStyle ?? new TextStyle();

        // Uses the field rather than value; they are the same object because the setter assigns
        // the field first.
        numberingLevelNumericUpDown.Value = paragraphStyle.NumberingLevel;

        paragraphTypeComboBox.SelectedValue = paragraphStyle.ParagraphType;

    }

    #endregion

    #region UpdateByForm

    private void UpdateByForm(ref ParagraphStyle paragraphStyle)
    {
        // If no radio button is checked, the existing alignment is left unchanged.
        if (leftAlignmentRadioButton.Checked)
            paragraphStyle.HorizontalAlignment = HorizontalAlignment.Left;
        else if (centerAlignmentRadioButton.Checked)
            paragraphStyle.HorizontalAlignment = HorizontalAlignment.Center;
        else if (rightAlignmentRadioButton.Checked)
            paragraphStyle.HorizontalAlignment = HorizontalAlignment.Right;
        else if (justifiedAlignmentRadioButton.Checked)
            paragraphStyle.HorizontalAlignment = HorizontalAlignment.Justified;

        // The up-downs hold decimals. LineSpacing is narrowed to float while the lengths become
        // double.
        paragraphStyle.LineSpacing = (float)lineSpacingUpDown.Value;
        paragraphStyle.SpaceBefore = (double)spaceBeforeUpDown.Value;
        paragraphStyle.SpaceAfter = (double)spaceAfterUpDown.Value;

        paragraphStyle.FirstLineIndent = (double)firstLineIndentUpDown.Value;
        paragraphStyle.LeftIndent = (double)leftIndentUpDown.Value;
        paragraphStyle.RightIndent = (double)rightIndentUpDown.Value;

        paragraphStyle.Unit = (LengthUnit)unitComboBox.SelectedValue;
        paragraphStyle.TextStyle = textStyleEditor.TextStyle;
        paragraphStyle.NumberingLevel = (int)numberingLevelNumericUpDown.Value;
        paragraphStyle.ParagraphType = (ParagraphType)paragraphTypeComboBox.SelectedValue;

    }

    #endregion

    #region ILocalizable Members

    /// <summary>
    /// Gets the name used for localization
    /// </summary>
    public string LocalizedFormName
    {
        // Fixed key under which this control's localized texts are looked up.
        get { return "ParagraphStyleEditor"; }
    }

    /// <summary>
    /// Applies localization to the paragraph style editor
    /// </summary>
    public SpecializedLocalizer ApplyLocalization()
    {
        // The localizer is returned so callers can use it for further texts.
        SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
        localizer.AutoLocalizeControl(this);
        return localizer;
    }

    #endregion

    #region UnitComboBox events

    private void UnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        LengthUnit newUnit = (LengthUnit)unitComboBox.SelectedItem;
        // Returns early when the same unit is reselected, so values are not converted twice.
        if (activeUnit == newUnit) return;
        // Converts the five up-down values from the old to the new unit, passing the control's
        // DPI. activeUnit must still hold the old unit here, so it is updated only afterwards.
        UnitDialogHelper.SetNewUnit(activeUnit, newUnit, GetNumericUpDowns(), this.DeviceDpi);
        activeUnit = newUnit;
        SetUnitLabels();
        // Sets WasChanged directly without raising ParagraphStyleChanged, so subscribers are not
        // notified of unit switches.
        WasChanged = true;
    }

    #endregion

    #region SetUnitLabels

    private void SetUnitLabels()
    {
        UnitDialogHelper.SetUnitLabels(activeUnit, GetLabels());
    }

    #endregion

    #region Alignment radio button change events

    /// <summary>
    /// RadioButton raises CheckedChanged both for the button being unchecked and for the one being
    /// checked, so one alignment click raises ParagraphStyleChanged twice.
    /// </summary>
    private void LeftAlignmentRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        OnParagraphStyleChanged(EventArgs.Empty);
    }

    private void CenterAlignmentRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        OnParagraphStyleChanged(EventArgs.Empty);
    }

    private void RightAlignmentRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        OnParagraphStyleChanged(EventArgs.Empty);
    }

    private void JustifiedAlignmentRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        OnParagraphStyleChanged(EventArgs.Empty);
    }

    #endregion

    #region Indent numeric updown events

    private void LeftIndentUpDown_ValueChanged(object sender, EventArgs e)
    {
        OnParagraphStyleChanged(EventArgs.Empty);
    }

    private void RightIndentUpDown_ValueChanged(object sender, EventArgs e)
    {
        OnParagraphStyleChanged(EventArgs.Empty);
    }

    private void FirstLineIndentUpDown_ValueChanged(object sender, EventArgs e)
    {
        OnParagraphStyleChanged(EventArgs.Empty);
    }

    #endregion

    #region Space numeric updown events

    private void SpaceBeforeUpDown_ValueChanged(object sender, EventArgs e)
    {
        OnParagraphStyleChanged(EventArgs.Empty);
    }

    private void SpaceAfterUpDown_ValueChanged(object sender, EventArgs e)
    {
        OnParagraphStyleChanged(EventArgs.Empty);
    }

    #endregion

    #region Misc numeric updown events

    private void LineSpacingUpDown_ValueChanged(object sender, EventArgs e)
    {
        OnParagraphStyleChanged(EventArgs.Empty);
    }

    #endregion

    #region TextStyleEditor events

    /// <summary>
    /// Forwards edits made on the text style tab as paragraph style changes.
    /// </summary>
    private void TextStyleEditor_TextStyleChanged(object sender, EventArgs e)
    {
        OnParagraphStyleChanged(EventArgs.Empty);
    }

    #endregion

    #region Component Designer generated code

    private IContainer components = null;

    private GroupBox parAlignmentGroupBox;
    private RadioButton justifiedAlignmentRadioButton;
    private RadioButton rightAlignmentRadioButton;
    private RadioButton centerAlignmentRadioButton;
    private RadioButton leftAlignmentRadioButton;
    private GroupBox stopsGroupBox;
    private Label firstLineIndentUnitLabel;
    private Label rightIndentUnitLabel;
    private ThemedComboBox unitComboBox;
    private Label firstLineIndentLabel;
    private ThemedNumericUpDown firstLineIndentUpDown;
    private Label leftIndentLabel;
    private ThemedNumericUpDown leftIndentUpDown;
    private Label rightIndentLabel;
    private ThemedNumericUpDown rightIndentUpDown;
    private GroupBox spacingGroupBox;
    private Label spaceAfterUnitLabel;
    private Label spaceBeforeUnitLabel;
    private Label spaceBeforeLabel;
    private ThemedNumericUpDown lineSpacingUpDown;
    private ThemedNumericUpDown spaceBeforeUpDown;
    private Label lineSpacingLabel;
    private Label spaceAfterLabel;
    private ThemedNumericUpDown spaceAfterUpDown;
    private TabPage textStyleTabPage;
    private TabPage generalTabPage;
    private TabControl tabControl;
    private TextStyleEditor textStyleEditor;
    private GroupBox numberingGroupBox;
    private Label numberingLevelLabel;
    private ThemedNumericUpDown numberingLevelNumericUpDown;
    private GroupBox paragraphTypeGroupBox;
    private ThemedComboBox paragraphTypeComboBox;
    private Label paragraphTypeLabel;

    /// <summary>
    /// Cleans up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Length up-downs allow 0 to 10000 with two decimals, line spacing allows 0 to 100 in 0.25
    /// steps with one decimal, and numbering level allows whole values 0 to 10. Numbering level and
    /// the paragraph type combo get no change handler, so editing them neither sets WasChanged nor
    /// raises ParagraphStyleChanged.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ParagraphStyleEditor));
        this.parAlignmentGroupBox = new GroupBox();
        this.justifiedAlignmentRadioButton = new RadioButton();
        this.rightAlignmentRadioButton = new RadioButton();
        this.centerAlignmentRadioButton = new RadioButton();
        this.leftAlignmentRadioButton = new RadioButton();
        this.stopsGroupBox = new GroupBox();
        this.firstLineIndentUnitLabel = new Label();
        this.rightIndentUnitLabel = new Label();
        this.unitComboBox = new ThemedComboBox();
        this.firstLineIndentLabel = new Label();
        this.firstLineIndentUpDown = new ThemedNumericUpDown();
        this.leftIndentLabel = new Label();
        this.leftIndentUpDown = new ThemedNumericUpDown();
        this.rightIndentLabel = new Label();
        this.rightIndentUpDown = new ThemedNumericUpDown();
        this.spacingGroupBox = new GroupBox();
        this.spaceAfterUnitLabel = new Label();
        this.spaceBeforeUnitLabel = new Label();
        this.spaceBeforeLabel = new Label();
        this.lineSpacingUpDown = new ThemedNumericUpDown();
        this.spaceBeforeUpDown = new ThemedNumericUpDown();
        this.lineSpacingLabel = new Label();
        this.spaceAfterLabel = new Label();
        this.spaceAfterUpDown = new ThemedNumericUpDown();
        this.textStyleTabPage = new TabPage();
        this.textStyleEditor = new TextStyleEditor();
        this.generalTabPage = new TabPage();
        this.numberingGroupBox = new GroupBox();
        this.numberingLevelLabel = new Label();
        this.numberingLevelNumericUpDown = new ThemedNumericUpDown();
        this.tabControl = new TabControl();
        this.paragraphTypeGroupBox = new GroupBox();
        this.paragraphTypeLabel = new Label();
        this.paragraphTypeComboBox = new ThemedComboBox();
        this.parAlignmentGroupBox.SuspendLayout();
        this.stopsGroupBox.SuspendLayout();
        ((ISupportInitialize)this.firstLineIndentUpDown).BeginInit();
        ((ISupportInitialize)this.leftIndentUpDown).BeginInit();
        ((ISupportInitialize)this.rightIndentUpDown).BeginInit();
        this.spacingGroupBox.SuspendLayout();
        ((ISupportInitialize)this.lineSpacingUpDown).BeginInit();
        ((ISupportInitialize)this.spaceBeforeUpDown).BeginInit();
        ((ISupportInitialize)this.spaceAfterUpDown).BeginInit();
        this.textStyleTabPage.SuspendLayout();
        this.generalTabPage.SuspendLayout();
        this.numberingGroupBox.SuspendLayout();
        ((ISupportInitialize)this.numberingLevelNumericUpDown).BeginInit();
        this.tabControl.SuspendLayout();
        this.paragraphTypeGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // parAlignmentGroupBox
        // 
        this.parAlignmentGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.parAlignmentGroupBox.Controls.Add(this.justifiedAlignmentRadioButton);
        this.parAlignmentGroupBox.Controls.Add(this.rightAlignmentRadioButton);
        this.parAlignmentGroupBox.Controls.Add(this.centerAlignmentRadioButton);
        this.parAlignmentGroupBox.Controls.Add(this.leftAlignmentRadioButton);
        this.parAlignmentGroupBox.Location = new System.Drawing.Point(9, 9);
        this.parAlignmentGroupBox.Name = "parAlignmentGroupBox";
        this.parAlignmentGroupBox.Size = new System.Drawing.Size(404, 49);
        this.parAlignmentGroupBox.TabIndex = 0;
        this.parAlignmentGroupBox.TabStop = false;
        this.parAlignmentGroupBox.Text = "##Alignment";
        // 
        // justifiedAlignmentRadioButton
        // 
        this.justifiedAlignmentRadioButton.AutoSize = true;
        this.justifiedAlignmentRadioButton.Location = new System.Drawing.Point(276, 19);
        this.justifiedAlignmentRadioButton.Name = "justifiedAlignmentRadioButton";
        this.justifiedAlignmentRadioButton.Size = new System.Drawing.Size(82, 19);
        this.justifiedAlignmentRadioButton.TabIndex = 3;
        this.justifiedAlignmentRadioButton.Text = "##Justified";
        this.justifiedAlignmentRadioButton.UseVisualStyleBackColor = true;
        this.justifiedAlignmentRadioButton.CheckedChanged += new EventHandler(this.JustifiedAlignmentRadioButton_CheckedChanged);
        // 
        // rightAlignmentRadioButton
        // 
        this.rightAlignmentRadioButton.AutoSize = true;
        this.rightAlignmentRadioButton.Location = new System.Drawing.Point(186, 19);
        this.rightAlignmentRadioButton.Name = "rightAlignmentRadioButton";
        this.rightAlignmentRadioButton.Size = new System.Drawing.Size(67, 19);
        this.rightAlignmentRadioButton.TabIndex = 2;
        this.rightAlignmentRadioButton.Text = "##Right";
        this.rightAlignmentRadioButton.UseVisualStyleBackColor = true;
        this.rightAlignmentRadioButton.CheckedChanged += new EventHandler(this.RightAlignmentRadioButton_CheckedChanged);
        // 
        // centerAlignmentRadioButton
        // 
        this.centerAlignmentRadioButton.AutoSize = true;
        this.centerAlignmentRadioButton.Location = new System.Drawing.Point(96, 19);
        this.centerAlignmentRadioButton.Name = "centerAlignmentRadioButton";
        this.centerAlignmentRadioButton.Size = new System.Drawing.Size(74, 19);
        this.centerAlignmentRadioButton.TabIndex = 1;
        this.centerAlignmentRadioButton.Text = "##Center";
        this.centerAlignmentRadioButton.UseVisualStyleBackColor = true;
        this.centerAlignmentRadioButton.CheckedChanged += new EventHandler(this.CenterAlignmentRadioButton_CheckedChanged);
        // 
        // leftAlignmentRadioButton
        // 
        this.leftAlignmentRadioButton.AutoSize = true;
        this.leftAlignmentRadioButton.Checked = true;
        this.leftAlignmentRadioButton.Location = new System.Drawing.Point(6, 19);
        this.leftAlignmentRadioButton.Name = "leftAlignmentRadioButton";
        this.leftAlignmentRadioButton.Size = new System.Drawing.Size(59, 19);
        this.leftAlignmentRadioButton.TabIndex = 0;
        this.leftAlignmentRadioButton.TabStop = true;
        this.leftAlignmentRadioButton.Text = "##Left";
        this.leftAlignmentRadioButton.UseVisualStyleBackColor = true;
        this.leftAlignmentRadioButton.CheckedChanged += new EventHandler(this.LeftAlignmentRadioButton_CheckedChanged);
        // 
        // stopsGroupBox
        // 
        this.stopsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.stopsGroupBox.Controls.Add(this.firstLineIndentUnitLabel);
        this.stopsGroupBox.Controls.Add(this.rightIndentUnitLabel);
        this.stopsGroupBox.Controls.Add(this.unitComboBox);
        this.stopsGroupBox.Controls.Add(this.firstLineIndentLabel);
        this.stopsGroupBox.Controls.Add(this.firstLineIndentUpDown);
        this.stopsGroupBox.Controls.Add(this.leftIndentLabel);
        this.stopsGroupBox.Controls.Add(this.leftIndentUpDown);
        this.stopsGroupBox.Controls.Add(this.rightIndentLabel);
        this.stopsGroupBox.Controls.Add(this.rightIndentUpDown);
        this.stopsGroupBox.Location = new System.Drawing.Point(9, 64);
        this.stopsGroupBox.Name = "stopsGroupBox";
        this.stopsGroupBox.Size = new System.Drawing.Size(404, 100);
        this.stopsGroupBox.TabIndex = 1;
        this.stopsGroupBox.TabStop = false;
        this.stopsGroupBox.Text = "##Stops";
        // 
        // firstLineIndentUnitLabel
        // 
        this.firstLineIndentUnitLabel.AutoSize = true;
        this.firstLineIndentUnitLabel.Location = new System.Drawing.Point(256, 73);
        this.firstLineIndentUnitLabel.Name = "firstLineIndentUnitLabel";
        this.firstLineIndentUnitLabel.Size = new System.Drawing.Size(25, 15);
        this.firstLineIndentUnitLabel.TabIndex = 8;
        this.firstLineIndentUnitLabel.Text = "......";
        // 
        // rightIndentUnitLabel
        // 
        this.rightIndentUnitLabel.AutoSize = true;
        this.rightIndentUnitLabel.Location = new System.Drawing.Point(256, 47);
        this.rightIndentUnitLabel.Name = "rightIndentUnitLabel";
        this.rightIndentUnitLabel.Size = new System.Drawing.Size(25, 15);
        this.rightIndentUnitLabel.TabIndex = 5;
        this.rightIndentUnitLabel.Text = "......";
        // 
        // unitComboBox
        // 
        this.unitComboBox.AutoCompleteFromDropDown = false;
        this.unitComboBox.AutoCompleteMode = AutoCompleteMode.None;
        this.unitComboBox.AutoCompleteSource = AutoCompleteSource.None;
        this.unitComboBox.AutoHeight = true;
        this.unitComboBox.BackColor = System.Drawing.SystemColors.Window;
        this.unitComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.unitComboBox.ButtonSize = 20;
        this.unitComboBox.CustomItemDrawing = false;
        this.unitComboBox.DataSource = null;
        this.unitComboBox.DisplayMember = null;
        this.unitComboBox.DropDownHeight = 0;
        this.unitComboBox.DropDownKind = ComboBoxKind.DropDownList;
        this.unitComboBox.DropDownWidth = 0;
        this.unitComboBox.ItemCreationFunc = null;
        this.unitComboBox.ItemHeight = null;
        this.unitComboBox.ItemOffset = 3;
        this.unitComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
        this.unitComboBox.Localizer = null;
        this.unitComboBox.Location = new System.Drawing.Point(256, 18);
        this.unitComboBox.MaxDropDownItems = 10;
        this.unitComboBox.MaxLength = 32767;
        this.unitComboBox.Name = "unitComboBox";
        this.unitComboBox.SelectedIndex = -1;
        this.unitComboBox.SelectedItem = null;
        this.unitComboBox.SelectedListItem = null;
        this.unitComboBox.SelectedValue = null;
        this.unitComboBox.SelectionLength = 0;
        this.unitComboBox.SelectionStart = 0;
        this.unitComboBox.ShowBorder = true;
        this.unitComboBox.Size = new System.Drawing.Size(97, 24);
        this.unitComboBox.TabIndex = 2;
        this.unitComboBox.UseDefaultTheme = true;
        this.unitComboBox.UseSystemTheme = true;
        this.unitComboBox.ValueMember = null;
        this.unitComboBox.SelectedIndexChanged += new EventHandler(this.UnitComboBox_SelectedIndexChanged);
        // 
        // firstLineIndentLabel
        // 
        this.firstLineIndentLabel.AutoSize = true;
        this.firstLineIndentLabel.Location = new System.Drawing.Point(6, 73);
        this.firstLineIndentLabel.Name = "firstLineIndentLabel";
        this.firstLineIndentLabel.Size = new System.Drawing.Size(99, 15);
        this.firstLineIndentLabel.TabIndex = 6;
        this.firstLineIndentLabel.Text = "##FirstLineIndent";
        // 
        // firstLineIndentUpDown
        // 
        this.firstLineIndentUpDown.AutoHeight = true;
        this.firstLineIndentUpDown.BackColor = System.Drawing.SystemColors.Window;
        this.firstLineIndentUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.firstLineIndentUpDown.ButtonSize = 20;
        this.firstLineIndentUpDown.DecimalPlaces = 2;
        this.firstLineIndentUpDown.Increment = 1m;
        this.firstLineIndentUpDown.IsPercentage = false;
        this.firstLineIndentUpDown.Location = new System.Drawing.Point(130, 71);
        this.firstLineIndentUpDown.Maximum = 10000m;
        this.firstLineIndentUpDown.Minimum = 0m;
        this.firstLineIndentUpDown.Name = "firstLineIndentUpDown";
        this.firstLineIndentUpDown.ShowBorder = true;
        this.firstLineIndentUpDown.Size = new System.Drawing.Size(120, 22);
        this.firstLineIndentUpDown.TabIndex = 7;
        this.firstLineIndentUpDown.ThousandsSeparator = false;
        this.firstLineIndentUpDown.UseDefaultTheme = true;
        this.firstLineIndentUpDown.UseSystemTheme = true;
        this.firstLineIndentUpDown.Value = 100m;
        this.firstLineIndentUpDown.ValueChanged += new EventHandler(this.FirstLineIndentUpDown_ValueChanged);
        // 
        // leftIndentLabel
        // 
        this.leftIndentLabel.AutoSize = true;
        this.leftIndentLabel.Location = new System.Drawing.Point(6, 21);
        this.leftIndentLabel.Name = "leftIndentLabel";
        this.leftIndentLabel.Size = new System.Drawing.Size(75, 15);
        this.leftIndentLabel.TabIndex = 0;
        this.leftIndentLabel.Text = "##LeftIndent";
        // 
        // leftIndentUpDown
        // 
        this.leftIndentUpDown.AutoHeight = true;
        this.leftIndentUpDown.BackColor = System.Drawing.SystemColors.Window;
        this.leftIndentUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.leftIndentUpDown.ButtonSize = 20;
        this.leftIndentUpDown.DecimalPlaces = 2;
        this.leftIndentUpDown.Increment = 1m;
        this.leftIndentUpDown.IsPercentage = false;
        this.leftIndentUpDown.Location = new System.Drawing.Point(130, 19);
        this.leftIndentUpDown.Maximum = 10000m;
        this.leftIndentUpDown.Minimum = 0m;
        this.leftIndentUpDown.Name = "leftIndentUpDown";
        this.leftIndentUpDown.ShowBorder = true;
        this.leftIndentUpDown.Size = new System.Drawing.Size(120, 22);
        this.leftIndentUpDown.TabIndex = 1;
        this.leftIndentUpDown.ThousandsSeparator = false;
        this.leftIndentUpDown.UseDefaultTheme = true;
        this.leftIndentUpDown.UseSystemTheme = true;
        this.leftIndentUpDown.Value = 100m;
        this.leftIndentUpDown.ValueChanged += new EventHandler(this.LeftIndentUpDown_ValueChanged);
        // 
        // rightIndentLabel
        // 
        this.rightIndentLabel.AutoSize = true;
        this.rightIndentLabel.Location = new System.Drawing.Point(6, 47);
        this.rightIndentLabel.Name = "rightIndentLabel";
        this.rightIndentLabel.Size = new System.Drawing.Size(83, 15);
        this.rightIndentLabel.TabIndex = 3;
        this.rightIndentLabel.Text = "##RightIndent";
        // 
        // rightIndentUpDown
        // 
        this.rightIndentUpDown.AutoHeight = true;
        this.rightIndentUpDown.BackColor = System.Drawing.SystemColors.Window;
        this.rightIndentUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.rightIndentUpDown.ButtonSize = 20;
        this.rightIndentUpDown.DecimalPlaces = 2;
        this.rightIndentUpDown.Increment = 1m;
        this.rightIndentUpDown.IsPercentage = false;
        this.rightIndentUpDown.Location = new System.Drawing.Point(130, 45);
        this.rightIndentUpDown.Maximum = 10000m;
        this.rightIndentUpDown.Minimum = 0m;
        this.rightIndentUpDown.Name = "rightIndentUpDown";
        this.rightIndentUpDown.ShowBorder = true;
        this.rightIndentUpDown.Size = new System.Drawing.Size(120, 22);
        this.rightIndentUpDown.TabIndex = 4;
        this.rightIndentUpDown.ThousandsSeparator = false;
        this.rightIndentUpDown.UseDefaultTheme = true;
        this.rightIndentUpDown.UseSystemTheme = true;
        this.rightIndentUpDown.Value = 100m;
        this.rightIndentUpDown.ValueChanged += new EventHandler(this.RightIndentUpDown_ValueChanged);
        // 
        // spacingGroupBox
        // 
        this.spacingGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.spacingGroupBox.Controls.Add(this.spaceAfterUnitLabel);
        this.spacingGroupBox.Controls.Add(this.spaceBeforeUnitLabel);
        this.spacingGroupBox.Controls.Add(this.spaceBeforeLabel);
        this.spacingGroupBox.Controls.Add(this.lineSpacingUpDown);
        this.spacingGroupBox.Controls.Add(this.spaceBeforeUpDown);
        this.spacingGroupBox.Controls.Add(this.lineSpacingLabel);
        this.spacingGroupBox.Controls.Add(this.spaceAfterLabel);
        this.spacingGroupBox.Controls.Add(this.spaceAfterUpDown);
        this.spacingGroupBox.Location = new System.Drawing.Point(9, 171);
        this.spacingGroupBox.Name = "spacingGroupBox";
        this.spacingGroupBox.Size = new System.Drawing.Size(404, 109);
        this.spacingGroupBox.TabIndex = 2;
        this.spacingGroupBox.TabStop = false;
        this.spacingGroupBox.Text = "##Spacing";
        // 
        // spaceAfterUnitLabel
        // 
        this.spaceAfterUnitLabel.AutoSize = true;
        this.spaceAfterUnitLabel.Location = new System.Drawing.Point(256, 47);
        this.spaceAfterUnitLabel.Name = "spaceAfterUnitLabel";
        this.spaceAfterUnitLabel.Size = new System.Drawing.Size(25, 15);
        this.spaceAfterUnitLabel.TabIndex = 5;
        this.spaceAfterUnitLabel.Text = "......";
        // 
        // spaceBeforeUnitLabel
        // 
        this.spaceBeforeUnitLabel.AutoSize = true;
        this.spaceBeforeUnitLabel.Location = new System.Drawing.Point(256, 21);
        this.spaceBeforeUnitLabel.Name = "spaceBeforeUnitLabel";
        this.spaceBeforeUnitLabel.Size = new System.Drawing.Size(25, 15);
        this.spaceBeforeUnitLabel.TabIndex = 2;
        this.spaceBeforeUnitLabel.Text = "......";
        // 
        // spaceBeforeLabel
        // 
        this.spaceBeforeLabel.AutoSize = true;
        this.spaceBeforeLabel.Location = new System.Drawing.Point(6, 21);
        this.spaceBeforeLabel.Name = "spaceBeforeLabel";
        this.spaceBeforeLabel.Size = new System.Drawing.Size(86, 15);
        this.spaceBeforeLabel.TabIndex = 0;
        this.spaceBeforeLabel.Text = "##SpaceBefore";
        // 
        // lineSpacingUpDown
        // 
        this.lineSpacingUpDown.AutoHeight = true;
        this.lineSpacingUpDown.BackColor = System.Drawing.SystemColors.Window;
        this.lineSpacingUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.lineSpacingUpDown.ButtonSize = 20;
        this.lineSpacingUpDown.DecimalPlaces = 1;
        this.lineSpacingUpDown.Increment = 0.25m;
        this.lineSpacingUpDown.IsPercentage = false;
        this.lineSpacingUpDown.Location = new System.Drawing.Point(130, 83);
        this.lineSpacingUpDown.Maximum = 100m;
        this.lineSpacingUpDown.Minimum = 0m;
        this.lineSpacingUpDown.Name = "lineSpacingUpDown";
        this.lineSpacingUpDown.ShowBorder = true;
        this.lineSpacingUpDown.Size = new System.Drawing.Size(120, 22);
        this.lineSpacingUpDown.TabIndex = 7;
        this.lineSpacingUpDown.ThousandsSeparator = false;
        this.lineSpacingUpDown.UseDefaultTheme = true;
        this.lineSpacingUpDown.UseSystemTheme = true;
        this.lineSpacingUpDown.Value = 100m;
        this.lineSpacingUpDown.ValueChanged += new EventHandler(this.LineSpacingUpDown_ValueChanged);
        // 
        // spaceBeforeUpDown
        // 
        this.spaceBeforeUpDown.AutoHeight = true;
        this.spaceBeforeUpDown.BackColor = System.Drawing.SystemColors.Window;
        this.spaceBeforeUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.spaceBeforeUpDown.ButtonSize = 20;
        this.spaceBeforeUpDown.DecimalPlaces = 2;
        this.spaceBeforeUpDown.Increment = 1m;
        this.spaceBeforeUpDown.IsPercentage = false;
        this.spaceBeforeUpDown.Location = new System.Drawing.Point(130, 19);
        this.spaceBeforeUpDown.Maximum = 10000m;
        this.spaceBeforeUpDown.Minimum = 0m;
        this.spaceBeforeUpDown.Name = "spaceBeforeUpDown";
        this.spaceBeforeUpDown.ShowBorder = true;
        this.spaceBeforeUpDown.Size = new System.Drawing.Size(120, 22);
        this.spaceBeforeUpDown.TabIndex = 1;
        this.spaceBeforeUpDown.ThousandsSeparator = false;
        this.spaceBeforeUpDown.UseDefaultTheme = true;
        this.spaceBeforeUpDown.UseSystemTheme = true;
        this.spaceBeforeUpDown.Value = 100m;
        this.spaceBeforeUpDown.ValueChanged += new EventHandler(this.SpaceBeforeUpDown_ValueChanged);
        // 
        // lineSpacingLabel
        // 
        this.lineSpacingLabel.AutoSize = true;
        this.lineSpacingLabel.Location = new System.Drawing.Point(6, 85);
        this.lineSpacingLabel.Name = "lineSpacingLabel";
        this.lineSpacingLabel.Size = new System.Drawing.Size(85, 15);
        this.lineSpacingLabel.TabIndex = 6;
        this.lineSpacingLabel.Text = "##LineSpacing";
        // 
        // spaceAfterLabel
        // 
        this.spaceAfterLabel.AutoSize = true;
        this.spaceAfterLabel.Location = new System.Drawing.Point(6, 47);
        this.spaceAfterLabel.Name = "spaceAfterLabel";
        this.spaceAfterLabel.Size = new System.Drawing.Size(78, 15);
        this.spaceAfterLabel.TabIndex = 3;
        this.spaceAfterLabel.Text = "##SpaceAfter";
        // 
        // spaceAfterUpDown
        // 
        this.spaceAfterUpDown.AutoHeight = true;
        this.spaceAfterUpDown.BackColor = System.Drawing.SystemColors.Window;
        this.spaceAfterUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.spaceAfterUpDown.ButtonSize = 20;
        this.spaceAfterUpDown.DecimalPlaces = 2;
        this.spaceAfterUpDown.Increment = 1m;
        this.spaceAfterUpDown.IsPercentage = false;
        this.spaceAfterUpDown.Location = new System.Drawing.Point(130, 45);
        this.spaceAfterUpDown.Maximum = 10000m;
        this.spaceAfterUpDown.Minimum = 0m;
        this.spaceAfterUpDown.Name = "spaceAfterUpDown";
        this.spaceAfterUpDown.ShowBorder = true;
        this.spaceAfterUpDown.Size = new System.Drawing.Size(120, 22);
        this.spaceAfterUpDown.TabIndex = 4;
        this.spaceAfterUpDown.ThousandsSeparator = false;
        this.spaceAfterUpDown.UseDefaultTheme = true;
        this.spaceAfterUpDown.UseSystemTheme = true;
        this.spaceAfterUpDown.Value = 100m;
        this.spaceAfterUpDown.ValueChanged += new EventHandler(this.SpaceAfterUpDown_ValueChanged);
        // 
        // textStyleTabPage
        // 
        this.textStyleTabPage.Controls.Add(this.textStyleEditor);
        this.textStyleTabPage.Location = new System.Drawing.Point(4, 24);
        this.textStyleTabPage.Name = "textStyleTabPage";
        this.textStyleTabPage.Padding = new System.Windows.Forms.Padding(3);
        this.textStyleTabPage.Size = new System.Drawing.Size(419, 450);
        this.textStyleTabPage.TabIndex = 1;
        this.textStyleTabPage.Text = "##TextStyle";
        this.textStyleTabPage.UseVisualStyleBackColor = true;
        // 
        // textStyleEditor
        // 
        this.textStyleEditor.AutoScroll = true;
        this.textStyleEditor.Dock = DockStyle.Fill;
        this.textStyleEditor.Location = new System.Drawing.Point(3, 3);
        this.textStyleEditor.Name = "textStyleEditor";
        this.textStyleEditor.Size = new System.Drawing.Size(413, 444);
        this.textStyleEditor.TabIndex = 0;
        this.textStyleEditor.TextStyle = (TextStyle)resources.GetObject("textStyleEditor.TextStyle");
        this.textStyleEditor.WasChanged = false;
        this.textStyleEditor.TextStyleChanged += new EventHandler(this.TextStyleEditor_TextStyleChanged);
        // 
        // generalTabPage
        // 
        this.generalTabPage.Controls.Add(this.paragraphTypeGroupBox);
        this.generalTabPage.Controls.Add(this.numberingGroupBox);
        this.generalTabPage.Controls.Add(this.parAlignmentGroupBox);
        this.generalTabPage.Controls.Add(this.stopsGroupBox);
        this.generalTabPage.Controls.Add(this.spacingGroupBox);
        this.generalTabPage.Location = new System.Drawing.Point(4, 24);
        this.generalTabPage.Name = "generalTabPage";
        this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
        this.generalTabPage.Size = new System.Drawing.Size(419, 450);
        this.generalTabPage.TabIndex = 0;
        this.generalTabPage.Text = "##General";
        this.generalTabPage.UseVisualStyleBackColor = true;
        // 
        // numberingGroupBox
        // 
        this.numberingGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.numberingGroupBox.Controls.Add(this.numberingLevelLabel);
        this.numberingGroupBox.Controls.Add(this.numberingLevelNumericUpDown);
        this.numberingGroupBox.Location = new System.Drawing.Point(9, 286);
        this.numberingGroupBox.Name = "numberingGroupBox";
        this.numberingGroupBox.Size = new System.Drawing.Size(404, 53);
        this.numberingGroupBox.TabIndex = 4;
        this.numberingGroupBox.TabStop = false;
        this.numberingGroupBox.Text = "##Numbering";
        // 
        // numberingLevelLabel
        // 
        this.numberingLevelLabel.AutoSize = true;
        this.numberingLevelLabel.Location = new System.Drawing.Point(6, 24);
        this.numberingLevelLabel.Name = "numberingLevelLabel";
        this.numberingLevelLabel.Size = new System.Drawing.Size(48, 15);
        this.numberingLevelLabel.TabIndex = 2;
        this.numberingLevelLabel.Text = "##Level";
        // 
        // numberingLevelNumericUpDown
        // 
        this.numberingLevelNumericUpDown.AutoHeight = true;
        this.numberingLevelNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
        this.numberingLevelNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.numberingLevelNumericUpDown.ButtonSize = 20;
        this.numberingLevelNumericUpDown.DecimalPlaces = 0;
        this.numberingLevelNumericUpDown.Increment = 1m;
        this.numberingLevelNumericUpDown.IsPercentage = false;
        this.numberingLevelNumericUpDown.Location = new System.Drawing.Point(130, 22);
        this.numberingLevelNumericUpDown.Maximum = 10m;
        this.numberingLevelNumericUpDown.Minimum = 0m;
        this.numberingLevelNumericUpDown.Name = "numberingLevelNumericUpDown";
        this.numberingLevelNumericUpDown.ShowBorder = true;
        this.numberingLevelNumericUpDown.Size = new System.Drawing.Size(120, 22);
        this.numberingLevelNumericUpDown.TabIndex = 3;
        this.numberingLevelNumericUpDown.ThousandsSeparator = false;
        this.numberingLevelNumericUpDown.UseDefaultTheme = true;
        this.numberingLevelNumericUpDown.UseSystemTheme = true;
        this.numberingLevelNumericUpDown.Value = 0m;
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.generalTabPage);
        this.tabControl.Controls.Add(this.textStyleTabPage);
        this.tabControl.Dock = DockStyle.Fill;
        this.tabControl.Location = new System.Drawing.Point(0, 0);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(427, 478);
        this.tabControl.TabIndex = 1;
        // 
        // paragraphTypeGroupBox
        // 
        this.paragraphTypeGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.paragraphTypeGroupBox.Controls.Add(this.paragraphTypeComboBox);
        this.paragraphTypeGroupBox.Controls.Add(this.paragraphTypeLabel);
        this.paragraphTypeGroupBox.Location = new System.Drawing.Point(9, 345);
        this.paragraphTypeGroupBox.Name = "paragraphTypeGroupBox";
        this.paragraphTypeGroupBox.Size = new System.Drawing.Size(404, 53);
        this.paragraphTypeGroupBox.TabIndex = 5;
        this.paragraphTypeGroupBox.TabStop = false;
        this.paragraphTypeGroupBox.Text = "##Paragraph";
        // 
        // paragraphTypeLabel
        // 
        this.paragraphTypeLabel.AutoSize = true;
        this.paragraphTypeLabel.Location = new System.Drawing.Point(6, 24);
        this.paragraphTypeLabel.Name = "paragraphTypeLabel";
        this.paragraphTypeLabel.Size = new System.Drawing.Size(99, 15);
        this.paragraphTypeLabel.TabIndex = 2;
        this.paragraphTypeLabel.Text = "##ParagraphType";
        // 
        // paragraphTypeComboBox
        // 
        this.paragraphTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.paragraphTypeComboBox.AutoCompleteFromDropDown = false;
        this.paragraphTypeComboBox.AutoCompleteMode = AutoCompleteMode.None;
        this.paragraphTypeComboBox.AutoCompleteSource = AutoCompleteSource.None;
        this.paragraphTypeComboBox.AutoHeight = true;
        this.paragraphTypeComboBox.BackColor = System.Drawing.SystemColors.Window;
        this.paragraphTypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
        this.paragraphTypeComboBox.ButtonSize = 20;
        this.paragraphTypeComboBox.CustomItemDrawing = false;
        this.paragraphTypeComboBox.DataSource = null;
        this.paragraphTypeComboBox.DisplayMember = null;
        this.paragraphTypeComboBox.DropDownHeight = 0;
        this.paragraphTypeComboBox.DropDownKind = ComboBoxKind.DropDownList;
        this.paragraphTypeComboBox.DropDownWidth = 0;
        this.paragraphTypeComboBox.ItemCreationFunc = null;
        this.paragraphTypeComboBox.ItemHeight = null;
        this.paragraphTypeComboBox.ItemOffset = 3;
        this.paragraphTypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
        this.paragraphTypeComboBox.Localizer = null;
        this.paragraphTypeComboBox.Location = new System.Drawing.Point(130, 22);
        this.paragraphTypeComboBox.MaxDropDownItems = 10;
        this.paragraphTypeComboBox.MaxLength = 32767;
        this.paragraphTypeComboBox.Name = "paragraphTypeComboBox";
        this.paragraphTypeComboBox.SelectedIndex = -1;
        this.paragraphTypeComboBox.SelectedItem = null;
        this.paragraphTypeComboBox.SelectedListItem = null;
        this.paragraphTypeComboBox.SelectedValue = null;
        this.paragraphTypeComboBox.SelectionLength = 0;
        this.paragraphTypeComboBox.SelectionStart = 0;
        this.paragraphTypeComboBox.ShowBorder = true;
        this.paragraphTypeComboBox.Size = new System.Drawing.Size(268, 24);
        this.paragraphTypeComboBox.TabIndex = 4;
        this.paragraphTypeComboBox.UseDefaultTheme = true;
        this.paragraphTypeComboBox.UseSystemTheme = true;
        this.paragraphTypeComboBox.ValueMember = null;
        // 
        // ParagraphStyleEditor
        // 
        this.AutoScaleMode = AutoScaleMode.None;
        this.Controls.Add(this.tabControl);
        this.Name = "ParagraphStyleEditor";
        this.Size = new System.Drawing.Size(427, 478);
        this.parAlignmentGroupBox.ResumeLayout(false);
        this.parAlignmentGroupBox.PerformLayout();
        this.stopsGroupBox.ResumeLayout(false);
        this.stopsGroupBox.PerformLayout();
        ((ISupportInitialize)this.firstLineIndentUpDown).EndInit();
        ((ISupportInitialize)this.leftIndentUpDown).EndInit();
        ((ISupportInitialize)this.rightIndentUpDown).EndInit();
        this.spacingGroupBox.ResumeLayout(false);
        this.spacingGroupBox.PerformLayout();
        ((ISupportInitialize)this.lineSpacingUpDown).EndInit();
        ((ISupportInitialize)this.spaceBeforeUpDown).EndInit();
        ((ISupportInitialize)this.spaceAfterUpDown).EndInit();
        this.textStyleTabPage.ResumeLayout(false);
        this.generalTabPage.ResumeLayout(false);
        this.numberingGroupBox.ResumeLayout(false);
        this.numberingGroupBox.PerformLayout();
        ((ISupportInitialize)this.numberingLevelNumericUpDown).EndInit();
        this.tabControl.ResumeLayout(false);
        this.paragraphTypeGroupBox.ResumeLayout(false);
        this.paragraphTypeGroupBox.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
