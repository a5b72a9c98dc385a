/*
 * A ribbon page that lets the user choose which project documents to print and which printer to
 * use, and shows a live print preview. Setting Project fills the document picker, selects every
 * document, hands the list to the renderer's default settings, fills the printer list and restores
 * page counts from the project or from the global settings. Selection and page-count changes do
 * not redraw at once. They mark the preview stale and arm a timer, which redraws after 900 ms with
 * no further change. The single printRenderer is the shared state that PrintSettings,
 * PageSettings, the printer dialog and the preview control all read from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Controls.PrintPreview;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Print;

namespace ElleRen.Printing.Documents
{
    public class PrintControl : BaseMenuPageContent, ILocalizable
    {
        /// <summary>
        /// Parameterless constructor for derived types. It builds the controls and runs
        /// Initialized, like the public constructor, but without an owner bar.
        /// </summary>
        protected PrintControl()
            :
            base()
        {
            InitializeComponent();
            Initialized();
        }

        public PrintControl(RibbonBar owner = null)
            :
            base(owner)
        {
            InitializeComponent();
            Initialized();
        }

        /// <summary>
        /// Chains to the owner constructor so the controls exist before the Project setter touches
        /// documentPicker and printersComboBox.
        /// </summary>
        public PrintControl(RibbonBar owner, Project project)
            :
            this(owner)
        {
            Project = project;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplyLocalization();
        }

        private Project project = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set
            {
                // A null project is stored, but the picker, printer list and renderer keep their
                // previous contents.
                project = value;
                if (project != null)
                {
                    documentPicker.Project = project;
                    documentPicker.SelectAll();
                    // Passes a new list, so the renderer gets a snapshot of project.Documents as
                    // it is at this point.
                    this.PrintSettings.SetPrintedDocuments(new List<SimDocument>(project.Documents));
                    useMetricSystem = RegionInfo.CurrentRegion.IsMetric;
                    BindData();
                }
            }
        }

        /// <summary>
        /// Returns the renderer's own settings object, so writes through this property change what
        /// the renderer and preview use.
        /// </summary>
        public DocumentPrintSettings PrintSettings
        {
            get
            {
                return printRenderer.DefaultSettings;
            }
        }

        DocumentPrintRenderer printRenderer = new DocumentPrintRenderer(96);

        private PageSettings PageSettings
        {
            get { return printRenderer.PageSettings; }
        }

        /// <summary>
        /// Time of the latest change, compared in UpdateTimer_Tick to delay the redraw.
        /// </summary>
        DateTime lastValueChange;

        bool useMetricSystem = true;

        private void BindData()
        {
            // Starts empty, so the printer loop below adds nothing if reading the installed
            // printers throws.
            PrinterSettings.StringCollection printers = new PrinterSettings.StringCollection(new string[] { });
            try
            {
                printers = PrinterSettings.InstalledPrinters;
            }
            catch { }

            // The preferred printer is the saved last-used name. If that name is empty, the name
            // from FixPrinterSettings on a fresh PrinterSettings is used.
            string lastUsedPrinterName = Properties.Settings.Default.LastUsedPrinter;
            if (string.IsNullOrEmpty(lastUsedPrinterName))
            {
                lastUsedPrinterName = DiagramPrintRenderer.FixPrinterSettings(new PrinterSettings()).PrinterName;
            }

            // Each printer is appended, and a name match is selected straight away at index
            // ItemsCount - 1. If nothing matches, the combo keeps its existing selection.
            foreach (string printer in printers)
            {
                printersComboBox.AddItem(printer);
                if (lastUsedPrinterName == printer)
                {
                    printersComboBox.SelectedIndex = printersComboBox.ItemsCount - 1;
                }
            }
            // Page counts stored in the project take priority. The global user settings are read
            // only when the project has none.
            if (!LoadProjectPrintSettings())
                LoadGlobalPrintSettings();
        }

        private void LoadGlobalPrintSettings()
        {
            var set = Properties.Settings.Default;
            // Global values are applied only when both are positive. Otherwise the controls keep
            // their designer defaults of 2 horizontal and 1 vertical.
            if (set.PrintSubPagesX > 0 && set.PrintSubPagesY > 0)
            {
                horizontalPagesNumericUpDown.Value = set.PrintSubPagesX;
                verticalPagesNumericUpDown.Value = set.PrintSubPagesY;
            }
        }

        private void DocumentPicker_SelectedDocumentsChanged(object sender, EventArgs e)
        {
            this.PrintSettings.SetPrintedDocuments(documentPicker.GetSelectedDocuments());
            DelayedUpdatePrintPreview();
        }

        /// <summary>
        /// Rebuilds the renderer's page and margin rectangles from the current page settings, then
        /// redraws the preview. With complete set, it first reloads the selected documents. It does
        /// nothing without a project or settings.
        /// </summary>
        private void UpdatePrintPreview(bool complete = false)
        {
            if (project == null)
                return;
            if (this.PrintSettings == null)
                return;
            DocumentPrintSettings ps = printRenderer.DefaultSettings;
            if (ps == null)
                return;

            if (complete)
            {
                this.PrintSettings.SetPrintedDocuments(new List<SimDocument>(documentPicker.GetSelectedDocuments()));
            }

            // Every refresh resets paging to automatic with both sub-page counts at -1.
            ps.PagingMode = PrintPagingMode.Auto;
            ps.SubPagesX = -1;
            ps.SubPagesY = -1;
            try
            {
                Rectangle pageBounds = PageSettings.Bounds;
                // Swaps width and height when the bounds disagree with the Landscape flag. For
                // example, portrait bounds of 1100x850 become 850x1100.
                if ((PageSettings.Landscape == false) && (pageBounds.Width > pageBounds.Height) ||
                (PageSettings.Landscape == true) && (pageBounds.Width < pageBounds.Height))
                    pageBounds = new Rectangle(pageBounds.X, pageBounds.Y, pageBounds.Height, pageBounds.Width);
                ps.PageBounds = pageBounds;
                printRenderer.DefaultSettings.PageBounds = pageBounds;
                Margins m = PageSettings.Margins;
                // The margin rectangle is the page minus each margin. A page of 850x1100 at (0,0)
                // with 100 on every side gives (100,100,650,900).
                ps.MarginBounds = new Rectangle(pageBounds.X + m.Left, pageBounds.Y + m.Top, pageBounds.Width - m.Left - m.Right, pageBounds.Height - m.Top - m.Bottom);
                printRenderer.DefaultSettings.MarginBounds = ps.MarginBounds;
            }
            catch { }

            base.Update();

            // The renderer is assigned again before invalidating, so the preview always draws from
            // the shared instance.
            printPreviewControl.Renderer = printRenderer;
            printPreviewControl.InvalidatePreview();
        }

        /// <summary>
        /// Converts a UI value to an integer setting. With metric, the value is multiplied by
        /// 0.3937 (inches per centimetre) and then by 100, so 2.5 becomes 98. Otherwise it is
        /// multiplied by 100, so 1.5 becomes 150.
        /// </summary>
        private int ConvertToSettingValue(decimal value)
        {
            if (this.useMetricSystem)
            {
                return (int)Math.Round((float)value * 0.3937 * 100);
            }
            else
            {
                return (int)Math.Round((float)value * 100);
            }
        }

        /// <summary>
        /// Inverse of ConvertToSettingValue, rounded to one decimal. With metric, 98 becomes 98 /
        /// 0.3937 / 100 = 2.49, which rounds to 2.5. Otherwise 150 becomes 1.5.
        /// </summary>
        private decimal ConvertToUIValue(int value)
        {
            if (this.useMetricSystem)
            {
                return (decimal)Math.Round((float)value / 0.3937 / 100, 1);
            }
            else
            {
                return (decimal)Math.Round((float)value / 100, 1);
            }
        }

        #region ILocalizable Members

        public string LocalizedFormName
        {
            get { return "PrintForm"; }
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            if (string.IsNullOrEmpty(LocalizedFormName))
                return null;

            SpecializedLocalizer localizer = Localizer.Instance.GetFormLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        #endregion

        private void HorizontalPagesNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            DelayedUpdatePrintPreview();
        }

        private void VerticalPagesNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            DelayedUpdatePrintPreview();
        }

        /// <summary>
        /// After the dialog returns OK, this selects the first combo item whose Tag equals the
        /// renderer's printer name. That selection raises SelectedIndexChanged, which writes the
        /// name back to the renderer.
        /// </summary>
        private void PropertiesButton_Click(object sender, EventArgs e)
        {
            if (printRenderer.ShowPrintDialog(ParentForm) == DialogResult.OK)
            {
                for (int i = 0; i < printersComboBox.ItemsCount; i++)
                {
                    var printer = printersComboBox.ListItems[i].Tag as string;
                    if (printer != null)
                    {
                        if (printer == printRenderer.PrinterSettings.PrinterName)
                        {
                            printersComboBox.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }

        private void PrintersComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The renderer's printer always follows the combo selection, which is cast to string.
            printRenderer.PrinterSettings.PrinterName = (string)printersComboBox.SelectedItem;
        }

        /// <summary>
        /// Repeated calls only move lastValueChange forward. A running timer is left alone, so one
        /// redraw follows a burst of changes.
        /// </summary>
        private void DelayedUpdatePrintPreview()
        {
            printPreviewControl.PreviewIsNotUpToDate = true;
            lastValueChange = DateTime.Now;
            if (!updateTimer.Enabled)
                updateTimer.Start();
        }

        public void SaveSettings()
        {
        }

        /// <summary>
        /// Takes the project from the owner's MainForm. This runs the full Project setter,
        /// including BindData.
        /// </summary>
        public override void UpdateContent()
        {
            base.UpdateContent();
            if (this.Owner.ParentForm is MainForm mf)
            {
                Project = mf.Project;
            }
        }

        /// <summary>
        /// When at least one printer is installed, this reloads the picker for the current project.
        /// SaveState and RestoreState keep the selection across the reload. The selection is then
        /// pushed to the renderer and a complete preview refresh follows. With no printers, the
        /// whole control is disabled.
        /// </summary>
        private void PrintControl_VisibleChanged(object sender, EventArgs e)
        {
            if (PrinterSettings.InstalledPrinters.Count > 0)
            {
                List<SimDocument> previousDocuments = documentPicker.GetSelectedDocuments();
                documentPicker.SaveState();
                documentPicker.Project = project;
                documentPicker.RestoreState();
                printRenderer.DefaultSettings.SetPrintedDocuments(documentPicker.GetSelectedDocuments());
                printRenderer.Update();
                UpdatePrintPreview(complete: true);
            }
            else
            {
                Enabled = false;
            }
        }

        /// <summary>
        /// Copies paging and bounds into the project's print settings, creating them if absent.
        /// LoadProjectPrintSettings reads them the next time the project is bound.
        /// </summary>
        private void PrintPreviewControl_PrintCompleted(object sender, EventArgs e)
        {
            if (project != null)
            {
                if (project.PrintSettings == null)
                    project.PrintSettings = new ProjectPrintSettings();
                project.PrintSettings.SubPagesX = PrintSettings.SubPagesX;
                project.PrintSettings.SubPagesY = PrintSettings.SubPagesY;
                project.PrintSettings.MarginBounds = PrintSettings.MarginBounds;
                project.PrintSettings.PageBounds = PrintSettings.PageBounds;
            }
            SaveSettings();
        }

        private bool LoadProjectPrintSettings()
        {
            if(project != null)
            {
                if(project.PrintSettings != null)
                {
                    ProjectPrintSettings set = project.PrintSettings;
                    // Clamps to at least 1, the up-downs' Minimum. The -1 sub-page count set in
                    // UpdatePrintPreview therefore loads as 1.
                    horizontalPagesNumericUpDown.Value = Math.Max(1, set.SubPagesX);
                    verticalPagesNumericUpDown.Value = Math.Max(1, set.SubPagesY);
                    return true;
                }
            }
            return false;
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            // The timer ticks every 200 ms. With a change at t=0, the ticks up to 800 ms do
            // nothing, and the tick at 1000 ms stops the timer and redraws.
            if(DateTime.Now.Subtract(lastValueChange).TotalMilliseconds > 900)
            {
                updateTimer.Enabled = false;
                UpdatePrintPreview();
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Owns the update timer, so disposing this container also disposes the timer.
        /// </summary>
        private IContainer components = null;

        private SplitContainer splitContainer;
        private ElleRen.Controls.PrintPreview.PrintPreviewControl printPreviewControl;
        private TabControl sideTabControl;
        private TabPage documentsTabPage;
        private ElleRen.Controls.DocumentPicker.DocumentPicker documentPicker;
        private TabPage settingsTabPage;
        private System.Windows.Forms.Timer updateTimer;
        private Panel settingsPanel;
        private Panel panel;
        private ThemedNumericUpDown verticalPagesNumericUpDown;
        private ThemedNumericUpDown horizontalPagesNumericUpDown;
        private Label verticalLabel;
        private Label horizontalLabel;
        private GroupBox printerGroupBox;
        private Button propertiesButton;
        private Label printerInfoLabel;
        private ThemedComboBox printersComboBox;
        private Label printerLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the preview in the left split panel and the Documents and Settings tabs in the
        /// fixed right panel. It also wires the picker, combo, up-down, button, timer and
        /// visibility handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.splitContainer = new SplitContainer();
            this.printPreviewControl = new ElleRen.Controls.PrintPreview.PrintPreviewControl();
            this.sideTabControl = new TabControl();
            this.documentsTabPage = new TabPage();
            this.documentPicker = new ElleRen.Controls.DocumentPicker.DocumentPicker();
            this.settingsTabPage = new TabPage();
            this.settingsPanel = new Panel();
            this.panel = new Panel();
            this.printerGroupBox = new GroupBox();
            this.propertiesButton = new Button();
            this.printerInfoLabel = new Label();
            this.printersComboBox = new ThemedComboBox();
            this.printerLabel = new Label();
            this.verticalPagesNumericUpDown = new ThemedNumericUpDown();
            this.horizontalPagesNumericUpDown = new ThemedNumericUpDown();
            this.verticalLabel = new Label();
            this.horizontalLabel = new Label();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            ((ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.sideTabControl.SuspendLayout();
            this.documentsTabPage.SuspendLayout();
            this.settingsTabPage.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            this.panel.SuspendLayout();
            this.printerGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.verticalPagesNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.horizontalPagesNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.FixedPanel = FixedPanel.Panel2;
            this.splitContainer.Location = new Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.printPreviewControl);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.sideTabControl);
            this.splitContainer.Size = new Size(716, 640);
            this.splitContainer.SplitterDistance = 343;
            this.splitContainer.TabIndex = 1;
            // 
            // printPreviewControl
            // 
            this.printPreviewControl.Dock = DockStyle.Fill;
            this.printPreviewControl.Location = new Point(0, 0);
            this.printPreviewControl.Name = "printPreviewControl";
            this.printPreviewControl.PreviewIsNotUpToDate = false;
            this.printPreviewControl.Size = new Size(343, 640);
            this.printPreviewControl.TabIndex = 0;
            this.printPreviewControl.PrintCompleted += new EventHandler(this.PrintPreviewControl_PrintCompleted);
            // 
            // sideTabControl
            // 
            this.sideTabControl.Controls.Add(this.documentsTabPage);
            this.sideTabControl.Controls.Add(this.settingsTabPage);
            this.sideTabControl.Dock = DockStyle.Fill;
            this.sideTabControl.Location = new Point(0, 0);
            this.sideTabControl.Name = "sideTabControl";
            this.sideTabControl.SelectedIndex = 0;
            this.sideTabControl.Size = new Size(369, 640);
            this.sideTabControl.TabIndex = 0;
            // 
            // documentsTabPage
            // 
            this.documentsTabPage.Controls.Add(this.documentPicker);
            this.documentsTabPage.Location = new Point(4, 24);
            this.documentsTabPage.Name = "documentsTabPage";
            this.documentsTabPage.Padding = new Padding(3);
            this.documentsTabPage.Size = new Size(361, 612);
            this.documentsTabPage.TabIndex = 0;
            this.documentsTabPage.Text = "##Documents";
            this.documentsTabPage.UseVisualStyleBackColor = true;
            // 
            // documentPicker
            // 
            this.documentPicker.AllowMultiSelection = true;
            this.documentPicker.Dock = DockStyle.Fill;
            this.documentPicker.Location = new Point(3, 3);
            this.documentPicker.Name = "documentPicker";
            this.documentPicker.ShowSelectionButtons = false;
            this.documentPicker.Size = new Size(355, 606);
            this.documentPicker.TabIndex = 0;
            this.documentPicker.SelectedDocumentsChanged += new ElleRen.Controls.DocumentPicker.DocumentPicker.SelectedDocumentsChangedEventHandler(this.DocumentPicker_SelectedDocumentsChanged);
            // 
            // settingsTabPage
            // 
            this.settingsTabPage.Controls.Add(this.settingsPanel);
            this.settingsTabPage.Location = new Point(4, 24);
            this.settingsTabPage.Name = "settingsTabPage";
            this.settingsTabPage.Padding = new Padding(3);
            this.settingsTabPage.Size = new Size(361, 612);
            this.settingsTabPage.TabIndex = 1;
            this.settingsTabPage.Text = "##Settings";
            this.settingsTabPage.UseVisualStyleBackColor = true;
            // 
            // settingsPanel
            // 
            this.settingsPanel.AutoScroll = true;
            this.settingsPanel.Controls.Add(this.panel);
            this.settingsPanel.Dock = DockStyle.Fill;
            this.settingsPanel.Location = new Point(3, 3);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Size = new Size(355, 606);
            this.settingsPanel.TabIndex = 4;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.printerGroupBox);
            this.panel.Dock = DockStyle.Top;
            this.panel.Location = new Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Padding = new Padding(6);
            this.panel.Size = new Size(355, 558);
            this.panel.TabIndex = 4;
            this.panel.Text = "panel";
            // 
            // printerGroupBox
            // 
            this.printerGroupBox.Controls.Add(this.propertiesButton);
            this.printerGroupBox.Controls.Add(this.printerInfoLabel);
            this.printerGroupBox.Controls.Add(this.printersComboBox);
            this.printerGroupBox.Controls.Add(this.printerLabel);
            this.printerGroupBox.Dock = DockStyle.Top;
            this.printerGroupBox.Location = new Point(6, 6);
            this.printerGroupBox.Name = "printerGroupBox";
            this.printerGroupBox.Size = new Size(343, 77);
            this.printerGroupBox.TabIndex = 0;
            this.printerGroupBox.TabStop = false;
            this.printerGroupBox.Text = "##PrinterGroup";
            // 
            // propertiesButton
            // 
            this.propertiesButton.Location = new Point(84, 46);
            this.propertiesButton.Name = "propertiesButton";
            this.propertiesButton.Size = new Size(85, 23);
            this.propertiesButton.TabIndex = 2;
            this.propertiesButton.Text = "##Properties";
            this.propertiesButton.UseVisualStyleBackColor = true;
            this.propertiesButton.Click += new EventHandler(this.PropertiesButton_Click);
            // 
            // printerInfoLabel
            // 
            this.printerInfoLabel.AutoSize = true;
            this.printerInfoLabel.Location = new Point(175, 51);
            this.printerInfoLabel.Name = "printerInfoLabel";
            this.printerInfoLabel.Size = new Size(12, 15);
            this.printerInfoLabel.TabIndex = 3;
            this.printerInfoLabel.Text = "-";
            // 
            // printersComboBox
            // 
            this.printersComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.printersComboBox.AutoCompleteFromDropDown = false;
            this.printersComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.printersComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.printersComboBox.AutoHeight = true;
            this.printersComboBox.BackColor = SystemColors.Window;
            this.printersComboBox.BorderColor = SystemColors.WindowFrame;
            this.printersComboBox.ButtonSize = 20;
            this.printersComboBox.CustomItemDrawing = false;
            this.printersComboBox.DataSource = null;
            this.printersComboBox.DisplayMember = null;
            this.printersComboBox.DropDownHeight = 0;
            this.printersComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.printersComboBox.DropDownWidth = 0;
            this.printersComboBox.ItemCreationFunc = null;
            this.printersComboBox.ItemHeight = null;
            this.printersComboBox.ItemOffset = 3;
            this.printersComboBox.ItemPadding = new Padding(2);
            this.printersComboBox.Localizer = null;
            this.printersComboBox.Location = new Point(84, 19);
            this.printersComboBox.MaxDropDownItems = 10;
            this.printersComboBox.MaxLength = 32767;
            this.printersComboBox.Name = "printersComboBox";
            this.printersComboBox.SelectedIndex = -1;
            this.printersComboBox.SelectedItem = null;
            this.printersComboBox.SelectedListItem = null;
            this.printersComboBox.SelectedValue = null;
            this.printersComboBox.SelectionLength = 0;
            this.printersComboBox.SelectionStart = 0;
            this.printersComboBox.ShowBorder = true;
            this.printersComboBox.Size = new Size(253, 24);
            this.printersComboBox.TabIndex = 1;
            this.printersComboBox.UseDefaultTheme = true;
            this.printersComboBox.UseSystemTheme = true;
            this.printersComboBox.ValueMember = null;
            this.printersComboBox.SelectedIndexChanged += new EventHandler(this.PrintersComboBox_SelectedIndexChanged);
            // 
            // printerLabel
            // 
            this.printerLabel.AutoSize = true;
            this.printerLabel.Location = new Point(6, 22);
            this.printerLabel.Name = "printerLabel";
            this.printerLabel.Size = new Size(56, 15);
            this.printerLabel.TabIndex = 0;
            this.printerLabel.Text = "##Printer";
            // 
            // verticalPagesNumericUpDown
            // 
            this.verticalPagesNumericUpDown.AutoHeight = true;
            this.verticalPagesNumericUpDown.BackColor = SystemColors.Window;
            this.verticalPagesNumericUpDown.BorderColor = SystemColors.WindowFrame;
            this.verticalPagesNumericUpDown.ButtonSize = 20;
            this.verticalPagesNumericUpDown.DecimalPlaces = 0;
            this.verticalPagesNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.verticalPagesNumericUpDown.IsPercentage = false;
            this.verticalPagesNumericUpDown.Location = new Point(110, 115);
            this.verticalPagesNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.verticalPagesNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.verticalPagesNumericUpDown.Name = "verticalPagesNumericUpDown";
            this.verticalPagesNumericUpDown.ShowBorder = true;
            this.verticalPagesNumericUpDown.Size = new Size(52, 22);
            this.verticalPagesNumericUpDown.TabIndex = 6;
            this.verticalPagesNumericUpDown.ThousandsSeparator = false;
            this.verticalPagesNumericUpDown.UseDefaultTheme = true;
            this.verticalPagesNumericUpDown.UseSystemTheme = true;
            this.verticalPagesNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.verticalPagesNumericUpDown.ValueChanged += new EventHandler(this.VerticalPagesNumericUpDown_ValueChanged);
            // 
            // horizontalPagesNumericUpDown
            // 
            this.horizontalPagesNumericUpDown.AutoHeight = true;
            this.horizontalPagesNumericUpDown.BackColor = SystemColors.Window;
            this.horizontalPagesNumericUpDown.BorderColor = SystemColors.WindowFrame;
            this.horizontalPagesNumericUpDown.ButtonSize = 20;
            this.horizontalPagesNumericUpDown.DecimalPlaces = 0;
            this.horizontalPagesNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.horizontalPagesNumericUpDown.IsPercentage = false;
            this.horizontalPagesNumericUpDown.Location = new Point(110, 89);
            this.horizontalPagesNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.horizontalPagesNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.horizontalPagesNumericUpDown.Name = "horizontalPagesNumericUpDown";
            this.horizontalPagesNumericUpDown.ShowBorder = true;
            this.horizontalPagesNumericUpDown.Size = new Size(52, 22);
            this.horizontalPagesNumericUpDown.TabIndex = 4;
            this.horizontalPagesNumericUpDown.ThousandsSeparator = false;
            this.horizontalPagesNumericUpDown.UseDefaultTheme = true;
            this.horizontalPagesNumericUpDown.UseSystemTheme = true;
            this.horizontalPagesNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.horizontalPagesNumericUpDown.ValueChanged += new EventHandler(this.HorizontalPagesNumericUpDown_ValueChanged);
            // 
            // verticalLabel
            // 
            this.verticalLabel.AutoSize = true;
            this.verticalLabel.Location = new Point(30, 117);
            this.verticalLabel.Name = "verticalLabel";
            this.verticalLabel.Size = new Size(59, 15);
            this.verticalLabel.TabIndex = 5;
            this.verticalLabel.Text = "##Vertical";
            // 
            // horizontalLabel
            // 
            this.horizontalLabel.AutoSize = true;
            this.horizontalLabel.Location = new Point(30, 91);
            this.horizontalLabel.Name = "horizontalLabel";
            this.horizontalLabel.Size = new Size(76, 15);
            this.horizontalLabel.TabIndex = 3;
            this.horizontalLabel.Text = "##Horizontal";
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 200;
            this.updateTimer.Tick += new EventHandler(this.UpdateTimer_Tick);
            // 
            // PrintControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.splitContainer);
            this.Name = "PrintControl";
            this.Size = new Size(716, 640);
            this.VisibleChanged += new EventHandler(this.PrintControl_VisibleChanged);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.sideTabControl.ResumeLayout(false);
            this.documentsTabPage.ResumeLayout(false);
            this.settingsTabPage.ResumeLayout(false);
            this.settingsPanel.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.printerGroupBox.ResumeLayout(false);
            this.printerGroupBox.PerformLayout();
            ((ISupportInitialize)(this.verticalPagesNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.horizontalPagesNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
