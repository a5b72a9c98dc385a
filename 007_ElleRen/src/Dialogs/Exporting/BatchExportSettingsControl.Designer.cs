using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GarreTix.Common.Utils;
using ElleRen.Configuration;
using GarreTix.Controls;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.Exporting;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using FolderType = ElleRen.Configuration.FolderType;

namespace ElleRen.Dialogs.Exporting
{
    public partial class BatchExportSettingsControl : UserControl , ILocalizable
    {
        public event EventHandler SettingsChanges;
        protected void OnSettingsChanges(EventArgs e)
        {
            if (SettingsChanges != null)
                SettingsChanges(this, e);
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public bool ShowExistingFileGroup
        {
            get { return showExistingFileGroup; }
            set { showExistingFileGroup = value; }
        }
        private bool showExistingFileGroup = true;

        private Dictionary<Diagram, List<CheckWarning>> warnings;
        private TabPage hiddenWarningTabPage;

        public BatchExportSettingsControl()
        {
            InitializeComponent();

            ApplyLocalization();

            InitializeComboBoxes();

            hiddenWarningTabPage = warningTabPage;
            mainTabControl.TabPages.Remove(warningTabPage);

            outputPathComboBox.SetItems(FolderManager.Default.GetFolders(FolderType.BatchImageExport).ToArray());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            existingFilesGroupBox.Visible = ShowExistingFileGroup;
        }

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer sl = Localizer.Instance.GetFormLocalizer(this);

            sl.AutoLocalizeControl(this);

            return sl;
        }

        public string LocalizedFormName
        {
            get { return "BatchExportForm"; }
        }

        #endregion

        #region Private Methods

        private void InitializeComboBoxes()
        {
            IntializeNameTypeComboBox();
            InitializeImageTypeComboBox();
        }

        private void InitializeImageTypeComboBox()
        {
            List<ObjectComboItem> items = new List<ObjectComboItem>();

            items.Add(new ObjectComboItem("PNG", Core.Exporting.BatchExporter.FormatType.Png));
            items.Add(new ObjectComboItem("JPG", Core.Exporting.BatchExporter.FormatType.Jpeg));
            items.Add(new ObjectComboItem("SVG", Core.Exporting.BatchExporter.FormatType.Svg));
            items.Add(new ObjectComboItem("HTML (Full Page)", Core.Exporting.BatchExporter.FormatType.HtmlPage));
            items.Add(new ObjectComboItem("HTML (Component)", Core.Exporting.BatchExporter.FormatType.HtmlFragment));
            items.Add(new ObjectComboItem("PDF", Core.Exporting.BatchExporter.FormatType.Pdf));
            items.Add(new ObjectComboItem("WEBP", Core.Exporting.BatchExporter.FormatType.Webp));
            items.Add(new ObjectComboItem("HEIF", Core.Exporting.BatchExporter.FormatType.Heif));
            items.Add(new ObjectComboItem("GIF", Core.Exporting.BatchExporter.FormatType.Gif));
            items.Add(new ObjectComboItem("BMP", Core.Exporting.BatchExporter.FormatType.Bmp));
            items.Add(new ObjectComboItem("TIFF", Core.Exporting.BatchExporter.FormatType.Tiff));
            items.Add(new ObjectComboItem("WMF", Core.Exporting.BatchExporter.FormatType.Wmf));
            items.Add(new ObjectComboItem("EMF", Core.Exporting.BatchExporter.FormatType.Emf));

            formatComboBox.SetItems(items);

            formatComboBox.SelectedIndex = 0;
        }

        private void IntializeNameTypeComboBox()
        {
            SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");

            List<ObjectComboItem> items = new List<ObjectComboItem>();
            items.Add(new ObjectComboItem("Original", Core.Exporting.BatchExporter.NamingStyle.Original));
            items.Add(new ObjectComboItem("LowerCase", Core.Exporting.BatchExporter.NamingStyle.Lower));
            items.Add(new ObjectComboItem("UpperCase", Core.Exporting.BatchExporter.NamingStyle.Upper));
            items.Add(new ObjectComboItem("CamelCase", Core.Exporting.BatchExporter.NamingStyle.Camel));
            items.Add(new ObjectComboItem("PascalCase", Core.Exporting.BatchExporter.NamingStyle.Pascal));
            items.Add(new ObjectComboItem("Underscored", Core.Exporting.BatchExporter.NamingStyle.Underscored));
            items.Add(new ObjectComboItem("Hyphened", Core.Exporting.BatchExporter.NamingStyle.Hyphened));

            foreach (ObjectComboItem item in items)
                item.Text = sl.Get(item.Text, true);

            diagramNameStyleComboBox.SetItems(items);

            diagramNameStyleComboBox.SelectedIndex = 0;
        }

