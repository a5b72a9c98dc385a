/*
 * Collects export options for a diagram and, on a valid OK, stores them as a new ExportSettings
 * that callers read through Settings. The constructor fills the pixel boxes from the diagram size
 * and the percent boxes with 100, then fills the page-size and format lists. It shows either the
 * page-size/DPI group (paged output) or the pixel-size and format groups, and shrinks the form to
 * fit. Each pixel box and its percent box update each other, but only while the user is typing in
 * one of them. The error-message prefix comes from ApplyLocalization.
 */
using System;
using System.Windows.Forms;
using ElleRen.Core.Exporting;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using System.Drawing;
using System.Collections.Generic;
using GarreTix.Common.Utils;
using PdfSharp;

namespace ElleRen.Dialogs.Exporting {
    public partial class ImageExportSettingForm : DialogForm {
        /// <summary>
        /// Replaced by a fresh instance on every OK click that passes CheckValues.
        /// </summary>
        private ExportSettings settings;
        /// <summary>
        /// Prefix for every validation message; it is set only in ApplyLocalization.
        /// </summary>
        private string incorrectValueString;
        /// <summary>
        /// Base size for the pixel/percent conversions; read once from the diagram.
        /// </summary>
        private Size diagramSize;
        /// <summary>
        /// Chooses which groups are visible and turns off the pixel range checks in CheckValues.
        /// </summary>
        private bool isPagedFormat;

        public ExportSettings Settings {
            get { return settings; }
            set { settings = value; }
        }

        /// <summary>
        /// Unwraps the enum from the combo item; InitializeImageTypeComboBox always leaves an item
        /// selected.
        /// </summary>
        public BatchExporter.FormatType SelectedFormat {
            get { return (BatchExporter.FormatType)((ObjectComboItem)formatComboBox.SelectedItem).ObjectItem; }
        }

        public ImageExportSettingForm(Diagram diagram, bool isPagedFormat) {
            InitializeComponent();
            this.isPagedFormat = isPagedFormat;
            this.diagramSize = diagram.GetSize();
            widthTextBox.Text = diagramSize.Width.ToString();
            heightTextBox.Text = diagramSize.Height.ToString();

            relativeWidthTextBox.Text = "100";
            relativeHeightTextBox.Text = "100";

            InitializePageSizes();
            InitializeImageTypeComboBox();

            if (isPagedFormat) {
                pdfSizeGroupBox.Visible = true;
                sizeGroupBox.Visible = false;
                formatGroupBox.Visible = false;
            }
            else {
                pdfSizeGroupBox.Visible = false;
                sizeGroupBox.Visible = true;
                formatGroupBox.Visible = true;
            }

            // The docked groups must restack around the hidden ones before their Bottom is
            // measured below.
            PerformLayout();

            // Leaves a 16 px gap between the last group and the bottom-anchored buttons. For
            // example, without paging the PDF group (80 px) is hidden, so the background group
            // ends at 313 and okButton.Top is 410: the gap is 97 and the form shrinks by 81.
            this.Height -= (okButton.Top - backgroundGroupBox.Bottom - 16);
        }

        private void InitializeImageTypeComboBox() {
            List<ObjectComboItem> items = new List<ObjectComboItem>();
            items.Add(new ObjectComboItem("PNG", BatchExporter.FormatType.PNG));
            items.Add(new ObjectComboItem("JPG", BatchExporter.FormatType.JPG));
            items.Add(new ObjectComboItem("GIF", BatchExporter.FormatType.GIF));
            items.Add(new ObjectComboItem("BMP", BatchExporter.FormatType.BMP));
            items.Add(new ObjectComboItem("TIFF", BatchExporter.FormatType.TIFF));
            items.Add(new ObjectComboItem("SVG", BatchExporter.FormatType.SVG));
            items.Add(new ObjectComboItem("WMF", BatchExporter.FormatType.WMF));
            items.Add(new ObjectComboItem("EMF", BatchExporter.FormatType.EMF));

            formatComboBox.Items.AddRange(items.ToArray());
            // Falls back to PNG when the stored format matches no item.
            formatComboBox.SelectedIndex = 0;

            for (int i = 0; i < items.Count; i++) {
                // Matches the enum name against the saved setting, ignoring case, so "png" selects
                // PNG.
                if (items[i].ObjectItem.ToString().ToLower() == ElleRen.Properties.Settings.Default.DiagramExportImageFormat.ToLower()) {
                    formatComboBox.SelectedIndex = i;
                    break;
                }
            }
        }

        private void InitializePageSizes() {
            pageSizeComboBox.Items.Add(PageSize.A0);
            pageSizeComboBox.Items.Add(PageSize.A1);
            pageSizeComboBox.Items.Add(PageSize.A2);
            pageSizeComboBox.Items.Add(PageSize.A3);
            pageSizeComboBox.Items.Add(PageSize.A4);
            pageSizeComboBox.Items.Add(PageSize.A5);
            pageSizeComboBox.Items.Add(PageSize.B0);
            pageSizeComboBox.Items.Add(PageSize.B1);
            pageSizeComboBox.Items.Add(PageSize.B2);
            pageSizeComboBox.Items.Add(PageSize.B3);
            pageSizeComboBox.Items.Add(PageSize.B4);
            pageSizeComboBox.Items.Add(PageSize.B5);
            pageSizeComboBox.Items.Add(PageSize.Legal);
            pageSizeComboBox.Items.Add(PageSize.Ledger);
            pageSizeComboBox.Items.Add(PageSize.Letter);
            // Index 4 is A4 in the order added above.
            pageSizeComboBox.SelectedIndex = 4;
        }

