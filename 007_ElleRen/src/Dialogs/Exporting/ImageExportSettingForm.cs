using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Configuration;
using ElleRen.Core.Exporting;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using ElleRen.Properties;
using FolderType = ElleRen.Configuration.FolderType;
using Folder = ElleRen.Configuration.Folder;

namespace ElleRen.Dialogs.Exporting
{
    /// <summary>
    /// Settings dialog for exporting images.
    /// </summary>
    public class ImageExportSettingForm : DialogForm
    {
        private ExportSettings settings;
        private string incorrectValueString;
        private Size diagramSize;
        private Button okButton;
        private Button cancelButton;
        private bool isPagedFormat = false;

        #region Properties

        /// <summary>
        /// Gets or sets the image export settings created in the form.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExportSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool MaintainAspectRatio
        {
            get { return maintainAspectRationCheckBox.Checked; }
            set { maintainAspectRationCheckBox.Checked = value; }
        }

        public Core.Exporting.BatchExporter.FormatType SelectedFormat
        {
            get
            {
                // Assumes an item is selected, which InitializeImageTypeComboBox ensures by
                // selecting index 0.
                return (Core.Exporting.BatchExporter.FormatType)((ObjectComboItem)formatComboBox.SelectedItem).ObjectItem;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the form.
        /// </summary>
        /// <param name="diagram">Diagram that will be exported.</param>
        /// <param name="isPagedFormat">Determines if the export uses a paged format.</param>
        public ImageExportSettingForm(Diagram diagram, bool isPagedFormat)
        {
            InitializeComponent();
            InitializeScalingAndTheme();

            this.isPagedFormat = isPagedFormat;

            // The diagram size is measured at the form's current DPI: the exported image of the
            // whole drawing with its margin. All percentage and aspect-ratio calculations use it as
            // their 100 % reference.
            diagramSize = new PngDiagramExporter(diagram) { Dpi = this.DeviceDpi }.GetImageSize();

            decimal clipboardRatio = ElleRen.Properties.Settings.Default.ClipboardExportedImageSize;

            // A stored ratio of zero is treated as 100 % so that the initial sizes are never zero.
            if (clipboardRatio == 0)
                clipboardRatio = 1;

            // The initial sizes are the diagram size times the stored ratio. For example, 800 x
            // 1.5 gives 1200.
            widthTextBox.Text = ((decimal)diagramSize.Width * clipboardRatio).ToString();
            heightTextBox.Text = ((decimal)diagramSize.Height * clipboardRatio).ToString();
            relativeWidthTextBox.Text = ((decimal)100 * clipboardRatio).ToString("0");
            relativeHeightTextBox.Text = ((decimal)100 * clipboardRatio).ToString("0");

            InitializePageSizes();
            InitializeImageTypeComboBox();

            outputFolderComboBox.Clear();

            var folders = FolderManager.Default.GetFolders(FolderType.ImageExport).ToArray();

            outputFolderComboBox.AddItems(folders);

            var exportPath = ElleRen.Properties.Settings.Default.ExportPath;
            // A folder whose Path is null never matches. When nothing matches the saved export
            // path, the combo box keeps its default selection.
            var selectedItem = folders.FirstOrDefault(x => x.Path?.FullName == exportPath);

            if (selectedItem != null)
                outputFolderComboBox.SelectedItem = selectedItem;

            // Passing the constructor argument here hides the format choice only when the dialog
            // opens for a paged export.
            UpdateFormByPagedFormat(isPagedFormat);
            LoadSettings();
            PerformLayout();
            UpdateHeight();
        }

        /// <summary>
        /// Updates the form
        /// </summary>
        /// <param name="allowHideFormatGroupBox">determines if the format group box may be hidden for a paged format</param>
        private void UpdateFormByPagedFormat(bool allowHideFormatGroupBox = true)
        {
            if (isPagedFormat)
            {
                pdfSizeGroupBox.Visible = true;
                sizeGroupBox.Visible = false;

                if (allowHideFormatGroupBox)
                    formatGroupBox.Visible = false;
                else
                    formatGroupBox.Visible = true;
            }
            else
            {
                pdfSizeGroupBox.Visible = false;
                sizeGroupBox.Visible = true;
                formatGroupBox.Visible = true;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Run again after loading, since layout and scaling may have moved the controls since
            // construction.
            UpdateHeight();
        }

        #endregion

        #region Private Methods

        private void LoadSettings()
        {
            backgroundColorComboBox1.SelectedColor = ElleRen.Properties.Settings.Default.DiagramExportBackgroundColor1;
            backgroundColorComboBox2.SelectedColor = ElleRen.Properties.Settings.Default.DiagramExportBackgroundColor2;

            transparentCheckBox.Checked = ElleRen.Properties.Settings.Default.DiagramExportTransparentBackground;
            openDirectoryOnCompletedCheckBox.Checked = ElleRen.Properties.Settings.Default.DiagramExportOpenDirectoryOnCompleted;
            maintainAspectRationCheckBox.Checked = ElleRen.Properties.Settings.Default.DiagramExportMaintainAspectRatio;

            hopsOnIntersectionsCheckBox.Checked = ElleRen.Properties.Settings.Default.DiagramExportHopsOnIntersections;
            exportHiddenLayersCheckBox.Checked = ElleRen.Properties.Settings.Default.DiagramExportHiddenLayers;
            exportOnlyActiveLayerCheckBox.Checked = ElleRen.Properties.Settings.Default.DiagramExportOnlyActiveLayer;
        }

        private void InitializeImageTypeComboBox()
        {
            List<ObjectComboItem> items = new List<ObjectComboItem>();
            items.Add(new ObjectComboItem("PNG", Core.Exporting.BatchExporter.FormatType.Png));
            items.Add(new ObjectComboItem("JPG", Core.Exporting.BatchExporter.FormatType.Jpeg));
            items.Add(new ObjectComboItem("SVG", Core.Exporting.BatchExporter.FormatType.Svg));
            items.Add(new ObjectComboItem("HTML (Full Page)", Core.Exporting.BatchExporter.FormatType.HtmlFullPage));
            items.Add(new ObjectComboItem("HTML (Component)", Core.Exporting.BatchExporter.FormatType.HtmlComponent));
            items.Add(new ObjectComboItem("PDF", Core.Exporting.BatchExporter.FormatType.Pdf));
            items.Add(new ObjectComboItem("WEBP", Core.Exporting.BatchExporter.FormatType.WebP));
            items.Add(new ObjectComboItem("HEIF", Core.Exporting.BatchExporter.FormatType.Heif));
            items.Add(new ObjectComboItem("GIF", Core.Exporting.BatchExporter.FormatType.Gif));
            items.Add(new ObjectComboItem("BMP", Core.Exporting.BatchExporter.FormatType.Bmp));
            items.Add(new ObjectComboItem("TIFF", Core.Exporting.BatchExporter.FormatType.Tiff));
            items.Add(new ObjectComboItem("WMF", Core.Exporting.BatchExporter.FormatType.Wmf));
            items.Add(new ObjectComboItem("EMF", Core.Exporting.BatchExporter.FormatType.Emf));

            formatComboBox.SetItems(items.ToArray());
            formatComboBox.SelectedIndex = 0;

            for (int i = 0; i < items.Count; i++)
            {
                string itemFormat = items[i].ObjectItem.ToString();
                // The enum name is compared with the saved format without regard to case. When
                // nothing matches, the first entry (PNG) stays selected.
                if (itemFormat.ToLower() == ElleRen.Properties.Settings.Default.DiagramExportImageFormat.ToLower())
                {
                    formatComboBox.SelectedIndex = i;
                    break;
                }
            }
        }

        private void FormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var format = formatComboBox.GetSelectedObjectItemValue<Core.Exporting.BatchExporter.FormatType>();
            // PDF is the only format treated as paged. It swaps the pixel size group for the page
            // size and DPI group.
            isPagedFormat = format == Core.Exporting.BatchExporter.FormatType.Pdf;

            // Passing false keeps the format box visible after the user selects PDF, so the user
            // can switch back to another format.
            UpdateFormByPagedFormat(false);
        }

        private void InitializePageSizes()
        {
            pageSizeComboBox.Clear();

            pageSizeComboBox.AddItem(PdfPageSize.Letter);
            pageSizeComboBox.AddItem(PdfPageSize.Legal);
            pageSizeComboBox.AddItem(PdfPageSize.Tabloid);
            pageSizeComboBox.AddItem(PdfPageSize.A3);
            pageSizeComboBox.AddItem(PdfPageSize.A4);
            pageSizeComboBox.AddItem(PdfPageSize.A5);

            pageSizeComboBox.AddItem(PdfPageSize.ArchA);
            pageSizeComboBox.AddItem(PdfPageSize.ArchB);
            pageSizeComboBox.AddItem(PdfPageSize.ArchC);
            pageSizeComboBox.AddItem(PdfPageSize.ArchD);
            pageSizeComboBox.AddItem(PdfPageSize.ArchE);
            pageSizeComboBox.AddItem(PdfPageSize.ArchE1);

            pageSizeComboBox.AddItem(PdfPageSize.A4ROTATED);
            pageSizeComboBox.AddItem(PdfPageSize.A3ROTATED);
            pageSizeComboBox.AddItem(PdfPageSize.A0);

            // Index 4 is A4 in the order added above. Change this index whenever entries are
            // reordered.
            pageSizeComboBox.SelectedIndex = 4;
        }

        private void TransparentCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // A transparent background disables the colour pickers, but their values are still
            // copied into the settings.
            bool b = !transparentCheckBox.Checked;
            backgroundColorLabel.Enabled = b;
            backgroundColorComboBox1.Enabled = b;
            backgroundColorComboBox2.Enabled = b;
        }

        private void ExportOnlyActiveLayerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only the active layer is exported in that case, so the hidden-layers option has no
            // meaning and is disabled.
            exportHiddenLayersCheckBox.Enabled = !exportOnlyActiveLayerCheckBox.Checked;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (!CheckValues())
            {
                // The OK button's DialogResult is OK. Resetting it to None keeps the dialog open
                // so the user can correct the flagged values.
                DialogResult = DialogResult.None;
                return;
            }

            settings = new ExportSettings();
            // The relationship rendering order is taken from application settings, not from this
            // dialog.
            settings.RelationshipRenderingOrder = ElleRen.Properties.Settings.Default.RelationshipRenderingOrder;

            settings.BackgroundColor1 = backgroundColorComboBox1.SelectedColor;
            settings.BackgroundColor2 = backgroundColorComboBox2.SelectedColor;

            settings.ExportOnlyActiveLayer = exportOnlyActiveLayerCheckBox.Checked;
            settings.ExportHiddenLayers = exportHiddenLayersCheckBox.Checked;

            settings.HopsOnIntersections = hopsOnIntersectionsCheckBox.Checked;
            settings.OpenOutputDirectoryOnCompleted = openDirectoryOnCompletedCheckBox.Checked;
            settings.TransparentBackground = transparentCheckBox.Checked;

            // Text that does not parse yields 0. CheckValues has already accepted only the range 1
            // to 20000 for bitmap formats.
            settings.Width = Parsers.ParseInt(this.widthTextBox.Text, 0);
            settings.Height = Parsers.ParseInt(this.heightTextBox.Text, 0);

            double relWidth = Parsers.ParseDouble(this.relativeWidthTextBox.Text, 100);
            double relHeight = Parsers.ParseDouble(this.relativeHeightTextBox.Text, 100);

            // Width and height share one zoom factor, taken from the smaller percentage. For
            // example, 150 % and 120 % give 1.2. Text that does not parse counts as 100 %.
            settings.Zoom = (float)(Math.Min(relWidth, relHeight) / 100);

            settings.PageSize = (PdfPageSize)pageSizeComboBox.SelectedItem;

            settings.Dpi = Parsers.ParseInt(this.dpiTextBox.Text, 0);

            // The folder is null when no folder is selected.
            settings.DefaultOutputFolder = (outputFolderComboBox.SelectedItem as Folder)?.Path.ToString();
        }

