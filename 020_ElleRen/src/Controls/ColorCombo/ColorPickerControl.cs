/*
 * Combines a ColorPalette and an RgbColorMixer on two tabs to form a drop-down color picker. A
 * confirmation from either child stores the color and calls SelectResult. SelectResult first
 * closes the drop-down and then hands the color to Button. Assigning SelectedColor pushes the
 * value into both children without going through SelectResult.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Ribbon.RibbonControl;

namespace ElleRen.Controls.ColorCombo
{
    public class ColorPickerControl : UserControl, IColorDropDownPanel
    {
        private IContainer components = null;
        private ColorPalette colorPallete;
        private TabControl tabControl;
        private TabPage paletteTabPage;
        private TabPage colorMixerTabPage;
        private RgbColorMixer rgbColorMixer;

        public Color SelectedColor {
            get { return selectedColor; }
            set {
                selectedColor = value;
                colorPallete.SelectedColor = selectedColor;
                rgbColorMixer.ResultColor = selectedColor;
            }
        }

        public RibbonDropDownButton Button { get; set; }
        public EnhancedDropDownControl Owner { get; set; }
        private Color selectedColor = Color.Black;

        public ColorPickerControl() {
            InitializeComponent();            
        }



        /// <summary>
        /// Both confirmation handlers share this path: e.Color becomes the stored selection before
        /// the drop-down closes.
        /// </summary>
        private void colorPallete_ColorConfirmed(object sender, ColorChangeArgs e) {
            selectedColor = e.Color;
            SelectResult(selectedColor);
        }

        private void rgbColorMixer_ColorConfirmed(object sender, ColorChangeArgs e) {
            selectedColor = e.Color;
            SelectResult(selectedColor);
        }



        #region IDropDownPanel Members

        public void DoLayout() {
        }

        /// <summary>
        /// Closing uses Owner when it is set; otherwise Parent must be a ToolStripDropDown, or the
        /// cast throws. Button.SetResult runs after the close and is skipped when Button is null.
        /// </summary>
        public void SelectResult(object result) {
            if (Owner != null) {
                Owner.Close(ToolStripDropDownCloseReason.ItemClicked);
            } else {
                ((ToolStripDropDown)Parent).Close(ToolStripDropDownCloseReason.ItemClicked);
            }

            if (Button != null) {
                Button.SetResult(result);
            }
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.paletteTabPage = new System.Windows.Forms.TabPage();
            this.colorPallete = new ColorPalette();
            this.colorMixerTabPage = new System.Windows.Forms.TabPage();
            this.rgbColorMixer = new RgbColorMixer();
            this.tabControl.SuspendLayout();
            this.paletteTabPage.SuspendLayout();
            this.colorMixerTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.paletteTabPage);
            this.tabControl.Controls.Add(this.colorMixerTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ItemSize = new System.Drawing.Size(103, 18);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(211, 274);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 2;
            // 
            // paletteTabPage
            // 
            this.paletteTabPage.Controls.Add(this.colorPallete);
            this.paletteTabPage.Location = new System.Drawing.Point(4, 22);
            this.paletteTabPage.Name = "paletteTabPage";
            this.paletteTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.paletteTabPage.Size = new System.Drawing.Size(203, 248);
            this.paletteTabPage.TabIndex = 0;
            this.paletteTabPage.Text = "Palette";
            this.paletteTabPage.UseVisualStyleBackColor = true;
            // 
            // colorPallete
            // 
            this.colorPallete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.colorPallete.Location = new System.Drawing.Point(6, 6);
            this.colorPallete.Name = "colorPallete";
            this.colorPallete.Padding = new System.Windows.Forms.Padding(2);
            this.colorPallete.SelectedColor = System.Drawing.Color.Black;
            this.colorPallete.Size = new System.Drawing.Size(191, 226);
            this.colorPallete.TabIndex = 1;
            this.colorPallete.ColorConfirmed += new ColorChangedHandler(this.colorPallete_ColorConfirmed);
            // 
            // colorMixerTabPage
            // 
            this.colorMixerTabPage.Controls.Add(this.rgbColorMixer);
            this.colorMixerTabPage.Location = new System.Drawing.Point(4, 22);
            this.colorMixerTabPage.Name = "colorMixerTabPage";
            this.colorMixerTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.colorMixerTabPage.Size = new System.Drawing.Size(203, 248);
            this.colorMixerTabPage.TabIndex = 1;
            this.colorMixerTabPage.Text = "Color Mixer";
            this.colorMixerTabPage.UseVisualStyleBackColor = true;
            // 
            // rgbColorMixer
            // 
            this.rgbColorMixer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgbColorMixer.Location = new System.Drawing.Point(3, 3);
            this.rgbColorMixer.Name = "rgbColorMixer";
            this.rgbColorMixer.ResultColor = System.Drawing.Color.Black;
            this.rgbColorMixer.Size = new System.Drawing.Size(197, 242);
            this.rgbColorMixer.TabIndex = 0;
            this.rgbColorMixer.ColorConfirmed += new ColorChangedHandler(this.rgbColorMixer_ColorConfirmed);
            // 
            // ColorPickerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.Name = "ColorPickerControl";
            this.Size = new System.Drawing.Size(211, 274);
            this.tabControl.ResumeLayout(false);
            this.paletteTabPage.ResumeLayout(false);
            this.colorMixerTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