        private void transparentCheckBox_CheckedChanged(object sender, EventArgs e) {
            // The colour pickers only matter for an opaque background, so they are enabled exactly
            // when Transparent is unchecked.
            bool flag = !transparentCheckBox.Checked;

            backgroundColorLabel.Enabled = flag;
            backgroundColor2Label.Enabled = flag;
            backgroundColorComboBox1.Enabled = flag;
            backgroundColorComboBox2.Enabled = flag;
        }

        private void exportOnlyActiveLayerCheckBox_CheckedChanged(object sender, EventArgs e) {
            // Hidden layers cannot be chosen while only the active layer is exported.
            exportHiddenLayersCheckBox.Enabled = !exportOnlyActiveLayerCheckBox.Checked;
        }

        private void okButton_Click(object sender, EventArgs e) {
            if (!CheckValues()) {
                // Overrides the OK button's DialogResult.OK so the dialog stays open with the
                // errors shown.
                this.DialogResult = DialogResult.None;
                return;
            }

            settings = new ExportSettings();
            settings.RelationsAlwaysOnTop = ElleRen.Properties.Settings.Default.RelationsAlwaysOnTop;
            settings.BackgroundColor1 = backgroundColorComboBox1.SelectedColor;
            settings.BackgroundColor2 = backgroundColorComboBox2.SelectedColor;
            settings.ExportOnlyActiveLayer = exportOnlyActiveLayerCheckBox.Checked;
            settings.ExportHiddenLayers = exportHiddenLayersCheckBox.Checked;
            settings.TransparentBackground = transparentCheckBox.Checked;
            // Text that cannot be parsed becomes 0; CheckValues has already limited these values
            // for bitmap formats.
            settings.Width = Parsers.ParseInt(widthTextBox.Text, 0);
            settings.Height = Parsers.ParseInt(heightTextBox.Text, 0);
            double p1 = Parsers.ParseDouble(relativeWidthTextBox.Text, 100.0);
            double p2 = Parsers.ParseDouble(relativeHeightTextBox.Text, 100.0);

            // Uses the smaller percentage so the aspect ratio is kept: 50 and 80 give a zoom of
            // 0.5.
            settings.Zoom = (float)(Math.Min(p1, p2) / 100.0);
            // Page size and DPI are filled in for both modes, whichever group is visible.
            settings.PageSize = (PageSize)pageSizeComboBox.SelectedItem;
            settings.Dpi = Parsers.ParseInt(dpiTextBox.Text, 0);
        }

        private bool CheckValues() {
            bool retVal = true;
            errorProvider.Clear();

            // Vector formats (SVG, WMF, EMF) and paged output skip the pixel limits. DPI is
            // checked in every case, which is why its hidden box defaults to 100.
            if (!isPagedFormat && IsBitmapFormat()) {
                if (!Parsers.CheckInt(widthTextBox.Text, 1, 20000)) {
                    errorProvider.SetError(widthTextBox, incorrectValueString + " (1 - 20000)");
                    retVal = false;
                }

                if (!Parsers.CheckInt(heightTextBox.Text, 1, 20000)) {
                    errorProvider.SetError(heightTextBox, incorrectValueString + " (1 - 20000)");
                    retVal = false;
                }
            }

            if (!Parsers.CheckInt(dpiTextBox.Text, 50, 500)) {
                errorProvider.SetError(dpiTextBox, incorrectValueString + " (50 - 500)");
                retVal = false;
            }

            return retVal;
        }

        private bool IsBitmapFormat() {
            switch (SelectedFormat) {
                case BatchExporter.FormatType.PNG:
                case BatchExporter.FormatType.JPG:
                case BatchExporter.FormatType.GIF:
                case BatchExporter.FormatType.BMP:
                case BatchExporter.FormatType.TIFF:
                    return true;
                default:
                    return false;
            }
        }

        private void widthTextBox_TextChanged(object sender, EventArgs e) {
            // The focus guard stops a loop: setting the partner box raises its TextChanged, but
            // that box has no focus, so it does not write back. With a width of 800, typing 200
            // gives 25.
            if (widthTextBox.Focused) {
                relativeWidthTextBox.Text = (Math.Round(((double)Parsers.ParseInt(widthTextBox.Text, 0) / diagramSize.Width) * 100, 3)).ToString();
            }
        }

        private void heightTextBox_TextChanged(object sender, EventArgs e) {
            if (heightTextBox.Focused) {
                relativeHeightTextBox.Text = (Math.Round(((double)Parsers.ParseInt(heightTextBox.Text, 0) / diagramSize.Height) * 100, 3)).ToString();
            }
        }

        private void relativeWidthTextBox_TextChanged(object sender, EventArgs e) {
            // Converts a percentage to pixels, rounded to a whole pixel: 12.5 % of 800 gives 100.
            if (relativeWidthTextBox.Focused) {
                widthTextBox.Text = (Math.Round((double)diagramSize.Width * (Parsers.ParseDouble(relativeWidthTextBox.Text, 0.0) / 100), 0)).ToString();
            }
        }

        private void relativeHeightTextBox_TextChanged(object sender, EventArgs e) {
            if (relativeHeightTextBox.Focused) {
                heightTextBox.Text = (Math.Round((double)diagramSize.Height * (Parsers.ParseDouble(relativeHeightTextBox.Text, 0.0) / 100), 0)).ToString();
            }
        }

        public override SpecializedLocalizer ApplyLocalization() {
            var retVal = base.ApplyLocalization();
            // Caches the localized "IncorrectValue" text that CheckValues puts in front of each
            // range.
            incorrectValueString = retVal.Get("IncorrectValue", true);
            return retVal;
        }

        public override string LocalizedFormName { get { return "ImageExportSettingForm"; } }
    }
}