        private bool CheckValues()
        {
            bool allow = true;
            errorProvider.Clear();

            // only verify width/height for bitmap exports
            if (!isPagedFormat && IsBitmapFormat())
            {
                if (!Parsers.CheckInt(this.widthTextBox.Text, 1, 20000))
                {
                    errorProvider.SetError(widthTextBox, incorrectValueString + " (1 - 20000)");
                    allow = false;
                }

                if (!Parsers.CheckInt(this.heightTextBox.Text, 1, 20000))
                {
                    errorProvider.SetError(heightTextBox, incorrectValueString + " (1 - 20000)");
                    allow = false;
                }
            }

            if (!Parsers.CheckInt(this.dpiTextBox.Text, 50, 500))
            {
                errorProvider.SetError(dpiTextBox, incorrectValueString + " (50 - 500)");
                allow = false;
            }

            return allow;
        }

        private bool IsBitmapFormat()
        {
            switch (SelectedFormat)
            {
                case Core.Exporting.BatchExporter.FormatType.Jpeg:
                case Core.Exporting.BatchExporter.FormatType.Png:
                case Core.Exporting.BatchExporter.FormatType.Tiff:
                case Core.Exporting.BatchExporter.FormatType.Bmp:
                case Core.Exporting.BatchExporter.FormatType.Gif:
                    return true;

                default:
                    return false;
            }
        }

