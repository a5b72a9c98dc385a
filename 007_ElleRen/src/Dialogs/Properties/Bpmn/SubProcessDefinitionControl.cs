/*
 * Shows a BPMN sub-process's settings in a WinForms properties page and turns edits back into
 * model commands. The constructor builds the controls, localizes them, fills the ordering list and
 * links the nested loop control back to this page. LoadElement copies the sub-process's values
 * into the controls and hands the sub-process to the nested loop control. GetSaveCommand reads the
 * controls back into one combined command. Every change handler reports the edit through
 * FieldValueChanged, and the diagram-element overloads defer to the model element.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn;

/// <summary>
/// Properties page for a BPMN sub-process.
/// </summary>
public class SubProcessDefinitionControl : PropertiesEditorPage, ILocalizable
{
    /// <summary>
    /// Set by ApplyLocalization and used by InitializeComboBoxes, so it must be assigned before the
    /// combo items are built.
    /// </summary>
    private SpecializedLocalizer localizer;
    private System.Windows.Forms.CheckBox isForCompensationCheckBox;
    private System.Windows.Forms.Label startQuantityLabel;
    private GarreTix.Controls.ThemedControls.ThemedNumericUpDown startQuantityNumericUpDown;
    private System.Windows.Forms.Label completionQuantityLabel;
    private GarreTix.Controls.ThemedControls.ThemedNumericUpDown completionQuantityNumericUpDown;
    private System.Windows.Forms.GroupBox adHocGroupBox;
    private System.Windows.Forms.CheckBox adHocCheckBox;
    private System.Windows.Forms.Label completionConditionLabel;
    private GarreTix.Controls.ThemedControls.ThemedTextBox completionConditionTextBox;
    private GarreTix.Controls.ThemedControls.ThemedComboBox orderingComboBox;
    private System.Windows.Forms.Label orderingLabel;
    private System.Windows.Forms.CheckBox cancelRemainingInstancesCheckBox;
    private System.Windows.Forms.GroupBox loopGroupBox;
    private LoopCharacteristicsControl loopCharacteristicsControl;

    public string LocalizedFormName
    {
        get { return "SubProcessDefinitionControl"; }
    }

    private System.ComponentModel.IContainer components = null;

    public SubProcessDefinitionControl(IPropertiesDialog form, Core.Projecting.Project project)
        : base(form, project)
    {
        InitializeComponent();
        ApplyLocalization();
        // Must run after ApplyLocalization, because each LocalizedComboItem is given the
        // localizer, which is null until then.
        InitializeComboBoxes();
        // Set after InitializeComponent, which assigns null to ParentEditor; running it earlier
        // would have that value overwritten.
        loopCharacteristicsControl.ParentEditor = this;
    }

    private void InitializeComboBoxes()
    {
        // Clearing first keeps the two items from being added twice if this runs again.
        orderingComboBox.Clear();

        // Each item carries an AdHocOrdering value; LoadElement selects an item by that value and
        // GetSaveCommand reads it back.
        orderingComboBox.AddItem(
            new LocalizedComboItem(localizer, "Parallel", AdHocOrdering.Parallel));
        orderingComboBox.AddItem(
            new LocalizedComboItem(localizer, "Sequential", AdHocOrdering.Sequential));
    }

    /// <summary>
    /// Applies localization to the object.
    /// </summary>
    /// <returns>The localizer for this form.</returns>
    public SpecializedLocalizer ApplyLocalization()
    {
        localizer = Localizer.Instance.GetControlLocalizer(this);
        localizer.AutoLocalizeControl(this);

        return localizer;
    }

    protected override bool LoadElement(IConcreteDiagramElement item)
    {
        // A diagram element is loaded through its model element, so both overloads fill the same
        // controls.
        return LoadElement(item.ModelElement);
    }

    protected override bool LoadElement(IModelElement item)
    {
        // Any item that is not a BpmnSubProcess makes this cast throw InvalidCastException.
        BpmnSubProcess subprocess = (BpmnSubProcess)item;

        // Each assignment can raise its control's change handler, so loading may itself call
        // FieldValueChanged.
        completionConditionTextBox.Text = subprocess.CompletionCondition;
        startQuantityNumericUpDown.Value = subprocess.StartQuantity;
        completionQuantityNumericUpDown.Value = subprocess.CompletionQuantity;
        isForCompensationCheckBox.Checked = subprocess.IsForCompensation;
        adHocCheckBox.Checked = subprocess.IsAdHocProcess;
        cancelRemainingInstancesCheckBox.Checked = subprocess.CancelRemainingInstances;
        orderingComboBox.SetSelectedObjectItemValue(subprocess.Ordering);

        // The nested control keeps the sub-process and its loop characteristics; GetSaveCommand
        // later reads Characteristics back from it.
        loopCharacteristicsControl.Owner = subprocess;
        loopCharacteristicsControl.Characteristics = subprocess.LoopCharacteristics;

        return true;
    }

    /// <summary>
    /// Saving goes through the model-element overload instead.
    /// </summary>
    public override Command GetSaveCommand(ref IConcreteDiagramElement item)
    {
        // Sub-process always works off the model.
        return null;
    }

    public override Command GetSaveCommand(ref IModelElement item)
    {
        BpmnSubProcess subprocess = (BpmnSubProcess)item;

        // All eight commands are built every time, whether or not a value was edited.
        List<Command> commands = new List<Command>();

        commands.Add(new SetActivityForCompensationCommand(subprocess, isForCompensationCheckBox.Checked));
        commands.Add(new SetAdHocSubProcessCommand(subprocess, adHocCheckBox.Checked));
        commands.Add(new SetCancelRemainingInstancesCommand(subprocess, cancelRemainingInstancesCheckBox.Checked));
        commands.Add(new SetCompletionConditionCommand(subprocess, completionConditionTextBox.Text));
        // The selected item's stored value is read back as an AdHocOrdering.
        commands.Add(new SetAdHocOrderingCommand(subprocess, orderingComboBox.GetSelectedObjectItemValue<AdHocOrdering>()));
        // Casting the decimal to int drops any fraction; the designer caps Maximum at
        // int.MaxValue, so values up to that cap fit in an int.
        commands.Add(new SetActivityStartQuantityCommand(subprocess, (int)startQuantityNumericUpDown.Value));
        commands.Add(new SetActivityCompletionQuantityCommand(subprocess, (int)completionQuantityNumericUpDown.Value));
        commands.Add(new SetLoopCharacteristicsCommand(subprocess, loopCharacteristicsControl.Characteristics));

        // Wrapping the commands in one CombinedCommand named "SetSubProcessProperties" returns
        // every setting as a single command.
        return new CombinedCommand("SetSubProcessProperties", commands);
    }

    private void orderingComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Every change handler here does only this, so any edit to a control reports through the
        // same call.
        FieldValueChanged();
    }

    private void startQuantityNumericUpDown_ValueChanged(object sender, System.EventArgs e)
    {
        FieldValueChanged();
    }

    private void completionQuantityNumericUpDown_ValueChanged(object sender, System.EventArgs e)
    {
        FieldValueChanged();
    }

    private void isForCompensationCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
        FieldValueChanged();
    }

    private void adHocCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
        FieldValueChanged();
    }

    private void cancelRemainingInstancesCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
        FieldValueChanged();
    }

    private void completionConditionTextBox_TextChanged(object sender, System.EventArgs e)
    {
        FieldValueChanged();
    }

    #region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // The components container is disposed only on explicit disposal and only when it was
        // created.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.isForCompensationCheckBox = new System.Windows.Forms.CheckBox();
        this.startQuantityLabel = new System.Windows.Forms.Label();
        this.startQuantityNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
        this.completionQuantityLabel = new System.Windows.Forms.Label();
        this.completionQuantityNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
        this.adHocGroupBox = new System.Windows.Forms.GroupBox();
        this.orderingComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
        this.orderingLabel = new System.Windows.Forms.Label();
        this.completionConditionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
        this.cancelRemainingInstancesCheckBox = new System.Windows.Forms.CheckBox();
        this.adHocCheckBox = new System.Windows.Forms.CheckBox();
        this.completionConditionLabel = new System.Windows.Forms.Label();
        this.loopGroupBox = new System.Windows.Forms.GroupBox();
        this.loopCharacteristicsControl = new LoopCharacteristicsControl();
        ((System.ComponentModel.ISupportInitialize)(this.startQuantityNumericUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.completionQuantityNumericUpDown)).BeginInit();
        this.adHocGroupBox.SuspendLayout();
        this.loopGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // isForCompensationCheckBox
        // 
        this.isForCompensationCheckBox.AutoSize = true;
        this.isForCompensationCheckBox.Location = new System.Drawing.Point(6, 55);
        this.isForCompensationCheckBox.Name = "isForCompensationCheckBox";
        this.isForCompensationCheckBox.Size = new System.Drawing.Size(130, 17);
        this.isForCompensationCheckBox.TabIndex = 4;
        this.isForCompensationCheckBox.Text = "##IsForCompensation";
        this.isForCompensationCheckBox.UseVisualStyleBackColor = true;
        this.isForCompensationCheckBox.CheckedChanged += new System.EventHandler(this.isForCompensationCheckBox_CheckedChanged);
        // 
        // startQuantityLabel
        // 
        this.startQuantityLabel.AutoSize = true;
        this.startQuantityLabel.Location = new System.Drawing.Point(3, 5);
        this.startQuantityLabel.Name = "startQuantityLabel";
        this.startQuantityLabel.Size = new System.Drawing.Size(82, 13);
        this.startQuantityLabel.TabIndex = 0;
        this.startQuantityLabel.Text = "##StartQuantity";
        // 
        // startQuantityNumericUpDown
        // 
        this.startQuantityNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.startQuantityNumericUpDown.Location = new System.Drawing.Point(133, 3);
        this.startQuantityNumericUpDown.Maximum = new decimal(new int[] {
            int.MaxValue,
            0,
            0,
            0});
        this.startQuantityNumericUpDown.Name = "startQuantityNumericUpDown";
        this.startQuantityNumericUpDown.Size = new System.Drawing.Size(279, 20);
        this.startQuantityNumericUpDown.TabIndex = 1;
        this.startQuantityNumericUpDown.ValueChanged += new System.EventHandler(this.startQuantityNumericUpDown_ValueChanged);
        // 
        // completionQuantityLabel
        // 
        this.completionQuantityLabel.AutoSize = true;
        this.completionQuantityLabel.Location = new System.Drawing.Point(3, 31);
        this.completionQuantityLabel.Name = "completionQuantityLabel";
        this.completionQuantityLabel.Size = new System.Drawing.Size(112, 13);
        this.completionQuantityLabel.TabIndex = 2;
        this.completionQuantityLabel.Text = "##CompletionQuantity";
        // 
        // completionQuantityNumericUpDown
        // 
        this.completionQuantityNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.completionQuantityNumericUpDown.Location = new System.Drawing.Point(133, 29);
        this.completionQuantityNumericUpDown.Maximum = new decimal(new int[] {
            int.MaxValue,
            0,
            0,
            0});
        this.completionQuantityNumericUpDown.Name = "completionQuantityNumericUpDown";
        this.completionQuantityNumericUpDown.Size = new System.Drawing.Size(279, 20);
        this.completionQuantityNumericUpDown.TabIndex = 3;
        this.completionQuantityNumericUpDown.ValueChanged += new System.EventHandler(this.completionQuantityNumericUpDown_ValueChanged);
        // 
        // adHocGroupBox
        // 
        this.adHocGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.adHocGroupBox.Controls.Add(this.orderingComboBox);
        this.adHocGroupBox.Controls.Add(this.orderingLabel);
        this.adHocGroupBox.Controls.Add(this.completionConditionTextBox);
        this.adHocGroupBox.Controls.Add(this.cancelRemainingInstancesCheckBox);
        this.adHocGroupBox.Controls.Add(this.adHocCheckBox);
        this.adHocGroupBox.Controls.Add(this.completionConditionLabel);
        this.adHocGroupBox.Location = new System.Drawing.Point(3, 78);
        this.adHocGroupBox.Name = "adHocGroupBox";
        this.adHocGroupBox.Size = new System.Drawing.Size(409, 194);
        this.adHocGroupBox.TabIndex = 5;
        this.adHocGroupBox.TabStop = false;
        this.adHocGroupBox.Text = "##AdHoc";
        // 
        // orderingComboBox
        // 
        this.orderingComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.orderingComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.ComboBoxList;
        this.orderingComboBox.Location = new System.Drawing.Point(130, 167);
        this.orderingComboBox.Name = "orderingComboBox";
        this.orderingComboBox.Size = new System.Drawing.Size(273, 21);
        this.orderingComboBox.TabIndex = 5;
        this.orderingComboBox.SelectedIndexChanged += new System.EventHandler(this.orderingComboBox_SelectedIndexChanged);
        // 
        // orderingLabel
        // 
        this.orderingLabel.AutoSize = true;
        this.orderingLabel.Location = new System.Drawing.Point(6, 170);
        this.orderingLabel.Name = "orderingLabel";
        this.orderingLabel.Size = new System.Drawing.Size(61, 13);
        this.orderingLabel.TabIndex = 4;
        this.orderingLabel.Text = "##Ordering";
        // 
        // completionConditionTextBox
        // 
        this.completionConditionTextBox.AcceptsReturn = true;
        this.completionConditionTextBox.AcceptsTab = true;
        this.completionConditionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.completionConditionTextBox.Location = new System.Drawing.Point(6, 55);
        this.completionConditionTextBox.Multiline = true;
        this.completionConditionTextBox.Name = "completionConditionTextBox";
        this.completionConditionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.completionConditionTextBox.Size = new System.Drawing.Size(397, 83);
        this.completionConditionTextBox.TabIndex = 2;
        this.completionConditionTextBox.TextChanged += new System.EventHandler(this.completionConditionTextBox_TextChanged);
        // 
        // cancelRemainingInstancesCheckBox
        // 
        this.cancelRemainingInstancesCheckBox.AutoSize = true;
        this.cancelRemainingInstancesCheckBox.Location = new System.Drawing.Point(6, 144);
        this.cancelRemainingInstancesCheckBox.Name = "cancelRemainingInstancesCheckBox";
        this.cancelRemainingInstancesCheckBox.Size = new System.Drawing.Size(169, 17);
        this.cancelRemainingInstancesCheckBox.TabIndex = 3;
        this.cancelRemainingInstancesCheckBox.Text = "##CancelRemainingInstances";
        this.cancelRemainingInstancesCheckBox.UseVisualStyleBackColor = true;
        this.cancelRemainingInstancesCheckBox.CheckedChanged += new System.EventHandler(this.cancelRemainingInstancesCheckBox_CheckedChanged);
        // 
        // adHocCheckBox
        // 
        this.adHocCheckBox.AutoSize = true;
        this.adHocCheckBox.Location = new System.Drawing.Point(6, 19);
        this.adHocCheckBox.Name = "adHocCheckBox";
        this.adHocCheckBox.Size = new System.Drawing.Size(104, 17);
        this.adHocCheckBox.TabIndex = 0;
        this.adHocCheckBox.Text = "##AdHocCheck";
        this.adHocCheckBox.UseVisualStyleBackColor = true;
        this.adHocCheckBox.CheckedChanged += new System.EventHandler(this.adHocCheckBox_CheckedChanged);
        // 
        // completionConditionLabel
        // 
        this.completionConditionLabel.AutoSize = true;
        this.completionConditionLabel.Location = new System.Drawing.Point(6, 39);
        this.completionConditionLabel.Name = "completionConditionLabel";
        this.completionConditionLabel.Size = new System.Drawing.Size(117, 13);
        this.completionConditionLabel.TabIndex = 1;
        this.completionConditionLabel.Text = "##CompletionCondition";
        // 
        // loopGroupBox
        // 
        this.loopGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.loopGroupBox.Controls.Add(this.loopCharacteristicsControl);
        this.loopGroupBox.Location = new System.Drawing.Point(3, 278);
        this.loopGroupBox.Name = "loopGroupBox";
        this.loopGroupBox.Size = new System.Drawing.Size(409, 193);
        this.loopGroupBox.TabIndex = 6;
        this.loopGroupBox.TabStop = false;
        this.loopGroupBox.Text = "##Loop";
        // 
        // loopCharacteristicsControl
        // 
        this.loopCharacteristicsControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.loopCharacteristicsControl.Location = new System.Drawing.Point(3, 16);
        this.loopCharacteristicsControl.Name = "loopCharacteristicsControl";
        this.loopCharacteristicsControl.ParentEditor = null;
        this.loopCharacteristicsControl.Size = new System.Drawing.Size(403, 174);
        this.loopCharacteristicsControl.TabIndex = 0;
        // 
        // SubProcessDefinitionControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.AutoScroll = true;
        this.Controls.Add(this.loopGroupBox);
        this.Controls.Add(this.adHocGroupBox);
        this.Controls.Add(this.isForCompensationCheckBox);
        this.Controls.Add(this.startQuantityLabel);
        this.Controls.Add(this.startQuantityNumericUpDown);
        this.Controls.Add(this.completionQuantityLabel);
        this.Controls.Add(this.completionQuantityNumericUpDown);
        this.Name = "SubProcessDefinitionControl";
        this.Size = new System.Drawing.Size(415, 480);
        ((System.ComponentModel.ISupportInitialize)(this.startQuantityNumericUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.completionQuantityNumericUpDown)).EndInit();
        this.adHocGroupBox.ResumeLayout(false);
        this.adHocGroupBox.PerformLayout();
        this.loopGroupBox.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
