/*
 * A modal dialog that collects force-directed layout settings and returns them as command
 * arguments. The constructor builds the controls, applies scaling, theme and localization, and
 * then fills the connector combo. Clicking OK copies the control values into resultArguments.
 * RetrieveArguments shows the dialog and returns that list only if the result is OK. It always
 * disposes the form afterwards, so each instance can be shown only once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Dialogs.Layouts;

/// <summary>
/// Represents a dialog form that collects parameters for force-directed layout generation.
/// </summary>
public class ForceDirectedLayoutForm : DialogForm, ICommandArgumentRetriever, ILocalizable {
    private ThemedNumericUpDown dampingNumericUpDown;
    private Label dampingLabel;
    private Label springLengthLabel;
    private ThemedNumericUpDown springLengthNumericUpDown;
    private Button okButton;
    private Button cancelButton;
    private Label attractionLabel;
    private ThemedNumericUpDown attractionNumericUpDown;
    private Label repulsionLabel;
    private ThemedNumericUpDown repulsionNumericUpDown;
    private Label iterationsLabel;
    private ThemedNumericUpDown iterationsNumericUpDown;
    private ThemedComboBox connectorTypeComboBox;
    private CheckBox convertConnectorsCheckBox;

    /// <summary>
    /// Initializes a new instance of the <see cref="ForceDirectedLayoutForm"/> class.
    /// </summary>
    public ForceDirectedLayoutForm() {
        InitializeComponent();
        InitializeScalingAndTheme();
        ApplyLocalization();
        CommonUIPartsHelper.BindConnectorTypes(this.connectorTypeComboBox, ElleRen.Core.DiagramItems.LineStyle.Curved);
    }

    /// <summary>
    /// Gets or sets the command arguments returned by the form when the user confirms the dialog.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<CommandArgument> ResultArguments {
        get => resultArguments;
        set => resultArguments = value;
    }

    /// <summary>
    /// This property specifies the name of the class used in the localization mechanism.
    /// </summary>
    public override string LocalizedFormName {
        get { return "ForceDirectedLayoutForm"; }
    }

    private List<CommandArgument> resultArguments = new List<CommandArgument>();

    private System.ComponentModel.IContainer components = null;

    private void OkButton_Click(object sender, EventArgs e) {
        // This runs before the dialog closes, because okButton's DialogResult is OK. The values
        // must be captured here, while the controls still exist.
        this.resultArguments = GetFormResult();
    }

    private List<CommandArgument> GetFormResult() {
        var result = new List<CommandArgument>();

        // The positional order is the contract with the command: iterations as an int, then spring
        // length, attraction, repulsion and damping as floats, then a LineStyle. The
        // decimal-to-int cast truncates, but the iterations control has no decimal places and
        // ranges from 1 to 10000.
        result.Add(new CommandArgument((int)this.iterationsNumericUpDown.Value));
        result.Add(new CommandArgument((float)this.springLengthNumericUpDown.Value));
        result.Add(new CommandArgument((float)this.attractionNumericUpDown.Value));
        result.Add(new CommandArgument((float)this.repulsionNumericUpDown.Value));
        result.Add(new CommandArgument((float)this.dampingNumericUpDown.Value));
        result.Add(new CommandArgument(this.GetConnectorType()));

        return result;
    }

    private ElleRen.Core.DiagramItems.LineStyle GetConnectorType() {
        // When the box is unchecked, the combo selection is ignored and Simple is returned.
        if (this.convertConnectorsCheckBox.Checked) {
            return this.connectorTypeComboBox.GetSelectedObjectItemValue<ElleRen.Core.DiagramItems.LineStyle>();
        }
        return ElleRen.Core.DiagramItems.LineStyle.Simple;
    }

    /// <summary>
    /// Collects command arguments from the user for the current command.
    /// </summary>
    /// <param name="processor">The command processor associated with the current command.</param>
    /// <returns>The collected command arguments, or <see langword="null"/> when input was cancelled.</returns>
    public CommandArgument[] RetrieveArguments(ApplicationCommandProcessor processor) {
        try {
            this.Owner = processor.MainApplicationForm as Form;
            // Cancel, Escape or closing the window returns null instead of an empty array.
            return ShowDialog() == DialogResult.OK ? this.resultArguments.ToArray() : null;
        } finally {
            // This runs in finally, so the form is disposed even if ShowDialog throws, and a new
            // instance is needed for every call.
            Dispose();
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

        /// <summary>
        /// Each decimal(int[]) uses its last element as a scale. For example, {85,0,0,131072} has
        /// scale 2 and gives a damping default of 0.85, with a step of 0.01 and a range of 0 to 10.
        /// Attraction {3,0,0,65536} has scale 1 and gives 0.3, within 0 to 2.
        /// </summary>
        private void InitializeComponent() {
            this.dampingNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.dampingLabel = new System.Windows.Forms.Label();
            this.springLengthLabel = new System.Windows.Forms.Label();
            this.springLengthNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.attractionLabel = new System.Windows.Forms.Label();
            this.attractionNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.repulsionLabel = new System.Windows.Forms.Label();
            this.repulsionNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.iterationsLabel = new System.Windows.Forms.Label();
            this.iterationsNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.connectorTypeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.convertConnectorsCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dampingNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.springLengthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attractionNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repulsionNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iterationsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            //
            // dampingNumericUpDown
            //
            this.dampingNumericUpDown.DecimalPlaces = 3;
            this.dampingNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.dampingNumericUpDown.Location = new System.Drawing.Point(153, 90);
            this.dampingNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.dampingNumericUpDown.Name = "dampingNumericUpDown";
            this.dampingNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.dampingNumericUpDown.TabIndex = 7;
            this.dampingNumericUpDown.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            //
            // dampingLabel
            //
            this.dampingLabel.AutoSize = true;
            this.dampingLabel.Location = new System.Drawing.Point(12, 92);
            this.dampingLabel.Name = "dampingLabel";
            this.dampingLabel.Size = new System.Drawing.Size(63, 13);
            this.dampingLabel.TabIndex = 6;
            this.dampingLabel.Text = "##Damping";
            //
            // springLengthLabel
            //
            this.springLengthLabel.AutoSize = true;
            this.springLengthLabel.Location = new System.Drawing.Point(12, 118);
            this.springLengthLabel.Name = "springLengthLabel";
            this.springLengthLabel.Size = new System.Drawing.Size(84, 13);
            this.springLengthLabel.TabIndex = 8;
            this.springLengthLabel.Text = "##SpringLength";
            //
            // springLengthNumericUpDown
            //
            this.springLengthNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.springLengthNumericUpDown.Location = new System.Drawing.Point(153, 116);
            this.springLengthNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.springLengthNumericUpDown.Name = "springLengthNumericUpDown";
            this.springLengthNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.springLengthNumericUpDown.TabIndex = 9;
            this.springLengthNumericUpDown.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            //
            // okButton
            //
            this.okButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(127, 187);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 12;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            //
            // cancelButton
            //
            this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(208, 187);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 13;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            //
            // attractionLabel
            //
            this.attractionLabel.AutoSize = true;
            this.attractionLabel.Location = new System.Drawing.Point(12, 40);
            this.attractionLabel.Name = "attractionLabel";
            this.attractionLabel.Size = new System.Drawing.Size(66, 13);
            this.attractionLabel.TabIndex = 2;
            this.attractionLabel.Text = "##Attraction";
            //
            // attractionNumericUpDown
            //
            this.attractionNumericUpDown.DecimalPlaces = 3;
            this.attractionNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.attractionNumericUpDown.Location = new System.Drawing.Point(153, 38);
            this.attractionNumericUpDown.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.attractionNumericUpDown.Name = "attractionNumericUpDown";
            this.attractionNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.attractionNumericUpDown.TabIndex = 3;
            this.attractionNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
            //
            // repulsionLabel
            //
            this.repulsionLabel.AutoSize = true;
            this.repulsionLabel.Location = new System.Drawing.Point(12, 66);
            this.repulsionLabel.Name = "repulsionLabel";
            this.repulsionLabel.Size = new System.Drawing.Size(68, 13);
            this.repulsionLabel.TabIndex = 4;
            this.repulsionLabel.Text = "##Repulsion";
            //
            // repulsionNumericUpDown
            //
            this.repulsionNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.repulsionNumericUpDown.Location = new System.Drawing.Point(153, 64);
            this.repulsionNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.repulsionNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repulsionNumericUpDown.Name = "repulsionNumericUpDown";
            this.repulsionNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.repulsionNumericUpDown.TabIndex = 5;
            this.repulsionNumericUpDown.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            //
            // iterationsLabel
            //
            this.iterationsLabel.AutoSize = true;
            this.iterationsLabel.Location = new System.Drawing.Point(12, 14);
            this.iterationsLabel.Name = "iterationsLabel";
            this.iterationsLabel.Size = new System.Drawing.Size(64, 13);
            this.iterationsLabel.TabIndex = 0;
            this.iterationsLabel.Text = "##Iterations";
            //
            // iterationsNumericUpDown
            //
            this.iterationsNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.iterationsNumericUpDown.Location = new System.Drawing.Point(153, 12);
            this.iterationsNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.iterationsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.iterationsNumericUpDown.Name = "iterationsNumericUpDown";
            this.iterationsNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.iterationsNumericUpDown.TabIndex = 1;
            this.iterationsNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            //
            // connectorTypeComboBox
            //
            this.connectorTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.connectorTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.connectorTypeComboBox.Location = new System.Drawing.Point(152, 142);
            this.connectorTypeComboBox.Name = "connectorTypeComboBox";
            this.connectorTypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.connectorTypeComboBox.TabIndex = 11;
            //
            // convertConnectorsCheckBox
            //
            this.convertConnectorsCheckBox.AutoSize = true;
            this.convertConnectorsCheckBox.Checked = true;
            this.convertConnectorsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.convertConnectorsCheckBox.Location = new System.Drawing.Point(12, 144);
            this.convertConnectorsCheckBox.Name = "convertConnectorsCheckBox";
            this.convertConnectorsCheckBox.Size = new System.Drawing.Size(131, 17);
            this.convertConnectorsCheckBox.TabIndex = 10;
            this.convertConnectorsCheckBox.Text = "##ConvertConnectors";
            this.convertConnectorsCheckBox.UseVisualStyleBackColor = true;
            //
            // ForceDirectedLayoutForm
            //
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(295, 222);
            this.Controls.Add(this.convertConnectorsCheckBox);
            this.Controls.Add(this.connectorTypeComboBox);
            this.Controls.Add(this.iterationsLabel);
            this.Controls.Add(this.iterationsNumericUpDown);
            this.Controls.Add(this.repulsionLabel);
            this.Controls.Add(this.repulsionNumericUpDown);
            this.Controls.Add(this.attractionLabel);
            this.Controls.Add(this.attractionNumericUpDown);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.springLengthLabel);
            this.Controls.Add(this.springLengthNumericUpDown);
            this.Controls.Add(this.dampingLabel);
            this.Controls.Add(this.dampingNumericUpDown);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ForceDirectedLayoutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ForceDirectedLayoutForm";
            ((System.ComponentModel.ISupportInitialize)(this.dampingNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.springLengthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attractionNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repulsionNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iterationsNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