        private void WidthTextBox_TextChanged(object sender, EventArgs e)
        {
            // Only the box the user is typing in drives the others. The boxes updated in code are
            // not focused, so their TextChanged handlers return at once and no update loop forms.
            if (widthTextBox.Focused)
            {
                int width = Parsers.ParseInt(this.widthTextBox.Text, 0);
                relativeWidthTextBox.Text = GetRelativeWidth(width);

                if (maintainAspectRationCheckBox.Checked)
                {
                    // Divides by the diagram's width-to-height ratio. For an 800 x 600 diagram, a
                    // width of 400 gives 400 / 1.333 = 300.
                    int height = (int)Math.Round(width / ((float)diagramSize.Width / (float)diagramSize.Height), 0);
                    heightTextBox.Text = height.ToString();
                    relativeHeightTextBox.Text = GetRelativeHeight(height);
                }
            }
        }

        private string GetRelativeWidth(float width)
        {
            // Gives a percentage of the diagram width rounded to three decimals. For example, 400
            // of 800 gives "50".
            return Math.Round(((double)width / diagramSize.Width) * 100, 3).ToString();
        }

        private void HeightTextBox_TextChanged(object sender, EventArgs e)
        {
            if (heightTextBox.Focused)
            {
                int height = Parsers.ParseInt(this.heightTextBox.Text, 0);
                relativeHeightTextBox.Text = GetRelativeHeight(height);

                if (maintainAspectRationCheckBox.Checked)
                {
                    int width = (int)Math.Round(height * ((float)diagramSize.Width / (float)diagramSize.Height), 0);
                    widthTextBox.Text = width.ToString();
                    relativeWidthTextBox.Text = GetRelativeWidth(width);
                }
            }
        }

        private string GetRelativeHeight(float height)
        {
            return Math.Round(((double)height / diagramSize.Height) * 100, 3).ToString();
        }

        private void RelativeWidthTextBox_TextChanged(object sender, EventArgs e)
        {
            if (relativeWidthTextBox.Focused)
            {
                double relativeWidth = Parsers.ParseDouble(this.relativeWidthTextBox.Text, 0) / 100.00;

                widthTextBox.Text = Math.Round(diagramSize.Width * relativeWidth, 0).ToString();

                if (maintainAspectRationCheckBox.Checked)
                {
                    // With the ratio kept, both percentages take the same value, rounded to a
                    // whole number. Both pixel sizes are then derived from the diagram size.
                    relativeHeightTextBox.Text = Math.Round(relativeWidth * 100, 0).ToString();
                    heightTextBox.Text = Math.Round(diagramSize.Height * relativeWidth, 0).ToString();
                }
            }
        }

        private void RelativeHeightTextBox_TextChanged(object sender, EventArgs e)
        {
            if (relativeHeightTextBox.Focused)
            {
                double relativeHeight = Parsers.ParseDouble(this.relativeHeightTextBox.Text, 0) / 100.00;

                heightTextBox.Text = Math.Round(diagramSize.Height * relativeHeight, 0).ToString();

                if (maintainAspectRationCheckBox.Checked)
                {
                    relativeWidthTextBox.Text = Math.Round(relativeHeight * 100, 0).ToString();
                    widthTextBox.Text = Math.Round(diagramSize.Width * relativeHeight, 0).ToString();
                }
            }
        }

        private void MaintainAspectRationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void WidthTextBox_Load(object sender, EventArgs e)
        {
        }

        private void RelativeWidthTextBox_Load(object sender, EventArgs e)
        {
        }

        #endregion

        #region DialogForm Members

        public override SpecializedLocalizer ApplyLocalization()
        {
            var loc = base.ApplyLocalization();

            // This text prefixes every validation message that CheckValues sets.
            incorrectValueString = loc.Get("IncorrectValue", true);

            return loc;
        }

        public override string LocalizedFormName
        {
            get
            {
                return "ImageExportSettingForm";
            }
        }

        #endregion

        #region Windows Forms Designer Generated Code