        #endregion

        #region Control Events

        private void browseButton_Click(object sender, EventArgs e)
        {            
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = outputPathComboBox.Text;
            ofd.CheckFileExists = false;
            ofd.FileName = ".SelectFolder";

            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                outputPathComboBox.Text = System.IO.Path.GetDirectoryName(ofd.FileName);
            }
        }

        private void relativeSizeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSizeTextBoxes();
        }

        private void UpdateSizeTextBoxes()
        {
            widthTextBox.Enabled = absoluteSizeRadioButton.Checked;
            heightTextBox.Enabled= absoluteSizeRadioButton.Checked;

            relativeWidthTextBox.Enabled = relativeSizeRadioButton.Checked;
            relativeHeightTextBox.Enabled = relativeSizeRadioButton.Checked;
        }

        private void absoluteSizeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSizeTextBoxes();
        }

        private void transparentCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = !transparentCheckBox.Checked;

            backgroundColorLabel.Enabled = enabled;
            backgroundColor2Label.Enabled = enabled;
            backgroundColorComboBox1.Enabled = enabled;
            backgroundColorComboBox2.Enabled = enabled;

            OnSettingsChanges(EventArgs.Empty);
        }

        private void customNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (customNameTextBox.Focused)
            {
                customNameRadioButton.Checked = true;
                OnSettingsChanges(EventArgs.Empty);
            }
        }

        private void diagramNameStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (diagramNameStyleComboBox.Focused)
            {
                diagramNameRadioButton.Checked = true;
                OnSettingsChanges(EventArgs.Empty);
            }
        }
        #endregion

        #region Public Methods

        public BatchExportSettings GetSettings()
        {
            BatchExportSettings settings = new BatchExportSettings();

            settings.OpenOutputFolderOnCompleted = openDirectoryOnCompletedCheckBox.Checked;
            settings.CreateSubdirectoriesForModels = this.createSubdirectoriesByProjectHierarchyCheckBox.Checked;

            settings.BackgroundColor1 = backgroundColorComboBox1.SelectedColor;
            settings.BackgroundColor2 = backgroundColorComboBox2.SelectedColor;
            settings.TransparentBackground = transparentCheckBox.Checked;

            settings.RelationshipRenderingOrder = ElleRen.Properties.Settings.Default.RelationshipRenderingOrder;
            settings.HopsOnIntersections = hopsOnIntersectionsCheckBox.Checked;

            if (relativeSizeRadioButton.Checked)
            {
                settings.BatchWidth = Parsers.ParseFloat(relativeWidthTextBox.Text, 1) / 100.0f;
                settings.BatchHeight = Parsers.ParseFloat(relativeHeightTextBox.Text, 1) / 100.0f;

                settings.SizeType = Core.Exporting.BatchExporter.SizeType.Relative;
            }
            else
            {
                settings.BatchWidth = Parsers.ParseFloat(widthTextBox.Text, 1);
                settings.BatchHeight = Parsers.ParseFloat(heightTextBox.Text, 1);

                settings.SizeType = Core.Exporting.BatchExporter.SizeType.Absolute;
            }

            settings.UseCustomNames = customNameRadioButton.Checked;
            settings.CustomNamePattern = customNameTextBox.Text;

            settings.FormatType = (FormatType)((ObjectComboItem)formatComboBox.SelectedItem).ObjectItem;
            settings.NameStyle = (NamingStyle)((ObjectComboItem)diagramNameStyleComboBox.SelectedItem).ObjectItem;

            if (individualHandlingRadioButton.Checked)
                settings.ExistingFileHandlingType = ExistingFileHandlingType.AskUser;
            else if (keepBothFilesRadioButton.Checked)
                settings.ExistingFileHandlingType = ExistingFileHandlingType.KeepOldAndNew;
            else if (replaceRadioButton.Checked)
                settings.ExistingFileHandlingType = ExistingFileHandlingType.ReplaceOldest;
            else if (skipIfExistsRadioButton.Checked)
                settings.ExistingFileHandlingType = ExistingFileHandlingType.SkipIfAlreadyExists;

            settings.OutputPath = ElleRen.Core.GarreTixPath.Parse(outputPathComboBox.Text);

            return settings;
        }

        public void SaveNewPath()
        {
            FolderManager.Default.AddRecentFolder(outputPathComboBox.Text, FolderType.BatchImageExport);
        }

        public bool ValidateData()
        {
            if (outputPathComboBox.Text.Trim().Length == 0)
            {
                Localizer.Instance.ShowLocalizedMessageBox("WrongOutputDirectory", outputPathComboBox.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (!IOUtils.CheckDirectoryAccess(outputPathComboBox.Text, System.Security.AccessControl.FileSystemRights.Write))
            {
                DialogResult dr = Localizer.Instance.ShowLocalizedMessageBox("WrongOutputDirectoryAsk", outputPathComboBox.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dr == DialogResult.Yes)
                    return true;
                else
                    return false;
            }

            return true;
        }

        public void SetOutputPath(string path)
        {
            outputPathComboBox.Text = path;
        }

        public void SetSettings(BatchExportSettings settings)
        {
            if (settings == null)
                return;

            openDirectoryOnCompletedCheckBox.Checked = settings.OpenOutputFolderOnCompleted;
            createSubdirectoriesByProjectHierarchyCheckBox.Checked = settings.CreateSubdirectoriesForModels;

            backgroundColorComboBox1.SelectedColor = settings.BackgroundColor1;
            backgroundColorComboBox2.SelectedColor = settings.BackgroundColor2;
            transparentCheckBox.Checked = settings.TransparentBackground;

            exportHiddenLayersCheckBox.Checked = settings.ExportHiddenLayers;
            exportOnlyActiveLayerCheckBox.Checked = settings.ExportOnlyActiveLayer;
            hopsOnIntersectionsCheckBox.Checked = settings.HopsOnIntersections;

            relativeSizeRadioButton.Checked = settings.SizeType == Core.Exporting.BatchExporter.SizeType.Relative;
            absoluteSizeRadioButton.Checked = settings.SizeType == Core.Exporting.BatchExporter.SizeType.Absolute;

            if (settings.SizeType == Core.Exporting.BatchExporter.SizeType.Relative)
            {
                relativeWidthTextBox.Text = (settings.BatchWidth * 100.0f).ToString();
                relativeHeightTextBox.Text = (settings.BatchHeight * 100.0f).ToString();
            }
            else
            {
                widthTextBox.Text = settings.BatchWidth.ToString();
                heightTextBox.Text = settings.BatchHeight.ToString();
            }

            customNameRadioButton.Checked = settings.UseCustomNames;
            customNameTextBox.Text = settings.CustomNamePattern;

            formatComboBox.SetSelectedObjectItemValue(settings.FormatType);

            diagramNameStyleComboBox.SetSelectedObjectItemValue(settings.NameStyle);

            individualHandlingRadioButton.Checked = settings.ExistingFileHandlingType == ExistingFileHandlingType.AskUser;
            replaceRadioButton.Checked = settings.ExistingFileHandlingType == ExistingFileHandlingType.ReplaceOldest;
            keepBothFilesRadioButton.Checked = settings.ExistingFileHandlingType == ExistingFileHandlingType.KeepOldAndNew;
            skipIfExistsRadioButton.Checked = settings.ExistingFileHandlingType == ExistingFileHandlingType.SkipIfAlreadyExists;

            outputPathComboBox.Text = settings.OutputPath?.ToString();
        }

        #endregion

        private void exportOnlyActiveLayerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void exportHiddenLayersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void widthTextBox_TextChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void heightTextBox_TextChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void relativeWidthTextBox_TextChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void relativeHeightTextBox_TextChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void backgroundColorComboBox1_ColorChanged(object sender, GarreTix.Controls.ColorCombo.ColorChangeEventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void backgroundColorComboBox2_ColorChanged(object sender, GarreTix.Controls.ColorCombo.ColorChangeEventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void formatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void outputPathTextBox_TextChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void createSubdirectoriesByProjectHierarchyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void customNameRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        private void diagramNameRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }

        public void SetWarnings(Dictionary<Diagram, List<CheckWarning>> warnings)
        {
            this.warnings = warnings;

            warningEnhancedListBox.Clear();

            foreach (var kvp in warnings)
                foreach (var val in kvp.Value)
                {
                    warningEnhancedListBox.AddItem(new GarreTix.Controls.EnhancedList.EnhancedListItem() { 
                        Text = kvp.Key.Name + ": " + val.Text
                    }, false);
                }

            mainTabControl.TabPages.Remove(warningTabPage);

            if (warnings.Count > 0)
            {
                mainTabControl.TabPages.Add(warningTabPage);
            }
        }

        private void openDirectoryOnCompletedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnSettingsChanges(EventArgs.Empty);
        }
    }
}
