/*
 * A settings tab for editing a wireframing diagram's minimum and maximum width with two numeric
 * spinners. The constructor builds and localizes the controls, then copies the diagram's current
 * widths into the spinners. GetSaveCommand reads the spinners back and wraps them in a command
 * instead of writing to the diagram directly.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.Diagrams.Wireframing;
using ElleRen.Core.Commands.PropertiesCommands;

namespace ElleRen.Dialogs.Diagrams.TabPages
{
    public class WireframeDiagramControl : UserControl, ILocalizable, ISaveableControl
    {
        private WireframingDiagram diagram;
        private Label minWidthLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown minWidthNumericUpDown;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown maxWidthNumericUpDown;
        private Label maxWidthLabel;

        public string LocalizedFormName
        {
            get { return "WireframeDiagramControl"; }
        }

        private System.ComponentModel.IContainer components = null;

        public WireframeDiagramControl(WireframingDiagram diagram)
        {
            InitializeComponent();
            ApplyLocalization();

            this.diagram = diagram;

            // Must follow the diagram assignment, because BindData reads both widths from it.
            BindData();
        }

        private void BindData()
        {
            minWidthNumericUpDown.Value = diagram.MinimumWidth;
            maxWidthNumericUpDown.Value = diagram.MaximumWidth;
        }

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        #endregion

        #region ISaveableControl Members

        public GarreTix.Common.Commands.Command GetSaveCommand()
        {
            // Both spinners allow whole numbers from 0 to 10000 only, so the int casts keep the
            // value unchanged.
            return new SetWireframingDiagramPropertiesCommand(
                diagram,
                (int)minWidthNumericUpDown.Value,
                (int)maxWidthNumericUpDown.Value);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            minWidthLabel = new Label();
            minWidthNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            maxWidthNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            maxWidthLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(minWidthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(maxWidthNumericUpDown)).BeginInit();
            SuspendLayout();
            // 
            // minWidthLabel
            // 
            minWidthLabel.AutoSize = true;
            minWidthLabel.Location = new Point(0, 7);
            minWidthLabel.Name = "minWidthLabel";
            minWidthLabel.Size = new Size(74, 15);
            minWidthLabel.TabIndex = 1;
            minWidthLabel.Text = "##MinWidth";
            // 
            // minWidthNumericUpDown
            // 
            minWidthNumericUpDown.AutoHeight = true;
            minWidthNumericUpDown.BackColor = SystemColors.Window;
            minWidthNumericUpDown.BorderColor = SystemColors.WindowFrame;
            minWidthNumericUpDown.ButtonSize = 20;
            minWidthNumericUpDown.DecimalPlaces = 0;
            minWidthNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            minWidthNumericUpDown.IsPercentage = false;
            minWidthNumericUpDown.Location = new Point(105, 3);
            minWidthNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            minWidthNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            minWidthNumericUpDown.Name = "minWidthNumericUpDown";
            minWidthNumericUpDown.ShowBorder = true;
            minWidthNumericUpDown.Size = new Size(113, 22);
            minWidthNumericUpDown.TabIndex = 2;
            minWidthNumericUpDown.ThousandsSeparator = false;
            minWidthNumericUpDown.UseDefaultTheme = true;
            minWidthNumericUpDown.UseSystemTheme = true;
            minWidthNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // maxWidthNumericUpDown
            // 
            maxWidthNumericUpDown.AutoHeight = true;
            maxWidthNumericUpDown.BackColor = SystemColors.Window;
            maxWidthNumericUpDown.BorderColor = SystemColors.WindowFrame;
            maxWidthNumericUpDown.ButtonSize = 20;
            maxWidthNumericUpDown.DecimalPlaces = 0;
            maxWidthNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            maxWidthNumericUpDown.IsPercentage = false;
            maxWidthNumericUpDown.Location = new Point(105, 31);
            maxWidthNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            maxWidthNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            maxWidthNumericUpDown.Name = "maxWidthNumericUpDown";
            maxWidthNumericUpDown.ShowBorder = true;
            maxWidthNumericUpDown.Size = new Size(113, 22);
            maxWidthNumericUpDown.TabIndex = 4;
            maxWidthNumericUpDown.ThousandsSeparator = false;
            maxWidthNumericUpDown.UseDefaultTheme = true;
            maxWidthNumericUpDown.UseSystemTheme = true;
            maxWidthNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // maxWidthLabel
            // 
            maxWidthLabel.AutoSize = true;
            maxWidthLabel.Location = new Point(0, 35);
            maxWidthLabel.Name = "maxWidthLabel";
            maxWidthLabel.Size = new Size(76, 15);
            maxWidthLabel.TabIndex = 3;
            maxWidthLabel.Text = "##MaxWidth";
            // 
            // WireframeDiagramControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            BackColor = Color.Transparent;
            Controls.Add(maxWidthNumericUpDown);
            Controls.Add(maxWidthLabel);
            Controls.Add(minWidthNumericUpDown);
            Controls.Add(minWidthLabel);
            Name = "WireframeDiagramControl";
            Size = new Size(316, 134);
            ((System.ComponentModel.ISupportInitialize)(minWidthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(maxWidthNumericUpDown)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