        private IContainer components = null;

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
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.components = new Container();
            this.backgroundColorLabel = new Label();
            this.exportOnlyActiveLayerCheckBox = new CheckBox();
            this.exportHiddenLayersCheckBox = new CheckBox();
            this.backgroundGroupBox = new GroupBox();
            this.transparentCheckBox = new CheckBox();
            this.backgroundColorComboBox2 = new GarreTix.Controls.ColorCombo.ColorComboBox();
            this.backgroundColorComboBox1 = new GarreTix.Controls.ColorCombo.ColorComboBox();
            this.contentGroupBox = new GroupBox();
            this.hopsOnIntersectionsCheckBox = new CheckBox();
            this.sizeGroupBox = new GroupBox();
            this.maintainAspectRationCheckBox = new CheckBox();
            this.label4 = new Label();
            this.relativeHeightTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.label3 = new Label();
            this.relativeWidthTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.heightTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.heightLabel = new Label();
            this.widthTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.widthLabel = new Label();
            this.errorProvider = new ErrorProvider(this.components);
            this.pdfSizeGroupBox = new GroupBox();
            this.pageSizeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.pageSizeLabel = new Label();
            this.dpiTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.dpiLabel = new Label();
            this.formatGroupBox = new GroupBox();
            this.formatComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.imageFormatLabel = new Label();
            this.outputGroupBox = new GroupBox();
            this.openDirectoryOnCompletedCheckBox = new CheckBox();
            this.outputFolderComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.label5 = new Label();
            this.backgroundGroupBox.SuspendLayout();
            this.contentGroupBox.SuspendLayout();
            this.sizeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pdfSizeGroupBox.SuspendLayout();
            this.formatGroupBox.SuspendLayout();
            this.outputGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(209, 487);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(290, 487);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // backgroundColorLabel
            // 
            this.backgroundColorLabel.AutoSize = true;
            this.backgroundColorLabel.Enabled = false;
            this.backgroundColorLabel.Location = new Point(17, 46);
            this.backgroundColorLabel.Name = "backgroundColorLabel";
            this.backgroundColorLabel.Padding = new Padding(0, 0, 0, 4);
            this.backgroundColorLabel.Size = new Size(50, 17);
            this.backgroundColorLabel.TabIndex = 1;
            this.backgroundColorLabel.Text = "##Colors";
            // 
            // exportOnlyActiveLayerCheckBox
            // 
            this.exportOnlyActiveLayerCheckBox.AutoSize = true;
            this.exportOnlyActiveLayerCheckBox.Location = new Point(9, 19);
            this.exportOnlyActiveLayerCheckBox.Name = "exportOnlyActiveLayerCheckBox";
            this.exportOnlyActiveLayerCheckBox.Size = new Size(147, 17);
            this.exportOnlyActiveLayerCheckBox.TabIndex = 0;
            this.exportOnlyActiveLayerCheckBox.Text = "##ExportOnlyActiveLayer";
            this.exportOnlyActiveLayerCheckBox.UseVisualStyleBackColor = true;
            this.exportOnlyActiveLayerCheckBox.CheckedChanged += new EventHandler(this.ExportOnlyActiveLayerCheckBox_CheckedChanged);
            // 
            // exportHiddenLayersCheckBox
            // 
            this.exportHiddenLayersCheckBox.AutoSize = true;
            this.exportHiddenLayersCheckBox.Location = new Point(9, 42);
            this.exportHiddenLayersCheckBox.Name = "exportHiddenLayersCheckBox";
            this.exportHiddenLayersCheckBox.Size = new Size(135, 17);
            this.exportHiddenLayersCheckBox.TabIndex = 1;
            this.exportHiddenLayersCheckBox.Text = "##ExportHiddenLayers";
            this.exportHiddenLayersCheckBox.UseVisualStyleBackColor = true;
            // 
            // backgroundGroupBox
            // 
            this.backgroundGroupBox.Controls.Add(this.transparentCheckBox);
            this.backgroundGroupBox.Controls.Add(this.backgroundColorComboBox2);
            this.backgroundGroupBox.Controls.Add(this.backgroundColorComboBox1);
            this.backgroundGroupBox.Controls.Add(this.backgroundColorLabel);
            this.backgroundGroupBox.Dock = DockStyle.Top;
            this.backgroundGroupBox.Location = new Point(8, 325);
            this.backgroundGroupBox.Name = "backgroundGroupBox";
            this.backgroundGroupBox.Size = new Size(357, 75);
            this.backgroundGroupBox.TabIndex = 4;
            this.backgroundGroupBox.TabStop = false;
            this.backgroundGroupBox.Text = "##Background";
            // 
            // transparentCheckBox
            // 
            this.transparentCheckBox.AutoSize = true;
            this.transparentCheckBox.Checked = true;
            this.transparentCheckBox.CheckState = CheckState.Checked;
            this.transparentCheckBox.Location = new Point(9, 19);
            this.transparentCheckBox.Name = "transparentCheckBox";
            this.transparentCheckBox.Size = new Size(97, 17);
            this.transparentCheckBox.TabIndex = 0;
            this.transparentCheckBox.Text = "##Transparent";
            this.transparentCheckBox.UseVisualStyleBackColor = true;
            this.transparentCheckBox.CheckedChanged += new EventHandler(this.TransparentCheckBox_CheckedChanged);
            // 
            // backgroundColorComboBox2
            // 
            this.backgroundColorComboBox2.Enabled = false;
            this.backgroundColorComboBox2.Location = new Point(208, 40);
            this.backgroundColorComboBox2.Name = "backgroundColorComboBox2";
            this.backgroundColorComboBox2.SelectedColor = Color.White;
            this.backgroundColorComboBox2.Size = new Size(103, 23);
            this.backgroundColorComboBox2.TabIndex = 4;
            // 
            // backgroundColorComboBox1
            // 
            this.backgroundColorComboBox1.Enabled = false;
            this.backgroundColorComboBox1.Location = new Point(99, 40);
            this.backgroundColorComboBox1.Name = "backgroundColorComboBox1";
            this.backgroundColorComboBox1.SelectedColor = Color.LightGray;
            this.backgroundColorComboBox1.Size = new Size(103, 23);
            this.backgroundColorComboBox1.TabIndex = 2;
            // 
            // contentGroupBox
            // 
            this.contentGroupBox.Controls.Add(this.hopsOnIntersectionsCheckBox);
            this.contentGroupBox.Controls.Add(this.exportOnlyActiveLayerCheckBox);
            this.contentGroupBox.Controls.Add(this.exportHiddenLayersCheckBox);
            this.contentGroupBox.Dock = DockStyle.Top;
            this.contentGroupBox.Location = new Point(8, 57);
            this.contentGroupBox.Name = "contentGroupBox";
            this.contentGroupBox.Size = new Size(357, 92);
            this.contentGroupBox.TabIndex = 1;
            this.contentGroupBox.TabStop = false;
            this.contentGroupBox.Text = "##ExportContent";
            // 
            // hopsOnIntersectionsCheckBox
            // 
            this.hopsOnIntersectionsCheckBox.AutoSize = true;
            this.hopsOnIntersectionsCheckBox.Location = new Point(9, 65);
            this.hopsOnIntersectionsCheckBox.Name = "hopsOnIntersectionsCheckBox";
            this.hopsOnIntersectionsCheckBox.Size = new Size(139, 17);
            this.hopsOnIntersectionsCheckBox.TabIndex = 2;
            this.hopsOnIntersectionsCheckBox.Text = "##HopsOnIntersections";
            this.hopsOnIntersectionsCheckBox.UseVisualStyleBackColor = true;
            // 
            // sizeGroupBox
            // 
            this.sizeGroupBox.Controls.Add(this.maintainAspectRationCheckBox);
            this.sizeGroupBox.Controls.Add(this.label4);
            this.sizeGroupBox.Controls.Add(this.relativeHeightTextBox);
            this.sizeGroupBox.Controls.Add(this.label3);
            this.sizeGroupBox.Controls.Add(this.relativeWidthTextBox);
            this.sizeGroupBox.Controls.Add(this.label2);
            this.sizeGroupBox.Controls.Add(this.label1);
            this.sizeGroupBox.Controls.Add(this.heightTextBox);
            this.sizeGroupBox.Controls.Add(this.heightLabel);
            this.sizeGroupBox.Controls.Add(this.widthTextBox);
            this.sizeGroupBox.Controls.Add(this.widthLabel);
            this.sizeGroupBox.Dock = DockStyle.Top;
            this.sizeGroupBox.Location = new Point(8, 149);
            this.sizeGroupBox.Name = "sizeGroupBox";
            this.sizeGroupBox.Size = new Size(357, 96);
            this.sizeGroupBox.TabIndex = 2;
            this.sizeGroupBox.TabStop = false;
            this.sizeGroupBox.Text = "##Size";
            // 
            // maintainAspectRationCheckBox
            // 
            this.maintainAspectRationCheckBox.AutoSize = true;
            this.maintainAspectRationCheckBox.Location = new Point(99, 72);
            this.maintainAspectRationCheckBox.Name = "maintainAspectRationCheckBox";
            this.maintainAspectRationCheckBox.Size = new Size(138, 17);
            this.maintainAspectRationCheckBox.TabIndex = 10;
            this.maintainAspectRationCheckBox.Text = "##MaintainAspectRatio";
            this.maintainAspectRationCheckBox.UseVisualStyleBackColor = true;
            this.maintainAspectRationCheckBox.CheckedChanged += new EventHandler(this.MaintainAspectRationCheckBox_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(306, 48);
            this.label4.Name = "label4";
            this.label4.Padding = new Padding(0, 0, 0, 4);
            this.label4.Size = new Size(15, 17);
            this.label4.TabIndex = 9;
            this.label4.Text = "%";
            // 
            // relativeHeightTextBox
            // 
            this.relativeHeightTextBox.AcceptsReturn = false;
            this.relativeHeightTextBox.AcceptsTab = false;
            this.relativeHeightTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.relativeHeightTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.relativeHeightTextBox.AutoHeight = true;
            this.relativeHeightTextBox.BackColor = SystemColors.Window;
            this.relativeHeightTextBox.BorderColor = SystemColors.WindowFrame;
            this.relativeHeightTextBox.CharacterCasing = CharacterCasing.Normal;
            this.relativeHeightTextBox.Location = new Point(229, 45);
            this.relativeHeightTextBox.MaxLength = 32767;
            this.relativeHeightTextBox.Modified = false;
            this.relativeHeightTextBox.Multiline = false;
            this.relativeHeightTextBox.Name = "relativeHeightTextBox";
            this.relativeHeightTextBox.PasswordChar = '\0';
            this.relativeHeightTextBox.ReadOnly = false;
            this.relativeHeightTextBox.ScrollBars = ScrollBars.None;
            this.relativeHeightTextBox.ShowBorder = true;
            this.relativeHeightTextBox.Size = new Size(71, 21);
            this.relativeHeightTextBox.TabIndex = 8;
            this.relativeHeightTextBox.TextAlign = HorizontalAlignment.Left;
            this.relativeHeightTextBox.UseDefaultTheme = true;
            this.relativeHeightTextBox.UseSystemPasswordChar = false;
            this.relativeHeightTextBox.UseSystemTheme = true;
            this.relativeHeightTextBox.WordWrap = true;
            this.relativeHeightTextBox.TextChanged += new EventHandler(this.RelativeHeightTextBox_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(306, 22);
            this.label3.Name = "label3";
            this.label3.Padding = new Padding(0, 0, 0, 4);
            this.label3.Size = new Size(15, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "%";
            // 
            // relativeWidthTextBox
            // 
            this.relativeWidthTextBox.AcceptsReturn = false;
            this.relativeWidthTextBox.AcceptsTab = false;
            this.relativeWidthTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.relativeWidthTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.relativeWidthTextBox.AutoHeight = true;
            this.relativeWidthTextBox.BackColor = SystemColors.Window;
            this.relativeWidthTextBox.BorderColor = SystemColors.WindowFrame;
            this.relativeWidthTextBox.CharacterCasing = CharacterCasing.Normal;
            this.relativeWidthTextBox.Location = new Point(229, 19);
            this.relativeWidthTextBox.MaxLength = 32767;
            this.relativeWidthTextBox.Modified = false;
            this.relativeWidthTextBox.Multiline = false;
            this.relativeWidthTextBox.Name = "relativeWidthTextBox";
            this.relativeWidthTextBox.PasswordChar = '\0';
            this.relativeWidthTextBox.ReadOnly = false;
            this.relativeWidthTextBox.ScrollBars = ScrollBars.None;
            this.relativeWidthTextBox.ShowBorder = true;
            this.relativeWidthTextBox.Size = new Size(71, 21);
            this.relativeWidthTextBox.TabIndex = 3;
            this.relativeWidthTextBox.TextAlign = HorizontalAlignment.Left;
            this.relativeWidthTextBox.UseDefaultTheme = true;
            this.relativeWidthTextBox.UseSystemPasswordChar = false;
            this.relativeWidthTextBox.UseSystemTheme = true;
            this.relativeWidthTextBox.WordWrap = true;
            this.relativeWidthTextBox.TextChanged += new EventHandler(this.RelativeWidthTextBox_TextChanged);
            this.relativeWidthTextBox.Load += new EventHandler(RelativeWidthTextBox_Load);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(205, 48);
            this.label2.Name = "label2";
            this.label2.Padding = new Padding(0, 0, 0, 4);
            this.label2.Size = new Size(18, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "px";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(205, 22);
            this.label1.Name = "label1";
            this.label1.Padding = new Padding(0, 0, 0, 4);
            this.label1.Size = new Size(18, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "px";
            // 
            // heightTextBox
            // 
            this.heightTextBox.AcceptsReturn = false;
            this.heightTextBox.AcceptsTab = false;
            this.heightTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.heightTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.heightTextBox.AutoHeight = true;
            this.heightTextBox.BackColor = SystemColors.Window;
            this.heightTextBox.BorderColor = SystemColors.WindowFrame;
            this.heightTextBox.CharacterCasing = CharacterCasing.Normal;
            this.heightTextBox.Location = new Point(99, 45);
            this.heightTextBox.MaxLength = 32767;
            this.heightTextBox.Modified = false;
            this.heightTextBox.Multiline = false;
            this.heightTextBox.Name = "heightTextBox";
            this.heightTextBox.PasswordChar = '\0';
            this.heightTextBox.ReadOnly = false;
            this.heightTextBox.ScrollBars = ScrollBars.None;
            this.heightTextBox.ShowBorder = true;
            this.heightTextBox.Size = new Size(100, 21);
            this.heightTextBox.TabIndex = 6;
            this.heightTextBox.TextAlign = HorizontalAlignment.Left;
            this.heightTextBox.UseDefaultTheme = true;
            this.heightTextBox.UseSystemPasswordChar = false;
            this.heightTextBox.UseSystemTheme = true;
            this.heightTextBox.WordWrap = true;
            this.heightTextBox.TextChanged += new EventHandler(this.HeightTextBox_TextChanged);
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new Point(6, 48);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Padding = new Padding(0, 0, 0, 4);
            this.heightLabel.Size = new Size(52, 17);
            this.heightLabel.TabIndex = 5;
            this.heightLabel.Text = "##Height";
            // 
            // widthTextBox
            // 
            this.widthTextBox.AcceptsReturn = false;
            this.widthTextBox.AcceptsTab = false;
            this.widthTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.widthTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.widthTextBox.AutoHeight = true;
            this.widthTextBox.BackColor = SystemColors.Window;
            this.widthTextBox.BorderColor = SystemColors.WindowFrame;
            this.widthTextBox.CharacterCasing = CharacterCasing.Normal;
            this.widthTextBox.Location = new Point(99, 19);
            this.widthTextBox.MaxLength = 32767;
            this.widthTextBox.Modified = false;
            this.widthTextBox.Multiline = false;
            this.widthTextBox.Name = "widthTextBox";
            this.widthTextBox.PasswordChar = '\0';
            this.widthTextBox.ReadOnly = false;
            this.widthTextBox.ScrollBars = ScrollBars.None;
            this.widthTextBox.ShowBorder = true;
            this.widthTextBox.Size = new Size(100, 21);
            this.widthTextBox.TabIndex = 1;
            this.widthTextBox.TextAlign = HorizontalAlignment.Left;
            this.widthTextBox.UseDefaultTheme = true;
            this.widthTextBox.UseSystemPasswordChar = false;
            this.widthTextBox.UseSystemTheme = true;
            this.widthTextBox.WordWrap = true;
            this.widthTextBox.TextChanged += new EventHandler(this.WidthTextBox_TextChanged);
            this.widthTextBox.Load += new EventHandler(this.WidthTextBox_Load);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new Point(6, 22);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Padding = new Padding(0, 0, 0, 4);
            this.widthLabel.Size = new Size(49, 17);
            this.widthLabel.TabIndex = 0;
            this.widthLabel.Text = "##Width";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // pdfSizeGroupBox
            // 
            this.pdfSizeGroupBox.Controls.Add(this.pageSizeComboBox);
            this.pdfSizeGroupBox.Controls.Add(this.pageSizeLabel);
            this.pdfSizeGroupBox.Controls.Add(this.dpiTextBox);
            this.pdfSizeGroupBox.Controls.Add(this.dpiLabel);
            this.pdfSizeGroupBox.Dock = DockStyle.Top;
            this.pdfSizeGroupBox.Location = new Point(8, 245);
            this.pdfSizeGroupBox.Name = "pdfSizeGroupBox";
            this.pdfSizeGroupBox.Size = new Size(357, 80);
            this.pdfSizeGroupBox.TabIndex = 3;
            this.pdfSizeGroupBox.TabStop = false;
            this.pdfSizeGroupBox.Text = "##Size";
            // 
            // pageSizeComboBox
            // 
            this.pageSizeComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.pageSizeComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.pageSizeComboBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.pageSizeComboBox.AutoHeight = true;
            this.pageSizeComboBox.BackColor = SystemColors.Window;
            this.pageSizeComboBox.BorderColor = SystemColors.WindowFrame;
            this.pageSizeComboBox.ButtonSize = 20;
            this.pageSizeComboBox.CustomItemDrawing = false;
            this.pageSizeComboBox.DataSource = null;
            this.pageSizeComboBox.DisplayMember = null;
            this.pageSizeComboBox.DropDownHeight = 0;
            this.pageSizeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Combo;
            this.pageSizeComboBox.DropDownWidth = 0;
            this.pageSizeComboBox.ItemCreationFunc = null;
            this.pageSizeComboBox.ItemHeight = null;
            this.pageSizeComboBox.ItemOffset = 3;
            this.pageSizeComboBox.ItemPadding = new Padding(2);
            this.pageSizeComboBox.Location = new Point(100, 19);
            this.pageSizeComboBox.MaxDropDownItems = 10;
            this.pageSizeComboBox.MaxLength = 32767;
            this.pageSizeComboBox.Name = "pageSizeComboBox";
            this.pageSizeComboBox.SelectedIndex = -1;
            this.pageSizeComboBox.SelectedListItem = null;
            this.pageSizeComboBox.SelectedItem = null;
            this.pageSizeComboBox.SelectedValue = null;
            this.pageSizeComboBox.SelectionLength = 0;
            this.pageSizeComboBox.SelectionStart = 0;
            this.pageSizeComboBox.ShowBorder = true;
            this.pageSizeComboBox.Size = new Size(251, 21);
            this.pageSizeComboBox.TabIndex = 1;
            this.pageSizeComboBox.UseDefaultTheme = true;
            this.pageSizeComboBox.UseSystemTheme = true;
            this.pageSizeComboBox.ValueMember = null;
            // 
            // pageSizeLabel
            // 
            this.pageSizeLabel.AutoSize = true;
            this.pageSizeLabel.Location = new Point(6, 22);
            this.pageSizeLabel.Name = "pageSizeLabel";
            this.pageSizeLabel.Padding = new Padding(0, 0, 0, 4);
            this.pageSizeLabel.Size = new Size(66, 17);
            this.pageSizeLabel.TabIndex = 0;
            this.pageSizeLabel.Text = "##PageSize";
            // 
            // dpiTextBox
            // 
            this.dpiTextBox.AcceptsReturn = false;
            this.dpiTextBox.AcceptsTab = false;
            this.dpiTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.dpiTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.dpiTextBox.AutoHeight = true;
            this.dpiTextBox.BackColor = SystemColors.Window;
            this.dpiTextBox.BorderColor = SystemColors.WindowFrame;
            this.dpiTextBox.CharacterCasing = CharacterCasing.Normal;
            this.dpiTextBox.Lines = new string[] {
        "100"};
            this.dpiTextBox.Location = new Point(100, 46);
            this.dpiTextBox.MaxLength = 32767;
            this.dpiTextBox.Modified = false;
            this.dpiTextBox.Multiline = false;
            this.dpiTextBox.Name = "dpiTextBox";
            this.dpiTextBox.PasswordChar = '\0';
            this.dpiTextBox.ReadOnly = false;
            this.dpiTextBox.ScrollBars = ScrollBars.None;
            this.dpiTextBox.ShowBorder = true;
            this.dpiTextBox.Size = new Size(100, 21);
            this.dpiTextBox.TabIndex = 3;
            this.dpiTextBox.TextAlign = HorizontalAlignment.Left;
            this.dpiTextBox.UseDefaultTheme = true;
            this.dpiTextBox.UseSystemPasswordChar = false;
            this.dpiTextBox.UseSystemTheme = true;
            this.dpiTextBox.WordWrap = true;
            // 
            // dpiLabel
            // 
            this.dpiLabel.AutoSize = true;
            this.dpiLabel.Location = new Point(6, 49);
            this.dpiLabel.Name = "dpiLabel";
            this.dpiLabel.Padding = new Padding(0, 0, 0, 4);
            this.dpiLabel.Size = new Size(39, 17);
            this.dpiLabel.TabIndex = 2;
            this.dpiLabel.Text = "##DPI";
            // 
            // formatGroupBox
            // 
            this.formatGroupBox.Controls.Add(this.formatComboBox);
            this.formatGroupBox.Controls.Add(this.imageFormatLabel);
            this.formatGroupBox.Dock = DockStyle.Top;
            this.formatGroupBox.Location = new Point(8, 8);
            this.formatGroupBox.Name = "formatGroupBox";
            this.formatGroupBox.Size = new Size(357, 49);
            this.formatGroupBox.TabIndex = 0;
            this.formatGroupBox.TabStop = false;
            this.formatGroupBox.Text = "##Format";
            // 
            // formatComboBox
            // 
            this.formatComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.formatComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.formatComboBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.formatComboBox.AutoHeight = true;
            this.formatComboBox.BackColor = SystemColors.Window;
            this.formatComboBox.BorderColor = SystemColors.WindowFrame;
            this.formatComboBox.ButtonSize = 20;
            this.formatComboBox.CustomItemDrawing = false;
            this.formatComboBox.DataSource = null;
            this.formatComboBox.DisplayMember = null;
            this.formatComboBox.DropDownHeight = 0;
            this.formatComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Combo;
            this.formatComboBox.DropDownWidth = 0;
            this.formatComboBox.ItemCreationFunc = null;
            this.formatComboBox.ItemHeight = null;
            this.formatComboBox.ItemOffset = 3;
            this.formatComboBox.ItemPadding = new Padding(2);
            this.formatComboBox.Location = new Point(100, 19);
            this.formatComboBox.MaxDropDownItems = 10;
            this.formatComboBox.MaxLength = 32767;
            this.formatComboBox.Name = "formatComboBox";
            this.formatComboBox.SelectedIndex = -1;
            this.formatComboBox.SelectedListItem = null;
            this.formatComboBox.SelectedItem = null;
            this.formatComboBox.SelectedValue = null;
            this.formatComboBox.SelectionLength = 0;
            this.formatComboBox.SelectionStart = 0;
            this.formatComboBox.ShowBorder = true;
            this.formatComboBox.Size = new Size(251, 21);
            this.formatComboBox.TabIndex = 1;
            this.formatComboBox.UseDefaultTheme = true;
            this.formatComboBox.UseSystemTheme = true;
            this.formatComboBox.ValueMember = null;
            this.formatComboBox.SelectedIndexChanged += new EventHandler(this.FormatComboBox_SelectedIndexChanged);
            // 
            // imageFormatLabel
            // 
            this.imageFormatLabel.AutoSize = true;
            this.imageFormatLabel.Location = new Point(6, 22);
            this.imageFormatLabel.Name = "imageFormatLabel";
            this.imageFormatLabel.Size = new Size(82, 13);
            this.imageFormatLabel.TabIndex = 0;
            this.imageFormatLabel.Text = "##ImageFormat";
            // 
            // outputGroupBox
            // 
            this.outputGroupBox.Controls.Add(this.openDirectoryOnCompletedCheckBox);
            this.outputGroupBox.Controls.Add(this.outputFolderComboBox);
            this.outputGroupBox.Controls.Add(this.label5);
            this.outputGroupBox.Dock = DockStyle.Top;
            this.outputGroupBox.Location = new Point(8, 400);
            this.outputGroupBox.Name = "outputGroupBox";
            this.outputGroupBox.Size = new Size(357, 75);
            this.outputGroupBox.TabIndex = 5;
            this.outputGroupBox.TabStop = false;
            this.outputGroupBox.Text = "##Output";
            // 
            // openDirectoryOnCompletedCheckBox
            // 
            this.openDirectoryOnCompletedCheckBox.AutoSize = true;
            this.openDirectoryOnCompletedCheckBox.Location = new Point(100, 46);
            this.openDirectoryOnCompletedCheckBox.Name = "openDirectoryOnCompletedCheckBox";
            this.openDirectoryOnCompletedCheckBox.Size = new Size(204, 17);
            this.openDirectoryOnCompletedCheckBox.TabIndex = 2;
            this.openDirectoryOnCompletedCheckBox.Text = "##OpenOutputDirectoryOnCompleted";
            this.openDirectoryOnCompletedCheckBox.UseVisualStyleBackColor = true;
            // 
            // outputFolderComboBox
            // 
            this.outputFolderComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.outputFolderComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.outputFolderComboBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.outputFolderComboBox.AutoHeight = true;
            this.outputFolderComboBox.BackColor = SystemColors.Window;
            this.outputFolderComboBox.BorderColor = SystemColors.WindowFrame;
            this.outputFolderComboBox.ButtonSize = 20;
            this.outputFolderComboBox.CustomItemDrawing = false;
            this.outputFolderComboBox.DataSource = null;
            this.outputFolderComboBox.DisplayMember = null;
            this.outputFolderComboBox.DropDownHeight = 0;
            this.outputFolderComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Combo;
            this.outputFolderComboBox.DropDownWidth = 0;
            this.outputFolderComboBox.ItemCreationFunc = null;
            this.outputFolderComboBox.ItemHeight = null;
            this.outputFolderComboBox.ItemOffset = 3;
            this.outputFolderComboBox.ItemPadding = new Padding(2);
            this.outputFolderComboBox.Location = new Point(100, 19);
            this.outputFolderComboBox.MaxDropDownItems = 10;
            this.outputFolderComboBox.MaxLength = 32767;
            this.outputFolderComboBox.Name = "outputFolderComboBox";
            this.outputFolderComboBox.SelectedIndex = -1;
            this.outputFolderComboBox.SelectedListItem = null;
            this.outputFolderComboBox.SelectedItem = null;
            this.outputFolderComboBox.SelectedValue = null;
            this.outputFolderComboBox.SelectionLength = 0;
            this.outputFolderComboBox.SelectionStart = 0;
            this.outputFolderComboBox.ShowBorder = true;
            this.outputFolderComboBox.Size = new Size(251, 21);
            this.outputFolderComboBox.TabIndex = 1;
            this.outputFolderComboBox.UseDefaultTheme = true;
            this.outputFolderComboBox.UseSystemTheme = true;
            this.outputFolderComboBox.ValueMember = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 22);
            this.label5.Name = "label5";
            this.label5.Size = new Size(82, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "##OutputFolder";
            // 
            // ImageExportSettingForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(373, 521);
            this.Controls.Add(this.outputGroupBox);
            this.Controls.Add(this.backgroundGroupBox);
            this.Controls.Add(this.pdfSizeGroupBox);
            this.Controls.Add(this.sizeGroupBox);
            this.Controls.Add(this.contentGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.formatGroupBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageExportSettingForm";
            this.Padding = new Padding(8);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export Settings";
            this.backgroundGroupBox.ResumeLayout(false);
            this.backgroundGroupBox.PerformLayout();
            this.contentGroupBox.ResumeLayout(false);
            this.contentGroupBox.PerformLayout();
            this.sizeGroupBox.ResumeLayout(false);
            this.sizeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pdfSizeGroupBox.ResumeLayout(false);
            this.pdfSizeGroupBox.PerformLayout();
            this.formatGroupBox.ResumeLayout(false);
            this.formatGroupBox.PerformLayout();
            this.outputGroupBox.ResumeLayout(false);
            this.outputGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private GarreTix.Controls.ColorCombo.ColorComboBox backgroundColorComboBox1;
        private Label backgroundColorLabel;
        private CheckBox exportOnlyActiveLayerCheckBox;
        private CheckBox exportHiddenLayersCheckBox;
        private GroupBox backgroundGroupBox;
        private GarreTix.Controls.ColorCombo.ColorComboBox backgroundColorComboBox2;
        private GroupBox contentGroupBox;
        private GroupBox sizeGroupBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox heightTextBox;
        private Label heightLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox widthTextBox;
        private Label widthLabel;
        private Label label4;
        private GarreTix.Controls.ThemedControls.ThemedTextBox relativeHeightTextBox;
        private Label label3;
        private GarreTix.Controls.ThemedControls.ThemedTextBox relativeWidthTextBox;
        private Label label2;
        private Label label1;
        private CheckBox transparentCheckBox;
        private ErrorProvider errorProvider;
        private GroupBox pdfSizeGroupBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox dpiTextBox;
        private Label dpiLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox pageSizeComboBox;
        private Label pageSizeLabel;
        private GroupBox formatGroupBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox formatComboBox;
        private Label imageFormatLabel;
        private GroupBox outputGroupBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox outputFolderComboBox;
        private Label label5;
        private CheckBox hopsOnIntersectionsCheckBox;
        private CheckBox openDirectoryOnCompletedCheckBox;
        private CheckBox maintainAspectRationCheckBox;

        #endregion

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
        }
#endif

#if !MONO
        protected override void OnDpiChanged(DpiChangedEventArgs e)
        {
            base.OnDpiChanged(e);
            // The scaled 16-pixel gap changes with the DPI, so the height is recalculated.
            UpdateHeight();
        }
#endif

        /// <summary>
        /// Shrinks or grows the form so that exactly 16 scaled pixels remain between the bottom of
        /// the output group and the OK button. The group boxes are docked to the top, so hiding one
        /// pulls the groups below it upward and widens that gap. For example, with the OK button
        /// top at 487, the output group bottom at 475 and a scale of 1, the height changes by 487 -
        /// 475 - 16 = -4, which makes the form 4 pixels taller.
        /// </summary>
        private void UpdateHeight() 
            => Height -= okButton.Top - outputGroupBox.Bottom - ApplicationRenderer.Scale(16, this);

    }
}
