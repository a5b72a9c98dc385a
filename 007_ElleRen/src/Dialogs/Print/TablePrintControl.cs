/*
 * Lets the user choose which table columns to print and in what order, and set printer, paper,
 * orientation, margins, fonts and colours, with a live preview beside them. Assigning Table fills
 * the printer, paper and column lists, restores saved orientation and margins, pushes the margins
 * into the renderer's page settings, and copies the table's fonts and colours into the form. Each
 * handler then writes its change into the renderer's PageSettings or PrinterSettings, or straight
 * into the table, and calls UpdatePrintPreview. That method rebuilds the included columns,
 * recomputes page and margin bounds, and redraws the preview. SaveSettings stores the page setup
 * that BindData reads back on the next assignment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using GarreTix.Controls.ColorCombo;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.Projecting;
using ElleRen.Printing;
using ElleRen.Printing.Tables;

namespace ElleRen.Dialogs.Print
{
    using Properties = ElleRen.Properties;

    public partial class TablePrintControl : BaseMenuPageContent, ILocalizable
    {
        #region Fields

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PrintDataTable Table
        {
            get
            {
                return table;
            }
            set
            {
                // A null table is stored but nothing is bound, so the form keeps whatever it
                // showed before.
                table = value;

                if (table != null)
                {
                    printRenderer.Settings.Table = table;
                    // This must run before BindData, because ConvertToUIValue uses it to turn
                    // saved lengths into centimetres or inches.
                    useMetricSystem = RegionInfo.CurrentRegion.IsMetric;

                    BindData();
                    // This runs after BindData, so the restored margin fields reach PageSettings
                    // and the first preview sees the freshly bound columns.
                    UpdateMargins();
                    SetToForm(table);
                }
            }
        }

        private List<Diagram> selectionOnlyDiagrams = new List<Diagram>();
        /// <summary>
        /// The renderer owns the PageSettings, PrinterSettings and TablePrintSettings that every
        /// handler edits, and it is the object handed to the preview control.
        /// </summary>
        private TablePrintRenderer printRenderer = new TablePrintRenderer();
        private PrintDataTable table;
        private PageSettings PageSettings
        {
            get
            {
                return printRenderer.PageSettings;
            }
        }
        /// <summary>
        /// These mirror the table's current fonts and are passed to the font dialog as its starting
        /// font.
        /// </summary>
        private Font tableFont;
        private Font tableHeaderFont;
        /// <summary>
        /// This stays true until the Table setter reads the current region, so conversions made
        /// before then treat values as metric.
        /// </summary>
        private bool useMetricSystem = true;
        private bool isInitialized = false;

        #endregion

        #region Initialize

        public TablePrintControl()
        {
            if (!isInitialized)
            {
                isInitialized = true;
                // InitializeComponent must run first, because localization and button images act
                // on the controls it creates.
                InitializeComponent();
                ApplyLocalization();
                InitializeButtons();
                Initialized();
            }
        }
        /// <summary>
        /// This path sets no button images here; OnLoad applies them later.
        /// </summary>
        public TablePrintControl(RibbonBar owner)
            : base(owner)
        {
            if (!isInitialized)
            {
                isInitialized = true;
                InitializeComponent();
                ApplyLocalization();
                Initialized();
            }
        }
        /// <summary>
        /// Chaining to this(owner) builds the controls before the Table setter binds data into
        /// them.
        /// </summary>
        public TablePrintControl(RibbonBar owner, PrintDataTable table)
            : this(owner)
        {
            Table = table;
        }

        private void SetToForm(PrintDataTable table)
        {
            tableFont = table.Font;
            // Font.ToString gives the descriptive text shown in the read-only box; both fonts must
            // be non-null here.
            fontTextBox.Text = tableFont.ToString();
            tableHeaderFont = table.HeaderFont;
            headerFontTextBox.Text = tableHeaderFont.ToString();
            fitToPageWidthCheckBox.Checked = table.FitToPageWidth;
            headerBackColorComboBox.SelectedColor = table.HeaderBackgroundColor;
            headerTextColorComboBox.SelectedColor = table.HeaderForeColor;
            backColorComboBox.SelectedColor = table.BackgroundColor;
            textColorComboBox.SelectedColor = table.ForeColor;
            alternateBackColorComboBox.SelectedColor = table.EvenRowBackgroundColor;
            alternateTextColorComboBox.SelectedColor = table.EvenRowForeColor;
            borderColorComboBox.SelectedColor = table.BorderColor;
        }

        private void InitializeButtons()
        {
            ControlUtils.SetButtonImage(moveDownButton, Resources.Properties.Resources.Down1, this);
            ControlUtils.SetButtonImage(moveUpButton, Resources.Properties.Resources.Up1, this);
        }

        #endregion

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplyLocalization();
            InitializeButtons();
        }

        #endregion

        #region Bindings

        private void BindData()
        {
            PrinterSettings.StringCollection printers = PrinterSettings.InstalledPrinters;
            string defaultName = Properties.Settings.Default.LastUsedPrinter;
            // With no last-used printer saved, a new PrinterSettings supplies the system default
            // printer's name.
            if (string.IsNullOrEmpty(defaultName))
            {
                PrinterSettings settings = new PrinterSettings();
                defaultName = settings.PrinterName;
            }

            foreach (string printer in printers)
            {
                printersComboBox.AddItem(printer);
                if (defaultName == printer)
                {
                    // ItemsCount - 1 is the item just added, so the matching printer is selected
                    // as the loop reaches it. If no name matches, the selection is left as it was.
                    printersComboBox.SelectedIndex = printersComboBox.ItemsCount - 1;
                }
            }

            PaperSize defPaperSize = PrintUtils.GetDefaultPaperSize();
            List<PaperSize> paperSizes = PrintUtils.GetPaperSizes();
            paperFormatComboBox.DisplayMember = "PaperName";
            foreach (PaperSize paperSize in paperSizes)
            {
                paperFormatComboBox.AddItem(paperSize);

                // Matching is by Kind rather than by name, so the default paper is found among the
                // sizes that PrintUtils returns.
                if (paperSize.Kind == defPaperSize.Kind)
                    paperFormatComboBox.SelectedIndex = paperFormatComboBox.ItemsCount - 1;
            }
            // The custom entry is always added last, and SetCustomSize relies on that when it
            // selects index ItemsCount - 1.
            paperFormatComboBox.AddItem(new PaperSize("Custom", 300, 300));

            widthNumericUpDown.Value = ConvertToUIValue(defPaperSize.Width);
            heightNumericUpDown.Value = ConvertToUIValue(defPaperSize.Height);

            Properties.Settings set = Properties.Settings.Default;
            // Non-zero sub-page counts show that SaveSettings has run before. Only then are the
            // saved orientation and margins trusted and restored.
            if (set.PrintSubPagesX != 0 && set.PrintSubPagesY != 0)
            {
                landscapeRadioButton.Checked = set.PrintLandscape;
                portraitRadioButton.Checked = !set.PrintLandscape;

                leftMarginNumericUpDown.Value = ConvertToUIValue(set.PrintMargins.Left);
                rightMarginNumericUpDown.Value = ConvertToUIValue(set.PrintMargins.Right);
                topMarginNumericUpDown.Value = ConvertToUIValue(set.PrintMargins.Top);
                bottomMarginNumericUpDown.Value = ConvertToUIValue(set.PrintMargins.Bottom);
            }

            BindColumns();
        }

        private void BindColumns()
        {
            columnListBox.Clear();

            foreach (PrintDataTableColumn column in table.Columns)
            {
                ColumnListItem item = new ColumnListItem(column);
                // Every column starts checked, so by default the whole table prints in its own
                // column order.
                item.IsChecked = true;
                columnListBox.AddItem(item, false);
            }
        }

        #endregion

        #region Diagrams picker

        private void DiagramPicker_SelectedDiagramsChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        #endregion

        private void UpdatePrintPreview()
        {
            TablePrintSettings settings = printRenderer.Settings;
            // The preview always uses a single sub-page in each direction.
            settings.SubPagesX = 1;
            settings.SubPagesY = 1;
            
            TablePrintSettings settings2 = printRenderer.Settings;
            // The list is rebuilt in the list box's display order, so reordering the list reorders
            // the printed columns. For example, if C (index 2) is checked and shown above A (index
            // 0), IncludedColumns becomes [2, 0].
            settings2.IncludedColumns = new List<int>();
            for (int i = 0; i < columnListBox.Items.Count; i++)
            {
                if (columnListBox.Items[i].IsChecked)
                {
                    PrintDataTableColumn col = ((ColumnListItem)columnListBox.Items[i]).Column;
                    settings2.IncludedColumns.Add(table.Columns.IndexOf(col));
                }
            }
            
            // The paper of PageSettings can throw when the selected printer is not valid. The previous
            // bounds are then kept and the preview still refreshes.
            try
            {
                Rectangle pageBounds = PrintUtils.GetPaperBounds(PageSettings);
                settings.PageBounds = pageBounds;
                Margins margins = PageSettings.Margins;
                // Margins are subtracted from the paper bounds. For example, a page of (0, 0, 827,
                // 1169) with margins of 79 on every side gives margin bounds of (79, 79, 669,
                // 1011).
                settings.MarginBounds = new Rectangle(
                    pageBounds.X + margins.Left,
                    pageBounds.Y + margins.Top,
                    pageBounds.Width - margins.Left - margins.Right,
                    pageBounds.Height - margins.Top - margins.Bottom);
            }
            catch { }
            printRenderer.Update();
            printPreviewControl.Renderer = printRenderer;
            printPreviewControl.InvalidatePreview();
        }

        private void UpdateMargins()
        {
            // The PageSettings margins are in hundredths of an inch, so each field value is
            // converted from the unit shown on screen.
            PageSettings.Margins.Left = ConvertToSettingValue(leftMarginNumericUpDown.Value);
            PageSettings.Margins.Right = ConvertToSettingValue(rightMarginNumericUpDown.Value);
            PageSettings.Margins.Top = ConvertToSettingValue(topMarginNumericUpDown.Value);
            PageSettings.Margins.Bottom = ConvertToSettingValue(bottomMarginNumericUpDown.Value);
            UpdatePrintPreview();
        }
        private int ConvertToSettingValue(decimal value)
        {
            if (useMetricSystem)
            {
                // Centimetres are turned into hundredths of an inch. For example, 2 cm × 0.3937 ×
                // 100 = 78.74, which rounds to 79.
                return (int)Math.Round((float)value * (0.3937) * 100);
            }
            else
            {
                return (int)Math.Round((float)value * 100);
            }
        }
        private decimal ConvertToUIValue(int value)
        {
            if (useMetricSystem)
            {
                // This is the reverse of ConvertToSettingValue, rounded to one decimal. For
                // example, 79 / 0.3937 / 100 = 2.0066, which is shown as 2.0, and 827 is shown as
                // 21.0.
                return (decimal)Math.Round(((float)value / 0.3937 / 100), 1);
            }
            else
            {
                // For imperial regions, hundredths of an inch become inches. For example, 200 is
                // shown as 2.0.
                return (decimal)Math.Round(((float)value / 100), 1);
            }
        }

        #region Localization
        public string LocalizedFormName => "TablePrintControl";
        public SpecializedLocalizer ApplyLocalization()
        {
            if (string.IsNullOrEmpty(LocalizedFormName)) return null;
            
            // The localizer is fetched for this control and applied to it and its child controls.
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }
        #endregion

        #region UI Events
        private void SinglePageRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void MultiplePagesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void MarginsGroupBox_Enter(object sender, EventArgs e)
        {

        }

        private void LeftMarginNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Each margin change is pushed into PageSettings at once, and UpdateMargins then
            // refreshes the preview.
            UpdateMargins();
        }

        private void RightMarginNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateMargins();
        }

        private void TopMarginNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateMargins();
        }

        private void BottomNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateMargins();
        }

        private void HorizontalPagesNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void VerticalPagesNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void PropertiesButton_Click(object sender, EventArgs e)
        {
            // The renderer's print dialog opens with the parent form as owner. Only on OK is the
            // combo box resynced to the printer chosen in the dialog.
            if (printRenderer.ShowPrintDialog(ParentForm) == DialogResult.OK)
            {
                for (int i = 0; i < printersComboBox.ItemsCount; i++)
                {
                    // Items whose Tag is not a string are skipped, and the first item whose name
                    // matches wins.
                    string printerName = printersComboBox.ListItems[i].Tag as string;
                    if (printerName != null)
                    {
                        if (printerName == printRenderer.PrinterSettings.PrinterName)
                        {
                            printersComboBox.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }

        private void WidthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The focus check limits this to user edits. Values set in code, as in BindData or the
            // paper combo handler, do not re-run the size matching.
            if (widthNumericUpDown.Focused)
                SetCustomSize();
        }

        private void SetCustomSize()
        {
            // Both fields are converted to hundredths of an inch. For example, metric 21.0 × 29.7
            // gives 827 × 1169.
            int width = ConvertToSettingValue(widthNumericUpDown.Value);
            int height = ConvertToSettingValue(heightNumericUpDown.Value);

            PaperSize selected = paperFormatComboBox.SelectedItem as PaperSize;
            if (selected != null)
            {
                // If the typed size already equals the selected paper, nothing changes.
                if (selected.Width == width && selected.Height == height)
                    return;

                foreach (PaperSize size in paperFormatComboBox.Items)
                {
                    if (size.Width == width && size.Height == height)
                    {
                        // An existing entry with exactly the same width and height is selected
                        // instead of switching to the custom entry.
                        paperFormatComboBox.SelectedItem = size;
                        return;
                    }
                }
            }

            // If nothing matches, or no paper is selected, a new PaperSize carrying the typed
            // dimensions goes into PageSettings. The last combo entry, the custom one, is then
            // shown as selected.
            PageSettings.PaperSize = new PaperSize();
            PageSettings.PaperSize.Height = height;
            PageSettings.PaperSize.Width = width;
            paperFormatComboBox.SelectedIndex = paperFormatComboBox.ItemsCount - 1;
        }

        private void HeightNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (heightNumericUpDown.Focused)
                SetCustomSize();
        }

        private void PaperFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only user selections are applied, so selecting an item in code from BindData or
            // SetCustomSize does not overwrite PageSettings.PaperSize or the size fields. The
            // field values set here do not trigger SetCustomSize, because the combo box holds the
            // focus.
            if (paperFormatComboBox.Focused)
            {
                PaperSize size = paperFormatComboBox.SelectedItem as PaperSize;
                if (size != null)
                {
                    PageSettings.PaperSize = size;
                    widthNumericUpDown.Value = ConvertToUIValue(size.Width);
                    heightNumericUpDown.Value = ConvertToUIValue(size.Height);
                    UpdatePrintPreview();
                }
            }
        }

        private void PortraitRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Switching orientation raises CheckedChanged on both radio buttons. Both handlers set
            // the same Landscape value, so the preview simply refreshes twice.
            PageSettings.Landscape = !portraitRadioButton.Checked;
            UpdatePrintPreview();
        }

        private void LandscapeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            PageSettings.Landscape = landscapeRadioButton.Checked;
            UpdatePrintPreview();
        }

        private void PrintersComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item is cast directly to a printer name, and the preview is not
            // refreshed here.
            printRenderer.PrinterSettings.PrinterName = (string)printersComboBox.SelectedItem;
        }

        private void WidthNumericUpDown_Validated(object sender, EventArgs e)
        {
            // ValueChanged only updates the paper size. Leaving the field also reapplies the size
            // and redraws the preview.
            SetCustomSize();
            UpdatePrintPreview();
        }

        private void HeightNumericUpDown_Validated(object sender, EventArgs e)
        {
            SetCustomSize();
            UpdatePrintPreview();
        }

        private void LeftMarginNumericUpDown_Validated(object sender, EventArgs e)
        {
            // The margin itself was already applied by ValueChanged; this only redraws once the
            // field is left.
            UpdatePrintPreview();
        }

        private void RightMarginNumericUpDown_Validated(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void TopMarginNumericUpDown_Validated(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void BottomMarginNumericUpDown_Validated(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void PrintAllRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void PrintOnlySelectionRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdatePrintPreview();
        }
        #endregion

        #region Public methods
        public void SaveSettings()
        {
            // The margins are flushed first, so values typed but not yet validated are saved. This
            // also runs UpdatePrintPreview, which sets both sub-page counts to 1, so the stored
            // counts are non-zero, which BindData checks for.
            UpdateMargins();
            Properties.Settings set = Properties.Settings.Default;
            // Paper size and margins are stored in hundredths of an inch, and BindData converts
            // them back for display.
            set.PrintPaperSize = new Size(PageSettings.PaperSize.Width, PageSettings.PaperSize.Height);
            set.PrintPaperSizeKind = PageSettings.PaperSize.Kind;
            set.PrintSubPagesX = printRenderer.Settings.SubPagesX;
            set.PrintSubPagesY = printRenderer.Settings.SubPagesY;
            set.PrintMargins = PageSettings.Margins;
            set.PrintLandscape = PageSettings.Landscape;
        }
        public override void UpdateContent()
        {
            base.UpdateContent();
        }

        #endregion

        private void ColumnListBox_ItemChecked(object sender, EventArgs e)
        {
            // Checking or unchecking a column only needs a preview refresh, because
            // UpdatePrintPreview rebuilds IncludedColumns from the checked items.
            UpdatePrintPreview();
        }

        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            // This moves the selected items in the list, and the refresh then carries the new
            // order into IncludedColumns.
            columnListBox.MoveDownSelected();
            UpdatePrintPreview();
        }

        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            columnListBox.MoveUpSelected();
            UpdatePrintPreview();
        }

        private void ChooseFontButton_Click(object sender, EventArgs e)
        {
            // The dialog result replaces the font in the text box, the cached field and the table,
            // in that order, before redrawing.
            Font newFont = Utils.DialogUtils.ShowFontDialog(tableFont);
            fontTextBox.Text = newFont.ToString();
            tableFont = newFont;
            table.Font = tableFont;
            UpdatePrintPreview();
        }

        private void HeaderFontButton_Click(object sender, EventArgs e)
        {
            Font newFont = Utils.DialogUtils.ShowFontDialog(tableHeaderFont);
            headerFontTextBox.Text = newFont.ToString();
            tableHeaderFont = newFont;
            table.HeaderFont = tableHeaderFont;
            UpdatePrintPreview();
        }

        private void FitToPageWidthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Style changes are written straight into the table, which the renderer reads through
            // Settings.Table as set in the Table setter.
            table.FitToPageWidth = fitToPageWidthCheckBox.Checked;
            UpdatePrintPreview();
        }

        private void HeaderTextColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            table.HeaderForeColor = e.Color;
            UpdatePrintPreview();
        }

        private void HeaderBackColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            table.HeaderBackgroundColor = e.Color;
            UpdatePrintPreview();
        }

        private void TextColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            table.ForeColor = e.Color;
            UpdatePrintPreview();
        }

        private void BackColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            table.BackgroundColor = e.Color;
            UpdatePrintPreview();
        }

        private void AlternateTextColor_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            // The alternate colours map to the table's even-row colours.
            table.EvenRowForeColor = e.Color;
            UpdatePrintPreview();
        }

        private void AlternateBackColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            table.EvenRowBackgroundColor = e.Color;
            UpdatePrintPreview();
        }

        private void BorderColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            // The border colour goes straight onto the table, and the preview is redrawn to show
            // it.
            table.BorderColor = e.Color;
            UpdatePrintPreview();
        }
    }
}
