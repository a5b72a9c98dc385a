/*
 * Drives a print page: a preview next to a side panel where the user picks diagrams and sets
 * printer, paper, margins, pages per diagram and print range, all feeding one
 * DiagramPrintRenderer. Assigning Project fills the picker and combo boxes from the project, the
 * installed printers, the paper sizes and the stored application settings. After that, each
 * control's handler writes into the renderer's PageSettings or print settings and then calls
 * UpdatePrintPreview, which picks the diagram list, sets sub-page counts and page and margin
 * rectangles, and redraws the preview. The UI shows lengths in centimetres or inches depending on
 * the region, while PageSettings holds hundredths of an inch, so ConvertToSettingValue and
 * ConvertToUIValue translate at every boundary. SaveSettings writes the current state back into
 * the settings that BindData reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Localization;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Commands.Diagram;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Diagrams.UML;
using ElleRen.Core.Projecting;
using ElleRen.Printing;
using ElleRen.Printing.Diagrams;
using ElleRen.Properties;
using ElleRen.SvgRendering;
using Margins = System.Drawing.Printing.Margins;

namespace ElleRen.Dialogs.Print
{

    /// <summary>
    /// Contrôle de print
    /// </summary>
    public partial class PrintControl : BaseMenuPageContent, ILocalizable
    {
        /// <summary>
        /// Projet
        /// </summary>
        Project project;

        /// <summary>
        /// Projet
        /// </summary>
        public Project Project
        {
            get { return project; }
            set
            {
                // Only a non-null project triggers binding; assigning null just clears the field
                // and leaves the controls as they were.
                project = value;
                if (project != null)
                {
                    // Every project diagram is printed by default; SelectAll on the picker then
                    // makes the picker agree with this list.
                    PrintSettings.SetPrintedDiagrams(new List<Diagram>(project.Diagrams));
                    diagramPicker.Project = project;
                    diagramPicker.SelectAll();
                    // The unit choice must be set before BindData, because BindData converts the
                    // paper size and the stored margins into UI values with it.
                    useMetricSystem = RegionInfo.CurrentRegion.IsMetric;
                    BindData();
                }
            }
        }

        /// <summary>
        /// Paramètres de l'impression
        /// </summary>
        public DiagramPrintSettings PrintSettings { get { return printRenderer.Settings; } }
        /// <summary>
        /// Paramètres de l'impression
        /// </summary>
        PageSettings PageSettings { get { return printRenderer.PageSettings; } }
        /// <summary>
        /// Dernière valeur de "imprimer seulement la sélection"
        /// </summary>
        bool? lastPrintOnlySelection;

        /// <summary>
        /// Cache of the diagrams built from the current selection for "print only selection"; it is
        /// filled on first use and reused while it is non-empty.
        /// </summary>
        private List<Diagram> selectionOnlyDiagrams = new List<Diagram>();

        /// <summary>
        /// Moteur d'impression
        /// </summary>
        DiagramPrintRenderer printRenderer = new DiagramPrintRenderer();

        /// <summary>
        /// When true the numeric boxes show centimetres, otherwise inches; it is read from the
        /// current region when a project is assigned.
        /// </summary>
        private bool useMetricSystem = true;

        /// <summary>
        /// Initialise une instance de <see cref="PrintControl"/>.
        /// </summary>
        protected PrintControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialise une instance de <see cref="PrintControl"/>.
        /// </summary>
        /// <param name="owner">Element parent</param>
        public PrintControl(RibbonBar owner = null)
            : base(owner)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialise une instance de <see cref="PrintControl"/>.
        /// </summary>
        /// <param name="owner">Element parent</param>
        /// <param name="project">Projet</param>
        public PrintControl(RibbonBar owner, Project project)
            : this(owner)
        {
            // Chaining to the owner constructor runs InitializeComponent first, so the Project
            // setter finds diagramPicker and the combo boxes already created.
            Project = project;
        }

        /// <summary>
        /// Chargement
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplyLocalization();
        }

        /// <summary>
        /// Charge les données dans le contrôle
        /// </summary>
        void BindData()
        {
            PrinterSettings.StringCollection printers = PrinterSettings.InstalledPrinters;
            // An empty stored printer name falls back to the name a fresh PrinterSettings reports,
            // so a matching installed printer is preselected.
            string lastPrinter = Settings.Default.LastUsedPrinter;
            if (string.IsNullOrEmpty(lastPrinter))
                lastPrinter = new PrinterSettings().PrinterName;
                
            foreach (string printerName in printers)
            {
                printersComboBox.Items.Add(printerName);
                // Setting SelectedIndex raises printersComboBox_SelectedIndexChanged, which copies
                // the name into the renderer's printer settings.
                if (lastPrinter == printerName)
                    printersComboBox.SelectedIndex = printersComboBox.Items.Count - 1;
            }

            PaperSize defaultPaperSize = PrintUtils.GetDefaultPaperSize();

            List<PaperSize> paperSizes = PrintUtils.GetPaperSizes();
            paperFormatComboBox.DisplayMember = "PaperName";
            foreach (PaperSize paperSize in paperSizes)
            {
                paperFormatComboBox.Items.Add(paperSize);
                // Sizes are matched by Kind, not by name or dimensions, so the entry of the
                // default kind is the one preselected.
                if (paperSize.Kind == defaultPaperSize.Kind)
                    paperFormatComboBox.SelectedIndex = paperFormatComboBox.Items.Count - 1;
            }
            // The "Custom" entry is appended after all real sizes; SetCustomSize relies on it
            // being the last item when it selects Items.Count - 1.
            paperFormatComboBox.Items.Add(new PaperSize("Custom", 300, 300));

            // Width and height come from the default paper size, not from the stored
            // PrintPaperSize; the combo's own handler does nothing here because it only acts when
            // the combo has focus.
            widthNumericUpDown.Value = ConvertToUIValue(defaultPaperSize.Width);
            heightNumericUpDown.Value = ConvertToUIValue(defaultPaperSize.Height);

            Settings settings = Settings.Default;
            // A zero sub-page count means nothing was stored yet, so the designer defaults stay;
            // in that case margins and orientation are not restored either.
            if (settings.PrintSubPagesX != 0 && settings.PrintSubPagesY != 0)
            {
                // Exactly 1×1 means one page per diagram; any other pair, such as 2×1, selects
                // multiple pages.
                if (settings.PrintSubPagesX == 1 && settings.PrintSubPagesY == 1)
                    singlePageRadioButton.Checked = true;
                else
                    multiplePagesRadioButton.Checked = true;
                horizontalPagesNumericUpDown.Value = settings.PrintSubPagesX;
                verticalPagesNumericUpDown.Value = settings.PrintSubPagesY;
                // Checking these radio buttons and setting the margin boxes fires their handlers,
                // so orientation and margins also reach PageSettings and the preview is refreshed.
                landscapeRadioButton.Checked = settings.PrintLandscape;
                portraitRadioButton.Checked = !settings.PrintLandscape;
                leftMarginNumericUpDown.Value = ConvertToUIValue(settings.PrintMargins.Left);
                rightMarginNumericUpDown.Value = ConvertToUIValue(settings.PrintMargins.Right);
                topMarginNumericUpDown.Value = ConvertToUIValue(settings.PrintMargins.Top);
                bottomMarginNumericUpDown.Value = ConvertToUIValue(settings.PrintMargins.Bottom);
            }
        }

        /// <summary>
        /// Evènement sur le changement du diagramme sélectionné
        /// </summary>
        private void diagramPicker_SelectedDiagramsChanged(object sender, EventArgs e)
        {
            // The picker's selection replaces the printed list directly; UpdatePrintPreview only
            // overrides it again when the range radio buttons change.
            PrintSettings.SetPrintedDiagrams(diagramPicker.GetSelectedDiagrams());
            UpdatePrintPreview();
        }
        /// <summary>
        /// Mise à jour preview
        /// </summary>
        private void UpdatePrintPreview()
        {
            PrintSettings progressiveSettings = printRenderer.Settings;

            // A null last value forces a first choice; afterwards the list is rebuilt only when
            // the range option actually flips, so picker choices survive other setting changes.
            if (!lastPrintOnlySelection.HasValue || lastPrintOnlySelection != printOnlySelectionRadioButton.Checked)
            {
                if (printAllRadioButton.Checked)
                {
                    // Switching to "print all" restores every project diagram and drops any
                    // narrower choice made in the picker.
                    PrintSettings.SetPrintedDiagrams(new List<Diagram>(project.Diagrams));
                    lastPrintOnlySelection = false;
                }
                else
                {
                    // Selection diagrams are built once; the cached list is reused on later
                    // switches back to "selection only".
                    if (selectionOnlyDiagrams.Count == 0)
                        GenerateSelectionOnlyDiagrams();
                    PrintSettings.SetPrintedDiagrams(selectionOnlyDiagrams);
                    lastPrintOnlySelection = true;
                }
            }

            if (singlePageRadioButton.Checked)
            {
                progressiveSettings.SubPagesX = 1;
                progressiveSettings.SubPagesY = 1;
            }
            else
            {
                // The clamp keeps at least one sub-page per axis even if a box somehow yields
                // zero.
                progressiveSettings.SubPagesX = Math.Max((int)horizontalPagesNumericUpDown.Value, 1);
                progressiveSettings.SubPagesY = Math.Max((int)verticalPagesNumericUpDown.Value, 1);
            }
            try
            {
                // Reading bounds and margins goes through the printer's page settings; any
                // exception here is swallowed and the previous rectangles stay as they were.
                Rectangle pageBounds = PageSettings.Bounds;
                progressiveSettings.PageBounds = pageBounds;

                Margins margins = PageSettings.Margins;
                // Margin bounds are the page bounds shrunk by each margin: for a 850×1100 page
                // with 79 on every side this gives (79, 79, 692, 942).
                progressiveSettings.MarginBounds = new Rectangle(pageBounds.X + margins.Left, pageBounds.Y + margins.Top,
                    pageBounds.Width - margins.Left - margins.Right, pageBounds.Height - margins.Top - margins.Bottom);
            }
            catch
            {
            }
            
            printPreviewControl.Renderer = printRenderer;
            printPreviewControl.InvalidatePreview();
        }

        private void GenerateSelectionOnlyDiagrams()
        {
            // The project's registered form must be a MainForm, since the open diagrams and their
            // selections are fetched from it.
            MainForm form = (MainForm)project.RegistredForm;

            // A separate project carries the selection diagrams, sharing authors, description,
            // alias, style and type managers with the real one so elements render the same way.
            Project selectionProject = new Project(project.Name);
            selectionProject.Authors = project.Authors;
            selectionProject.Description = project.Description;
            selectionProject.AliasManager = project.AliasManager;
            selectionProject.StyleSet = project.StyleSet;
            selectionProject.TypeManager = project.TypeManager;
            Folder removeBonjourFolder = new Folder(project);
            selectionProject.AddFolder(removeBonjourFolder);

            Dictionary<Diagram, DiagramSelectionController> diagramsWithSelections = form.GetOpenDiagramsWithSelections();

            selectionOnlyDiagrams = new List<Diagram>();
            foreach (var data in diagramsWithSelections)
            {
                var selection = data.Value;
                // Diagrams with an empty selection produce no page.
                if (!selection.IsEmpty())
                {
                    Diagram selectionDiagram = new FlowchartDiagram(removeBonjourFolder);
                    // Elements are added layer by layer in the source diagram's layer order, and
                    // within a layer by descending OrderIndex.
                    foreach (var layer in data.Key.Layers)
                    {
                        foreach (var element in selection.Elements.Where(x => x.Layer == layer).OrderByDescending(x => x.OrderIndex))
                        {
                            selectionDiagram.AddElement(element);
                        }
                    }
                    removeBonjourFolder.AddDiagram(selectionDiagram);
                    selectionOnlyDiagrams.Add(selectionDiagram);
                }
            }
        }

        /// <summary>
        /// Mise à jour des marges
        /// </summary>
        void UpdateMargins()
        {
            // Each margin box is converted to hundredths of an inch before being stored, for
            // example 2 cm becomes 79.
            PageSettings.Margins.Left = ConvertToSettingValue(leftMarginNumericUpDown.Value);
            PageSettings.Margins.Right = ConvertToSettingValue(rightMarginNumericUpDown.Value);
            PageSettings.Margins.Top = ConvertToSettingValue(topMarginNumericUpDown.Value);
            PageSettings.Margins.Bottom = ConvertToSettingValue(bottomMarginNumericUpDown.Value);

            UpdatePrintPreview();   
        }

        /// <summary>
        /// Convertie une valeur de l'utilisateur vers la valeur interne
        /// </summary>
        int ConvertToSettingValue(decimal value)
        {
            // Metric input is centimetres times 0.3937 times 100: 2.5 cm gives 98.425, rounded to
            // 98; imperial input is inches times 100, so 1.5 gives 150.
            if (useMetricSystem)
                return (int)Math.Round((float)value * 0.3937 * 100);
            else
                return (int)Math.Round((double)((float)value * 100));
        }

        /// <summary>
        /// Convertie une valeur interne vers la valeur de l'utilisateur
        /// </summary>
        decimal ConvertToUIValue(int value)
        {
            // This reverses ConvertToSettingValue and rounds to one decimal: 98 gives 2.489 cm,
            // shown as 2.5; in inches 150 gives 1.5.
            if (useMetricSystem)
                return (decimal)Math.Round((float)value / 0.3937 / 100, 1);
            else
                return (decimal)Math.Round((double)(value / 100f), 1);
        }


        #region ILocalizable Members

        /// <summary>
        /// Retourne la nom de la fenêtre selon le dictionnaire de langue
        /// </summary>
        public string LocalizedFormName
        {
            get { return "PrintForm"; }
        }

        /// <summary>
        /// Applique la langue sur la fenêtre
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            if (string.IsNullOrEmpty(LocalizedFormName))
                return null;
            
            // The localizer replaces the "##" placeholder texts set on the controls with strings
            // for the current language.
            SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetFormLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }
        #endregion

        /// <summary>
        /// Évènement de changement de case à cocher
        /// </summary>
        private void singlePageRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        /// <summary>
        /// Évènement de changement de case à cocher
        /// </summary>
        private void multiplePagesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void marginsGroupBox_Enter(object sender, EventArgs e)
        {

        }

        private void leftMarginNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateMargins();
        }

        private void rightMarginNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateMargins();
        }

        private void topMarginNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateMargins();
        }

        private void bottomNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateMargins();
        }

        private void horizontalPagesNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void verticalPagesNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        /// <summary>
        /// Évènement sur clique sur "Propriétés"
        /// </summary>
        private void propertiesButton_Click(object sender, EventArgs e)
        {
            // After the printer dialog returns OK, the combo box is moved to whatever printer the
            // dialog chose, so the list matches the renderer.
            if (printRenderer.ShowPrintDialog(ParentForm) == DialogResult.OK)
            {
                for (int i = 0; i < printersComboBox.Items.Count; i++)
                {
                    // Only string items are compared; selecting the match raises the combo's
                    // handler, which writes the same name back into the renderer.
                    string item = printersComboBox.Items[i] as string;
                    if (item != null && item == printRenderer.PrinterSettings.PrinterName)
                    {
                        printersComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Valeur changée
        /// </summary>
        private void widthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The focus check keeps programmatic value changes, such as those made when a paper
            // format is chosen, from being treated as a custom size.
            if (widthNumericUpDown.Focused)
                SetCustomSize();
        }

        /// <summary>
        /// Applique une taille personalisée
        /// </summary>
        void SetCustomSize()
        {
            // Both boxes are read together because a size is only recognised when width and height
            // match an existing entry at once.
            int width = ConvertToSettingValue(widthNumericUpDown.Value);
            int height = ConvertToSettingValue(heightNumericUpDown.Value);

            PaperSize item = paperFormatComboBox.SelectedItem as PaperSize;
            if (item != null)
            {
                // If the chosen format already has these dimensions nothing changes; otherwise a
                // known size with the same dimensions is selected instead of "Custom".
                if (item.Width == width && item.Height == height)
                    return;

                foreach (PaperSize paperSize in paperFormatComboBox.Items)
                {
                    if (paperSize.Width == width && paperSize.Height == height)
                    {
                        paperFormatComboBox.SelectedItem = paperSize;
                        return;
                    }
                }
            }

            // Without a selected entry or any matching size, PageSettings gets a new size with the
            // typed dimensions and the combo shows the trailing "Custom" entry.
            PageSettings.PaperSize = new PaperSize();
            PageSettings.PaperSize.Height = height;
            PageSettings.PaperSize.Width = width;
            
            paperFormatComboBox.SelectedIndex = paperFormatComboBox.Items.Count - 1;
        }

        /// <summary>
        /// Valeur changée
        /// </summary>
        private void heightNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (heightNumericUpDown.Focused)
                SetCustomSize();
        }

        /// <summary>
        /// Valeur changée
        /// </summary>
        private void paperFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acting only when the combo has focus keeps selections made by BindData or
            // SetCustomSize from overwriting the width and height boxes.
            if (paperFormatComboBox.Focused)
            {
                PaperSize item = paperFormatComboBox.SelectedItem as PaperSize;
                if (item != null)
                {
                    PageSettings.PaperSize = item;
                    // Writing the boxes here does not loop back into SetCustomSize, because their
                    // handlers require the box itself to have focus.
                    widthNumericUpDown.Value = ConvertToUIValue(item.Width);
                    heightNumericUpDown.Value = ConvertToUIValue(item.Height);
                    UpdatePrintPreview();
                }
            }
        }

        /// <summary>
        /// Valeur changée
        /// </summary>
        private void portraitRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling orientation fires both radio handlers; each writes the same Landscape
            // value, so the preview is simply refreshed twice.
            PageSettings.Landscape = !portraitRadioButton.Checked;
            UpdatePrintPreview();
        }

        /// <summary>
        /// Valeur changée
        /// </summary>
        private void landscapeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            PageSettings.Landscape = landscapeRadioButton.Checked;
            UpdatePrintPreview();
        }

        /// <summary>
        /// Valeur changée
        /// </summary>
        private void printersComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            printRenderer.PrinterSettings.PrinterName = (string)printersComboBox.SelectedItem;
        }

        private void widthNumericUpDown_Validated(object sender, EventArgs e)
        {
            // Validation runs after the user leaves the box, so the size is applied even when the
            // value changed without keyboard focus on the box.
            SetCustomSize();
            UpdatePrintPreview();
        }

        private void heightNumericUpDown_Validated(object sender, EventArgs e)
        {
            SetCustomSize();
            UpdatePrintPreview();
        }

        private void leftMarginNumericUpDown_Validated(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void rightMarginNumericUpDown_Validated(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void topMarginNumericUpDown_Validated(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void bottomMarginNumericUpDown_Validated(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void printAllRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        private void printOnlySelectionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePrintPreview();
        }

        public void SaveSettings()
        {
            // Margins are pushed from the boxes first so the stored values match what is on
            // screen.
            UpdateMargins();

            Settings.Default.PrintPaperSize =
                new Size(PageSettings.PaperSize.Width, PageSettings.PaperSize.Height);
            Settings.Default.PrintPaperSizeKind = PageSettings.PaperSize.Kind;
            // Sub-page counts come from the renderer settings, which UpdatePrintPreview keeps at
            // 1×1 in single-page mode.
            Settings.Default.PrintSubPagesX = printRenderer.Settings.SubPagesX;
            Settings.Default.PrintSubPagesY = printRenderer.Settings.SubPagesY;
            Settings.Default.PrintMargins = PageSettings.Margins;
            Settings.Default.PrintLandscape = PageSettings.Landscape;
        }

        public override void UpdateContent()
        {
            base.UpdateContent();
            // Reassigning Project reruns the whole binding with the main form's current project.
            if (Owner.ParentForm is MainForm)
                Project = ((MainForm)Owner.ParentForm).Project;
        }
    }
}
