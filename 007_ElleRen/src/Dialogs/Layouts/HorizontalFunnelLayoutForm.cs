/*
 * Shows a modal dialog that collects horizontal funnel layout settings and hands them to the
 * command processor as an argument array. RetrieveArguments shows the form. Clicking OK packs the
 * direction, the two offsets and the connector style into resultArguments before the dialog
 * closes. RetrieveArguments then copies them out, or returns null on cancel, and disposes the form
 * either way.
 */
using GarreTix.Controls.Base;
using ElleRen.Core.CommandProcessing;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems;
using ElleRen.Dialogs.Layouts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ElleRen.Core.IO;
using ElleRen.Core.Layouts;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.Dialogs.Layouts
{
    public class HorizontalFunnelLayoutForm : DialogForm, ICommandArgumentRetriever,
                                             GarreTix.Localization.ILocalizable
    {
        private ThemedNumericUpDown levelOffsetNumericUpDown;
        private Label levelOffsetLabel;
        private RadioButton leftToRightRadioButton;
        private RadioButton rightToLeftRadioButton;
        private GroupBox directionGroupBox;
        private Label siblingOffsetLabel;
        private ThemedNumericUpDown siblingOffsetNumericUpDown;
        private Button okButton;
        private Button cancelButton;
        private CheckBox convertConnectorsCheckBox;
        private ThemedComboBox connectorTypeComboBox;
        /// <summary>
        /// Stays empty until OK is clicked, and OkButton_Click replaces it wholesale rather than
        /// appending to it.
        /// </summary>
        private List<CommandArgument> resultArguments = new List<CommandArgument>();
        private IContainer components = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CommandArgument> ResultArguments
        {
            get { return resultArguments; }
            set { resultArguments = value; }
        }

        #region ILocalizable Members

        public override string LocalizedFormName
        {
            get { return "HorizontalFunnelLayoutForm"; }
        }

        #endregion

        /// <summary>
        /// InitializeComponent must run first because theming, localization and the combo binding
        /// all touch the controls it creates.
        /// </summary>
        public HorizontalFunnelLayoutForm()
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            ApplyLocalization();
            CommonUIPartsHelper.BindConnectorTypes(connectorTypeComboBox, LineStyle.EdgeAvoiding);
        }

        /// <summary>
        /// okButton has DialogResult.OK, so the form closes after this handler runs, and ShowDialog
        /// in RetrieveArguments returns only once resultArguments holds the new values.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            resultArguments = GetFormResult();
        }

        /// <summary>
        /// Consumers read these by position: direction flag, level offset, sibling offset,
        /// connector style. Neither radio button starts checked, so the flag is false if the user
        /// never picks one. Both offsets are bounded -1000 to 10000, default to 50 and 20, and are
        /// narrowed from decimal to float.
        /// </summary>
        private List<CommandArgument> GetFormResult()
        {
            var args = new List<CommandArgument>();
            args.Add(new CommandArgument(rightToLeftRadioButton.Checked));
            args.Add(new CommandArgument((float)levelOffsetNumericUpDown.Value));
            args.Add(new CommandArgument((float)siblingOffsetNumericUpDown.Value));
            args.Add(new CommandArgument(GetConnectorType()));

            return args;
        }
        /// <summary>
        /// With the checkbox cleared, the combo choice is ignored and Straight is returned.
        /// </summary>
        private LineStyle GetConnectorType()
        {
            if (convertConnectorsCheckBox.Checked)
                return connectorTypeComboBox.GetSelectedObjectItemValue<LineStyle>();
            else
                return LineStyle.Straight;
        }
        /// <summary>
        /// The finally block disposes the form, so an instance serves one call. Cancelling or
        /// closing returns null rather than an empty array.
        /// </summary>
        public CommandArgument[] RetrieveArguments(ApplicationCommandProcessor processor)
        {
            try
            {
                if (ShowDialog(processor.MainApplicationForm) == DialogResult.OK)
                    return resultArguments.ToArray();

                return null;
            }
            finally
            {
                Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.levelOffsetNumericUpDown = new ThemedNumericUpDown();
            this.levelOffsetLabel = new Label();
            this.leftToRightRadioButton = new RadioButton();
            this.rightToLeftRadioButton = new RadioButton();
            this.directionGroupBox = new GroupBox();
            this.siblingOffsetLabel = new Label();
            this.siblingOffsetNumericUpDown = new ThemedNumericUpDown();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.convertConnectorsCheckBox = new CheckBox();
            this.connectorTypeComboBox = new ThemedComboBox();
            ((ISupportInitialize)(this.levelOffsetNumericUpDown)).BeginInit();
            this.directionGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.siblingOffsetNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // levelOffsetNumericUpDown
            // 
            this.levelOffsetNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.levelOffsetNumericUpDown.Location = new Point(162, 88);
            this.levelOffsetNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.levelOffsetNumericUpDown.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.levelOffsetNumericUpDown.Name = "levelOffsetNumericUpDown";
            this.levelOffsetNumericUpDown.Size = new Size(120, 20);
            this.levelOffsetNumericUpDown.TabIndex = 2;
            this.levelOffsetNumericUpDown.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // levelOffsetLabel
            // 
            this.levelOffsetLabel.AutoSize = true;
            this.levelOffsetLabel.Location = new Point(12, 88);
            this.levelOffsetLabel.Name = "levelOffsetLabel";
            this.levelOffsetLabel.Size = new Size(75, 13);
            this.levelOffsetLabel.TabIndex = 1;
            this.levelOffsetLabel.Text = "##LevelOffset";
            // 
            // leftToRightRadioButton
            // 
            this.leftToRightRadioButton.AutoSize = true;
            this.leftToRightRadioButton.Location = new Point(6, 19);
            this.leftToRightRadioButton.Name = "leftToRightRadioButton";
            this.leftToRightRadioButton.Size = new Size(95, 17);
            this.leftToRightRadioButton.TabIndex = 0;
            this.leftToRightRadioButton.TabStop = true;
            this.leftToRightRadioButton.Text = "##LeftToRight";
            this.leftToRightRadioButton.UseVisualStyleBackColor = true;
            // 
            // rightToLeftRadioButton
            // 
            this.rightToLeftRadioButton.AutoSize = true;
            this.rightToLeftRadioButton.Location = new Point(6, 42);
            this.rightToLeftRadioButton.Name = "rightToLeftRadioButton";
            this.rightToLeftRadioButton.Size = new Size(95, 17);
            this.rightToLeftRadioButton.TabIndex = 1;
            this.rightToLeftRadioButton.TabStop = true;
            this.rightToLeftRadioButton.Text = "##RightToLeft";
            this.rightToLeftRadioButton.UseVisualStyleBackColor = true;
            // 
            // directionGroupBox
            // 
            this.directionGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.directionGroupBox.Controls.Add(this.leftToRightRadioButton);
            this.directionGroupBox.Controls.Add(this.rightToLeftRadioButton);
            this.directionGroupBox.Location = new Point(12, 12);
            this.directionGroupBox.Name = "directionGroupBox";
            this.directionGroupBox.Size = new Size(271, 68);
            this.directionGroupBox.TabIndex = 0;
            this.directionGroupBox.TabStop = false;
            this.directionGroupBox.Text = "##Direction";
            // 
            // siblingOffsetLabel
            // 
            this.siblingOffsetLabel.AutoSize = true;
            this.siblingOffsetLabel.Location = new Point(12, 114);
            this.siblingOffsetLabel.Name = "siblingOffsetLabel";
            this.siblingOffsetLabel.Size = new Size(80, 13);
            this.siblingOffsetLabel.TabIndex = 3;
            this.siblingOffsetLabel.Text = "##SiblingOffset";
            // 
            // siblingOffsetNumericUpDown
            // 
            this.siblingOffsetNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.siblingOffsetNumericUpDown.Location = new Point(162, 114);
            this.siblingOffsetNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.siblingOffsetNumericUpDown.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.siblingOffsetNumericUpDown.Name = "siblingOffsetNumericUpDown";
            this.siblingOffsetNumericUpDown.Size = new Size(120, 20);
            this.siblingOffsetNumericUpDown.TabIndex = 4;
            this.siblingOffsetNumericUpDown.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(127, 182);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(208, 182);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // convertConnectorsCheckBox
            // 
            this.convertConnectorsCheckBox.AutoSize = true;
            this.convertConnectorsCheckBox.Checked = true;
            this.convertConnectorsCheckBox.CheckState = CheckState.Checked;
            this.convertConnectorsCheckBox.Location = new Point(12, 140);
            this.convertConnectorsCheckBox.Name = "convertConnectorsCheckBox";
            this.convertConnectorsCheckBox.Size = new Size(131, 17);
            this.convertConnectorsCheckBox.TabIndex = 5;
            this.convertConnectorsCheckBox.Text = "##ConvertConnectors";
            this.convertConnectorsCheckBox.UseVisualStyleBackColor = true;
            // 
            // connectorTypeComboBox
            // 
            this.connectorTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.connectorTypeComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.connectorTypeComboBox.Location = new Point(162, 138);
            this.connectorTypeComboBox.Name = "connectorTypeComboBox";
            this.connectorTypeComboBox.Size = new Size(121, 21);
            this.connectorTypeComboBox.TabIndex = 6;
            // 
            // HorizontalFunnelLayoutForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(295, 217);
            this.Controls.Add(this.convertConnectorsCheckBox);
            this.Controls.Add(this.connectorTypeComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.siblingOffsetLabel);
            this.Controls.Add(this.siblingOffsetNumericUpDown);
            this.Controls.Add(this.directionGroupBox);
            this.Controls.Add(this.levelOffsetLabel);
            this.Controls.Add(this.levelOffsetNumericUpDown);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "HorizontalFunnelLayoutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FunnelLayoutForm";
            ((ISupportInitialize)(this.levelOffsetNumericUpDown)).EndInit();
            this.directionGroupBox.ResumeLayout(false);
            this.directionGroupBox.PerformLayout();
            ((ISupportInitialize)(this.siblingOffsetNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
