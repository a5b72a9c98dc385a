/*
 * Shows a dialog that turns the project, or the parts checked in the tree picker, into a
 * documentation file in one of six formats. On load it fills the template, theme and output-path
 * boxes and restores the last choices from application settings. Selecting a template that is a
 * script parses it and fills the settings grid with one row per user-input or optional command;
 * rows are kept per template file name so edits survive switching. Generate loads the template,
 * produces formatted text either through a document generator or a script evaluator, lays it out
 * into a universal document and saves it with a format-specific writer. One progress window spans
 * the run in thirds: evaluation, inline-object calculation, then writing.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Controls;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.ProgressForm;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Documenting;
using ElleRen.Core.Documenting.Document;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.ExpressionEvaluation;
using ElleRen.Core.Generation.TemplateEvaluating;
using ElleRen.Core.Generation.TemplateEvaluating.Parsing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Documenting.Builder;
using ElleRen.Core.Documenting.Docx;
using ElleRen.Core.Documenting.Pdf;
using ElleRen.Core.TextRendering;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Geometry;
using ElleRen.Configuration;
using ElleRen.Properties;
using DocumentLibrary;
using DocumentLibrary.Html;
using DocumentLibrary.Pdf;
using DocumentLibrary.Rtf;
using ElleRen.Core.Exporting.Documentation;
using Sim.DocumentLibrary.Odt;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;
using ElleRen.Core.Generation.DocumentThemes;

namespace ElleRen.Dialogs.Generating.Documentation
{
    using Settings = ElleRen.Properties.Settings;
    using LengthUnit = GarreTix.Common.Geometry.LengthUnit;
    using FolderType = ElleRen.Configuration.FolderType;

    /// <summary>
    /// The Generate button carries DialogResult.OK, so every failure path sets DialogResult back to
    /// None to keep the dialog open after the message box.
    /// </summary>
    public class DocumentationForm : DialogForm
    {
        private Project project;
        /// <summary>
        /// Created anew for each generation and shared by the three progress handlers, which use it
        /// without a null check, so they must only fire while a generation is running.
        /// </summary>
        private ProgressForm progressForm;
        private SpecializedLocalizer localizer;
        private GridColumn checkColumn;
        private GridColumn settingValueColumn;
        private GridColumn settingNameColumn;
        /// <summary>
        /// Starts at 96 and is replaced by the vertical DPI of the paint graphics on every paint;
        /// it is passed with DeviceDpi to each TextRenderer.
        /// </summary>
        private float graphicsDpi = 96;

        /// <summary>
        /// Recent documentation folders; each one is joined with the current file name to fill the
        /// output box's drop-down.
        /// </summary>
        private List<string> alternativePaths = new List<string>();    
        /// <summary>
        /// Template whose settings now fill the grid, compared by reference in BindTemplateSettings
        /// to detect a switch.
        /// </summary>
        private IDocumentationTemplate displayedTemplateSettings;
        /// <summary>
        /// Grid rows of templates shown earlier, keyed by template Filename; templates with a null
        /// Filename are never stored here.
        /// </summary>
        private Dictionary<GarreTixPath, List<GridRow>> savedSettings
            = new Dictionary<GarreTixPath, List<GridRow>>();

        private Button cancelButton;
        private Button generateButton;
        private TabControl mainTabControl;
        private TabPage generalTabPage;
        private Button browseOutputFileButton;
        private Label outputFileNameLabel;
        private GroupBox outputGroupBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox formatComboBox;
        private Label formatLabel;
        private GroupBox templateGroupBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox templateComboBox;
        private Label templateLabel;
        private CheckBox openAfterGenerationCheckBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox outputFileNameComboBox;
        private TabPage contentTabPage;
        private ElleRen.Controls.ProjectTreePicker.ProjectTreePicker projectTreePicker;
        private TabPage templateSettingsTabPage;
        private FastGrid settingsGrid;
        private GarreTix.Controls.ThemedControls.ThemedComboBox themeComboBox;
        private Label themeLabel;
        private IContainer components = null;

        /// <summary>
        /// The setter only replaces the field; it does not rebind the tree picker, which got its
        /// project in the constructor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

	    /// <summary>
	    /// The designer controls must exist before scaling and the format list are set up. The
	    /// picker then gets the project, opens two levels and checks everything, so by default the
	    /// whole project is documented.
	    /// </summary>
	    public DocumentationForm(Project project)
	    {
		    InitializeComponent();
            InitializeScalingAndTheme();
            SetMinimumSize(300, 305);            
		    
            InitializeFormatTypes();
		    this.project = project;
            this.projectTreePicker.Project = project;
            this.projectTreePicker.Expand(2);
            this.projectTreePicker.CheckAll();
	    }		
	    		
	    /// <summary>
	    /// These six texts are matched exactly by GetWriter, GetFilter and IsFinalRenderingNeeded,
	    /// and are lowercased to form the file extension.
	    /// </summary>
	    private void InitializeFormatTypes()
	    {
            this.formatComboBox.SetItems(new string[] { "DOCX", "HTML", "ODT", "PDF", "RTF", "TXT" });
	    }
        
        /// <summary>
        /// Without the documentation feature the form is disabled and closing is queued with
        /// BeginInvoke, so Close runs after the activation handling has finished instead of inside
        /// it.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.Documentation))
            {
                Enabled = false;
                BeginInvoke(new MethodInvoker(CloseIt));
            }
        }

	    private void CloseIt()
	    {
		    Close();		    
	    }
	    
	    /// <summary>
	    /// Order matters: the grid columns must exist before the first template is selected,
	    /// because that selection raises templateComboBox_SelectedIndexChanged, which fills the
	    /// grid. The default path must be set before the alternatives are built from its file name.
	    /// Saved settings come last so they override the first-item defaults.
	    /// </summary>
	    private void DocumentationForm_Load(object sender, EventArgs e)
	    {               
            this.BindTemplates();
            this.BindThemes();
		    this.InitializeSettingsGrid();
		    if (this.templateComboBox.ItemsCount > 0)
		        this.templateComboBox.SelectedIndex = 0;
            this.SetDefaultOutputFile();
            this.BindAlternativeOutputFileNames();
            this.LoadDialogSettings();
	    }
        
        /// <summary>
        /// Project themes come first, then every .simdth file in the documentation templates
        /// folder, each loaded at once and wrapped in a ThemeListItem.
        /// </summary>
        private void BindThemes()
        {
            this.themeComboBox.Clear();

            // All included document themes
            foreach (DocumentTheme theme in this.project.DocumentThemes)
            {
                this.themeComboBox.AddItem(new ThemeListItem(theme));
            }

            // Additional document themes in Documentation Templates folder
            string themesFolderPath = ApplicationPaths.Instance.DocumentationTemplatesPath;
            if (Directory.Exists(themesFolderPath))
            {
                string[] themeFiles = Directory.GetFiles(themesFolderPath, "*.simdth");

                foreach (string themeFile in themeFiles)
                {
                    string name = Path.GetFileNameWithoutExtension(themeFile);
                    DocumentTheme theme = DocumentTheme.Load(themeFile);
                    this.themeComboBox.AddItem(new ThemeListItem(theme));
                }
            }

            // Selecting the first item makes GetSelectedTheme return a theme whenever at least one
            // exists.
            if (this.themeComboBox.ItemsCount > 0)
                this.themeComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Fixed counts are reset before Clear and set again after the narrow 15-pixel header
        /// column is added. The check column carries the tree lines and holds bools.
        /// AddTemplateSettingRows passes null, true, the name and the value in the same order as
        /// these columns. GetTemplateSettings reads checkColumn and settingValueColumn through
        /// these fields.
        /// </summary>
        private void InitializeSettingsGrid()
	    {            
            this.settingsGrid.FixedColumns = 0;
            this.settingsGrid.FixedRows = 0;
            this.settingsGrid.Clear();
            this.settingsGrid.AddColumn("", "", 15);
            this.settingsGrid.FixedColumns = 1;  
            
            checkColumn = this.settingsGrid.AddColumn("Check", "Check");
            checkColumn.EditorType = ValueEditorType.CheckBox;
            checkColumn.IsEditable = true;
            checkColumn.ShowTree = true;
            checkColumn.BasicWidth = 30;
            checkColumn.Type = typeof(bool);
            settingNameColumn = this.settingsGrid.AddColumn("Setting", "Setting");
            settingValueColumn = this.settingsGrid.AddColumn("Value", "Value");
            settingValueColumn.IsEditable = true;
            this.settingsGrid.ClearRows();            
	    }

        /// <summary>
        /// Keeps the localizer returned by the base class.
        /// </summary>
        public override SpecializedLocalizer ApplyLocalization()
        {
            localizer = base.ApplyLocalization();
            return localizer;
        }

        /// <summary>
        /// Folders with a null path are dropped. SaveDialogSettings adds each used output folder to
        /// this same recent-folder list.
        /// </summary>
        private void BindAlternativeOutputFileNames() 
        {
            this.alternativePaths = FolderManager.Default.GetFolders(FolderType.DocumentationGeneration)
                .Select(x => x.Path?.ToString())
                .Where(x => x != null)
                .ToList(); 
            UpdateAlternativeOutputFileNames(); 
        }

        /// <summary>
        /// Clear, AddItem and the Text assignment below can raise TextChanged, which calls this
        /// method again; changingAlternatives stops that re-entry. Example: with text
        /// "C:\Docs\Shop.pdf" and recent folder "D:\Out", the drop-down gets "D:\Out\Shop.pdf".
        /// </summary>
        private void UpdateAlternativeOutputFileNames() 
        { 
            if (changingAlternatives)
                return;
            changingAlternatives = true;
            int selectionStart = this.outputFileNameComboBox.SelectionStart;
            int selectionLength = this.outputFileNameComboBox.SelectionLength;
            string oldText = this.outputFileNameComboBox.Text;            
            // For empty text the file name is empty, and Path.Combine then yields the bare folder
            // paths as items.
            string fileName = Path.GetFileName(this.outputFileNameComboBox.Text); 
            this.outputFileNameComboBox.Clear(); 
            foreach (string folder in this.alternativePaths) 
            { 
                if (!string.IsNullOrEmpty(folder)) 
                { 
                    string path = System.IO.Path.Combine(folder, fileName); 
                    this.outputFileNameComboBox.AddItem(path); 
                } 
            } 
            // The typed text and caret are put back after the rebuild, so rebuilding the list does
            // not change what the user is editing.
            this.outputFileNameComboBox.SelectionStart = selectionStart;
            this.outputFileNameComboBox.SelectionLength = selectionLength;
            this.outputFileNameComboBox.Text = oldText;
            changingAlternatives = false;
        }

        /// <summary>
        /// Builds "&lt;project folder&gt;\&lt;project name&gt;.&lt;format suffix&gt;", with the
        /// name part passed through GetCorrectFileName. Any exception leaves the box unchanged.
        /// </summary>
        private void SetDefaultOutputFile()
        {
            try
            {
                string fileName = GarreTixPath.GetDirectoryName(this.Project.Filename);
                fileName = Path.Combine(fileName, IOUtils.GetCorrectFileName(this.project.Name + "." + this.GetCurrentFormatSuffix()));
                this.outputFileNameComboBox.Text = fileName;
            }
            catch { }
        }

        /// <summary>
        /// Project templates are added as objects. Template files (*.simdt) are added as name and
        /// path pairs, and GetSelectedTemplate loads them only when selected.
        /// </summary>
        private void BindTemplates()
        {
            this.templateComboBox.Clear();
            foreach (IDocumentationTemplate template in this.project.Templates)
                this.templateComboBox.AddItem(template);

            string templatesFolderPath = ApplicationPaths.Instance.DocumentationTemplatesPath;
            if (Directory.Exists(templatesFolderPath))
            {
                string[] templateFiles = Directory.GetFiles(templatesFolderPath, "*.simdt");
                
                foreach (string templateFile in templateFiles)
                {
                    string name = Path.GetFileNameWithoutExtension(templateFile);
                    this.templateComboBox.AddItem(
                        new ObjectComboItem(name, templateFile));
                }
            }        
        }

        private void GenerateButton_Click(object sender, EventArgs e)
	    {
            if (templateComboBox.SelectedListItem != null)
            {
                string filePath = outputFileNameComboBox.Text;
                // An invalid path is reported before anything is disabled or opened, and the
                // dialog stays open.
                if (!IOUtils.IsCorrectFilePath(filePath))
                {
                    Localizer.Instance.ShowLocalizedMessageBox("InvalidFileName", filePath,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.None;
                    return;
                }
                string outputFolder = System.IO.Path.GetDirectoryName(filePath);
                string format = this.formatComboBox.Text;
                try
                {
                    // The form stays disabled for the whole run; the finally block re-enables it
                    // on every path.
                    this.Enabled = false;               
            
                    UniversalDocument doc;
                    // Opening the target with FileMode.Create first makes a locked or forbidden
                    // path fail at once, before the slow generation. The using block releases the
                    // file before writer.Save writes to the same path.
                    using (FileStream outputFile = new FileStream(filePath, FileMode.Create,
                        FileAccess.ReadWrite))
                    {
                        progressForm = new ProgressForm();
                        progressForm.Show(this);

                        // Choices are saved before generation, so they are remembered even if
                        // generation then fails.
                        SaveDialogSettings();
                        IDocumentationTemplate template = this.GetSelectedTemplate();
                        FormattedText docText = null;

                        // Only these two template kinds produce text; any other kind leaves
                        // docText null.
                        SimDocument simTemplate = template as SimDocument;
                        if (simTemplate != null)
                            docText = GenerateDocumentation(simTemplate);
                        else
                        {
                            DocumentationTemplateScript script = template as DocumentationTemplateScript;
                            if (script != null)
                                docText = GenerateDocumentation(script);
                        }

                        doc = CreateUniversalDocument(docText, format);
                    }                
                    
                    // Writing takes the last third of the progress bar; OutputPath receives the
                    // target's folder.
                    DocumentWriter writer = GetWriter(doc, format);
                    writer.ProgressNotified += Writer_ProgressNotified;
                    writer.OutputPath = outputFolder;
                    writer.Save(filePath);                

                    // The document is already saved at this point, so a failure to open it is
                    // ignored.
                    if (this.openAfterGenerationCheckBox.Checked)
                    {
                        try
                        {
                            NetCoreUtils.OpenUrlInBrowser(filePath);
                        }
                        catch
                        { }
                    }
                }
                catch (IOException exc)
                {
                    // The low 16 bits of the HRESULT are the Win32 error code; for example
                    // 0x80070020 masked with 0xFFFF gives 32.
                    int errorCode = System.Runtime.InteropServices.Marshal.GetHRForException(exc) & ((1 << 16) - 1);
                    if ((errorCode == 32) || (errorCode == 33)) // ERROR_SHARING_VIOLATION || ERROR_LOCK_VIOLATION
                    {
                        Localizer.Instance.ShowLocalizedMessageBox("DocumentationGenerationFileLocked", filePath,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        DialogResult = DialogResult.None;
                        return;
                    }
                    // Any other failure of reading or writing (a picture file missing, say) left the
                    // document empty without a word: the user is told what failed.
                    Localizer.Instance.ShowLocalizedMessageBox("SavingError", exc.Message,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.None;
                    return;
                }
                catch (UnauthorizedAccessException)
                {
                    Localizer.Instance.ShowLocalizedMessageBox("UnauthorizedAccess", filePath,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.None;
                    return;
                }
                finally
                {
                    // The progress window is closed only if it was created and is still showing.
                    if (this.progressForm != null && progressForm.Visible)
                        progressForm.Close();
                    this.Enabled = true;
                }
            }
	    }

        /// <summary>
        /// Maps the writer's 0 to 1 onto the last third; 0.5 gives about 0.6666 + 0.1667 = 0.833.
        /// </summary>
        private void Writer_ProgressNotified(object sender, ElleRen.Core.Documenting.ProgressEventArgs e)
        {                    
            progressForm.SetProgress(0.6666 + e.Progress * 0.3333); 
        }

        /// <summary>
        /// Dynamic parts are refreshed, then the text is laid out in graphics mode. Each inline
        /// object is calculated, and the layout is then recomputed so the rendering passed to the
        /// builder includes those objects. Progress covers the middle third.
        /// </summary>
        private UniversalDocument CreateUniversalDocument(FormattedText text, string format)
        {
            FormattedTextUpdater updater = new FormattedTextUpdater(Project, text);
            updater.UpdateDynamicParts();
            TextRenderer renderer = new TextRenderer(this.DeviceDpi, graphicsDpi);
            renderer.RenderMode = RenderMode.Graphics;
            renderer.Text = text;       
            renderer.UpdateGeneratedParts();
            renderer.Calculate();

            var parts = renderer.Rendering.GetRenderedParts();

            // With 100 parts the bar moves at i = 0, 20, 40, 60 and 80; i = 20 gives 0.3333 + 0.2
            // × 0.3333 ≈ 0.400.
            const int calculationsPerOneUpdate = 20;
            for (int i = 0; i < parts.Count; i++)
            {
                RenderedPart part = parts[i];
                if (part.TextPart.InlineObject != null)
                    part.TextPart.InlineObject.Calculate();

                if (i % calculationsPerOneUpdate == 0)
                    progressForm.SetProgress((float)(0.3333 + (float)i / (float)parts.Count * 0.3333));
            }

            renderer.UpdateGeneratedParts();
            renderer.Calculate();
            DocumentBuilder builder = new DocumentBuilder(text, renderer.Rendering);
            // Final rendering is switched off only for DOCX and ODT; see IsFinalRenderingNeeded.
            builder.UseFinalRendering = IsFinalRenderingNeeded(format);
            UniversalDocument document = builder.Build();
            document.OriginalText = text;

            return document;
        }

        /// <summary>
        /// Covers each of the six names set in InitializeFormatTypes; any other text yields null.
        /// </summary>
        private DocumentWriter GetWriter(UniversalDocument outputDocument, string format)
        {
            DocumentWriter writer = null;

            switch (format)
            {
                case "ODT":
                    writer = GetOdtWriter(outputDocument);
                    break;
                case "RTF":
                    writer = GetRtfWriter(outputDocument);
                    break;
                case "HTML":
                    writer = GetHtmlWriter(outputDocument);
                    break;
                case "PDF":
                    writer = GetPdfWriter(outputDocument);
                    break;
                case "TXT":
                    writer = GetTxtWriter(outputDocument);
                    break;
                case "DOCX":
                    writer = GetDocxWriter(outputDocument);
                    break;
            }

            return writer;
        }

        /// <summary>
        /// Uses the checked tree with parent folders added. This path does not use the settings
        /// grid, the theme or table-of-contents generation.
        /// </summary>
        private FormattedText GenerateDocumentation(SimDocument template)
        {            
            AdjustedProjectTree tree = 
                this.projectTreePicker.GetAdjustedProjectTree();
            tree.AddParentFolders();
            DocumentationGenerator generator = new DocumentationGenerator(template, project, tree);
            SimDocument document = generator.GenerateDocument();
            FormattedText documentText = document.Text;
            return documentText;
        }

        /// <summary>
        /// Evaluates a script template using the checked rows from the settings grid, the picked
        /// tree, the selected theme and the template's named texts as variables. Evaluation takes
        /// the first third of progress. The table of contents is built afterwards, from the
        /// finished text.
        /// </summary>
        private FormattedText GenerateDocumentation(DocumentationTemplateScript templateScript)
        {
            AdjustedProjectTree tree =
                this.projectTreePicker.GetAdjustedProjectTree();
            tree.AddParentFolders();

            ExpressionEvaluator evaluator = new ExpressionEvaluator(templateScript.Script);            
            evaluator.TemplateSettings = GetTemplateSettings();
            evaluator.AdjustedProjectTree = tree;
            evaluator.ProgressNotified += Evaluator_ProgressNotified;
            evaluator.DocumentTheme = GetSelectedTheme();

            foreach (KeyValuePair<string, FormattedText> textPair in templateScript.Texts)
                evaluator.SetVariable(textPair.Key, textPair.Value);
            
            evaluator.Process(project);
            
            SimDocument document = evaluator.MainDocumentContext.Document;
            FormattedText documentText = document.Text;
            GenerateTableOfContents(documentText);
            return documentText;
        }

        /// <summary>
        /// The selected value is either a theme object, which is used as is, or a file path, which
        /// is loaded now; anything else passes no theme.
        /// </summary>
        private DocumentTheme? GetSelectedTheme()
        {
            DocumentTheme? theme;

            if (this.themeComboBox.SelectedValue is DocumentTheme docTheme)
                theme = docTheme;
            else if (this.themeComboBox.SelectedValue is string themeFilePath)
                theme = DocumentTheme.Load(themeFilePath);
            else
                theme = null;

            return theme;
        }

        /// <summary>
        /// Evaluation fills the first third of the bar, so 1.0 maps to 0.3333.
        /// </summary>
        private void Evaluator_ProgressNotified(object sender, ElleRen.Core.Generation.TemplateEvaluating.ProgressEventArgs e)
        {
            this.progressForm.SetProgress((float)(e.Progress * 0.3333));
        }

        /// <summary>
        /// Finds the placeholder part for the table of contents and deletes its text. The whole
        /// text is then laid out, with the default size converted from millimetres to the
        /// renderer's unit. The contents are inserted at the placeholder's start using the
        /// paragraph definition of its first paragraph. Without a placeholder the text is left
        /// unchanged.
        /// </summary>
        private void GenerateTableOfContents(FormattedText text)
        {
            TextPart part = TableOfContentGenerator.GetPartForTableOfContent(text);
            if (part != null)
            {
                text.DeleteText(part.FromIndex, part.Text.Length);

                TextRenderer renderer = new TextRenderer(this.DeviceDpi, graphicsDpi);
                renderer.RenderMode = RenderMode.Graphics;
                renderer.Text = text;
                renderer.DefaultSize = LengthUnit.Milimeter.ConvertTo(renderer.Unit, 
                    text.DefaultSizeInMM, this.DeviceDpi);                
                // Calculates, updates generated parts, then calculates again, so the layout
                // reflects the updated generated parts before headings are collected.
                renderer.Calculate();
                renderer.UpdateGeneratedParts();
                renderer.Calculate();

                var paragraph = text.GetParagraphs(part.FromIndex, part.ToIndex).FirstOrDefault();
                ParagraphDefinition parDef = paragraph?.Definition;
                TableOfContentGenerator tocGen = new TableOfContentGenerator(renderer.Rendering);
                tocGen.ParagraphDefinition = parDef;
                tocGen.InsertTableOfContent(renderer, part.FromIndex);
            }
        }

        /// <summary>
        /// DOCX and ODT return false; every other format returns true.
        /// </summary>
        private bool IsFinalRenderingNeeded(string format)
        {
            if (format == "DOCX" || format == "ODT")
                return false;
            return true;
        }

        /// <summary>
        /// The template is restored only when a saved path exists and matches a file item. Project
        /// templates are never saved, so they are never restored.
        /// </summary>
        private void LoadDialogSettings()
	    {            
            this.formatComboBox.SelectedValue = Settings.Default.DefaultDocumentationFormat;
            if (!String.IsNullOrEmpty(Settings.Default.DefaultDocumentationTemplate))
            {
                this.templateComboBox.SetSelectedObjectItemValue(
                    Settings.Default.DefaultDocumentationTemplate);
            }
            this.openAfterGenerationCheckBox.Checked = Settings.Default.OpenDocumentAfterGeneration;
	    }

        /// <summary>
        /// Only file-based templates store a path; the output folder joins the recent-folder list
        /// and Save persists all values.
        /// </summary>
        private void SaveDialogSettings()
        {
            Settings.Default.DefaultDocumentationFormat = this.formatComboBox.Text;
            if (this.templateComboBox.SelectedValue is ObjectComboItem item)
            {
                string fileName = (string)item.ObjectItem;
                Settings.Default.DefaultDocumentationTemplate = fileName;
            }
            Settings.Default.OpenDocumentAfterGeneration = this.openAfterGenerationCheckBox.Checked;
            string outPath = System.IO.Path.GetDirectoryName(this.outputFileNameComboBox.Text);
            FolderManager.Default.AddRecentFolder(outPath, FolderType.DocumentationGeneration);
            Settings.Default.Save();
        }

        /// <summary>
        /// Project templates are returned as stored. A file item is reloaded on every call, first
        /// as a SimDocument and, if that yields null, as a script. Each call therefore returns a
        /// new object, so BindTemplateSettings handles file templates through savedSettings by
        /// Filename. Returns null when nothing fitting is selected.
        /// </summary>
        private IDocumentationTemplate GetSelectedTemplate()
	    {
            if (templateComboBox.SelectedValue is IDocumentationTemplate template)
            {
                return template;
            }
            else if (templateComboBox.SelectedValue is ObjectComboItem item)
            {
                string fileName = (string)item.ObjectItem;
                SimDocument sim = SimDocument.Load(fileName);
                if (sim == null)
                    return DocumentationTemplateScript.Load(fileName);
                return sim;
            }
            return null;
	    }        

        /// <summary>
        /// Each of these factories wraps the built document in one format's writer; GetWriter
        /// chooses among them.
        /// </summary>
        private DocumentWriter GetPdfWriter(UniversalDocument document)
        {
            PdfWriter writer = new PdfWriter(document);            
            return writer;
        }

        private DocumentWriter GetHtmlWriter(UniversalDocument document)
        {
            HtmlWriter writer = new HtmlWriter(document);            
            return writer;
        }

        private DocumentWriter GetTxtWriter(UniversalDocument document)
        {
            TxtWriter writer = new TxtWriter(document);
            return writer;
        }

        private DocumentWriter GetOdtWriter(UniversalDocument document)
        {
            OdtWriter writer = new OdtWriter(document);
            return writer;
        }       

        private DocumentWriter GetDocxWriter(UniversalDocument document)
        {
            DocxWriter writer = new DocxWriter(document);
            return writer;
        }

        private DocumentWriter GetRtfWriter(UniversalDocument document)
        {
            RtfWriter writer = new RtfWriter(document);
            return writer;
        }
        
        /// <summary>
        /// The dialog starts in My Documents when the box is blank, otherwise in the folder of the
        /// current text. OK copies the chosen path, which raises TextChanged.
        /// </summary>
        private void BrowseOutputFileButton_Click(object sender, EventArgs e)
        {              
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.AddExtension = true;
            
            if (String.IsNullOrWhiteSpace(outputFileNameComboBox.Text))
                fileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            else
                fileDialog.InitialDirectory = Path.GetDirectoryName(this.outputFileNameComboBox.Text); 

            fileDialog.Filter = GetFilter();

            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {            
                this.outputFileNameComboBox.Text = fileDialog.FileName;
            }
        }

        /// <summary>
        /// Each filter pairs a description with a mask, separated by "|", and is passed through the
        /// localizer. Unknown format text gets only the all-files entry.
        /// </summary>
        private string GetFilter()
        {            
            string format = this.formatComboBox.Text;

            switch (format)
            {
                case "DOCX":
                    return Localizer.Instance.Localize("<DocxFormat> (*.docx)|*.docx|<AllFiles> (*.*)|*.*");
                case "ODT":
                    return Localizer.Instance.Localize("<OdtFormat> (*.odt)|*.odt|<AllFiles> (*.*)|*.*");                    
                case "RTF":                    
                    return Localizer.Instance.Localize("<RichTextFormat> (*.rtf)|*.rtf|<AllFiles> (*.*)|*.*");
                case "HTML":                    
                    return Localizer.Instance.Localize("<HtmlFormat> (*.html)|*.html|<AllFiles> (*.*)|*.*");
                case "PDF":                    
                    return Localizer.Instance.Localize("<PdfFormat> (*.pdf)|*.pdf|<AllFiles> (*.*)|*.*");
                case "TXT":
                    return Localizer.Instance.Localize("<TextFormat> (*.txt)|*.txt|<AllFiles> (*.*)|*.*");
                default:
                    return Localizer.Instance.Localize("<AllFiles> (*.*)|*.*");
            }
        }        

        public override string LocalizedFormName 
        {
          get { return "DocumentationGenerationForm"; }
        }

        /// <summary>
        /// Keeps the folder and base name and swaps the extension, for example "C:\Docs\Shop.docx"
        /// becomes "C:\Docs\Shop.pdf" on choosing PDF. A bare "Shop.docx" has an empty folder and
        /// becomes "Shop.pdf". Blank text is left alone.
        /// </summary>
        private void FormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            TryEnableGenerateButton();
            if (!String.IsNullOrEmpty(this.outputFileNameComboBox.Text)
                && this.outputFileNameComboBox.Text.Trim().Length > 0)
            {
                string extension = this.GetCurrentFormatSuffix();
                this.outputFileNameComboBox.Text = Path.Combine(
                    Path.GetDirectoryName(this.outputFileNameComboBox.Text),
                    Path.GetFileNameWithoutExtension(this.outputFileNameComboBox.Text) + "." + extension);
            }
        }

        /// <summary>
        /// For example "HTML" becomes "html".
        /// </summary>
        private string GetCurrentFormatSuffix()
        {
            return this.formatComboBox.Text.ToLower();
        }

        /// <summary>
        /// Enabled only when a format and a template are selected and the file name is not blank.
        /// </summary>
        private void TryEnableGenerateButton()
        {            
            this.generateButton.Enabled = (this.formatComboBox.SelectedIndex > -1
                && this.templateComboBox.SelectedIndex > -1
                && this.outputFileNameComboBox.Text.Trim().Length > 0);
        }

        /// <summary>
        /// With no template selected the grid is left as is. On a switch, the rows of the outgoing
        /// template are stored under its file name. The incoming template's rows are restored from
        /// that cache or, for a script, built from its user-input commands; SimDocument templates
        /// get no rows.
        /// </summary>
        private void BindTemplateSettings()
        {            
            IDocumentationTemplate template = this.GetSelectedTemplate();
            if (template == null)
                return;            

            if (this.displayedTemplateSettings != template)
            {
                if (this.displayedTemplateSettings != null
                && this.displayedTemplateSettings.Filename != null)
                {
                    // Remove first, because Dictionary.Add throws on an existing key; the new list
                    // copies the list but shares the row objects, so edited cell values are kept.
                    this.savedSettings.Remove(displayedTemplateSettings.Filename);
                    this.savedSettings.Add(displayedTemplateSettings.Filename,
                        new List<GridRow>(this.settingsGrid.Data.Rows));
                }

                this.displayedTemplateSettings = template;
                this.settingsGrid.BeginUpdate();
                // Keeps the fixed header row.
                this.settingsGrid.ClearNonFixedRows();
                if (displayedTemplateSettings.Filename != null
                    && savedSettings.ContainsKey(displayedTemplateSettings.Filename))
                {
                    List<GridRow> rows = savedSettings[displayedTemplateSettings.Filename];
                    foreach (GridRow row in rows)
                        settingsGrid.Data.AddRow(row);
                }
                else
                {
                    DocumentationTemplateScript templateScript = template as DocumentationTemplateScript;
                    if (templateScript != null)
                    {
                        TemplateParser parser = new TemplateParser(templateScript.Script);
                        parser.Parse();

                        IReadOnlyList<ITemplateCommand> userInputCommands = parser.UserInputCommands;
                        this.AddTemplateSettingRows(null, userInputCommands);
                    }
                }

                this.settingsGrid.AutoSizeColumn(this.settingNameColumn.Index);
                this.settingsGrid.EndUpdate();
            }
        }

        /// <summary>
        /// Recursive: an optional command becomes a row labelled by its first parameter without
        /// quotes, or by its name, and its nested commands become child rows one level deeper.
        /// Top-level rows get level 1. A user-input command gets its name, its first parameter, or
        /// its first parameter plus the second as the value. Other commands add no row. Every row
        /// starts checked and is tagged with its command.
        /// </summary>
        private void AddTemplateSettingRows(GridRow parentRow, IEnumerable<ITemplateCommand> commands)
        {
            foreach (ITemplateCommand command in commands)
            {
                var optionalCommand = command as OptionalCommand;
                if (optionalCommand != null)
                {
                    string localizationKey = command.Name;
                    if (command.Parameters.Count >= 1)
                        localizationKey = command.Parameters[0].RemoveStarEndQuotes();

                    var gridRow = this.settingsGrid.AddRow(null, true, localizationKey);
                    gridRow.Tag = command;

                    IReadOnlyList<ITemplateCommand> nestedCommands = optionalCommand.NestedCommands;
                    gridRow.TreeData = new TreeData();
                    gridRow.TreeData.HasChildren = nestedCommands.Any();
                    gridRow.TreeData.IsCollapsed = false;
                    gridRow.TreeData.Visible = true;
                    gridRow.TreeData.Parent = parentRow;
                    gridRow.TreeData.Level = (parentRow?.TreeData?.Level ?? 0) + 1;
                    if (nestedCommands.Count > 0)                    
                        this.AddTemplateSettingRows(gridRow, nestedCommands);
                }
                else if (command is UserInputCommand)
                {
                    if (command.Parameters.Count == 0)
                    {
                        GridRow gridRow = this.settingsGrid.AddRow(null, true, command.Name);
                        gridRow.Tag = command;
                        gridRow.TreeData = new TreeData { Visible = true, Parent = parentRow,
                            Level = (parentRow?.TreeData?.Level ?? 0) + 1, };
                    }
                    else if (command.Parameters.Count == 1)
                    {
                        GridRow gridRow = this.settingsGrid.AddRow(null, true,
                            command.Parameters[0].RemoveStarEndQuotes());
                        gridRow.Tag = command;
                        gridRow.TreeData = new TreeData
                        {
                            Visible = true,
                            Parent = parentRow,
                            Level = (parentRow?.TreeData?.Level ?? 0) + 1,
                        };
                    }
                    else if (command.Parameters.Count >= 2)
                    {
                        GridRow gridRow = this.settingsGrid.AddRow(null, true, command.Parameters[0].RemoveStarEndQuotes(),
                            command.Parameters[1]);
                        gridRow.Tag = command;
                        gridRow.TreeData = new TreeData
                        {
                            Visible = true,
                            Parent = parentRow,
                            Level = (parentRow?.TreeData?.Level ?? 0) + 1,
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Walks the rows in grid order; each checked row tagged with a command yields a text
        /// setting named by the command's Name rather than by its label. Unchecked rows are left
        /// out.
        /// </summary>
        private List<TemplateSetting> GetTemplateSettings()
        {
            List<TemplateSetting> settings = new List<TemplateSetting>();
            for (int i = 0; i < this.settingsGrid.Data.Rows.Count; i++)
            {
                var command = settingsGrid.Data.Rows[i].Tag as ITemplateCommand;
                if (command != null)
                {
                    var checkCell = settingsGrid.Data.GetCell(this.checkColumn, i);
                    if ((bool)checkCell.Value)
                    {
                        var valueCell = settingsGrid.Data.GetCell(this.settingValueColumn, i);
                        string value = valueCell.GetValueString();
                        TemplateSetting setting = new TemplateSetting(command.Name,
                            TemplateSettingType.Text, value);
                        settings.Add(setting);
                    }
                }
            }

            return settings;
        }

        /// <summary>
        /// A new template can change both the button state and the settings grid.
        /// </summary>
        private void templateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            TryEnableGenerateButton();
            this.BindTemplateSettings();
        }

        /// <summary>
        /// True while UpdateAlternativeOutputFileNames rebuilds the list, so its own text changes
        /// do not start another rebuild.
        /// </summary>
        private bool changingAlternatives = false;
        /// <summary>
        /// The caret and selection are read before the rebuild and reapplied afterwards, because
        /// rebuilding the items can move them.
        /// </summary>
        private void outputFileNameComboBox_TextChanged(object sender, EventArgs e)
        { 
            int selectionStart = this.outputFileNameComboBox.SelectionStart;
            int selectionLength = this.outputFileNameComboBox.SelectionLength;
            TryEnableGenerateButton();             
            UpdateAlternativeOutputFileNames(); 
            this.outputFileNameComboBox.Select(selectionStart, selectionLength); 
        }

        #region Dispose and InitializeComponent

        /// <summary>
        /// Stores the DPI the form actually paints at, for use by the renderers.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            graphicsDpi = e.Graphics.DpiY;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
	    {
		    if( disposing )
		    {
                if (components != null) 
                {
                    components.Dispose();
                }
		    }
		    base.Dispose( disposing );
	    }
    	
	    #region Windows Form Designer generated code
	    /// <summary>
	    /// Required method for Designer support - do not modify
	    /// the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent()
	    {
            this.cancelButton = new System.Windows.Forms.Button();
            this.generateButton = new System.Windows.Forms.Button();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.templateGroupBox = new System.Windows.Forms.GroupBox();
            this.themeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.templateComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.templateLabel = new System.Windows.Forms.Label();
            this.outputGroupBox = new System.Windows.Forms.GroupBox();
            this.outputFileNameComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.openAfterGenerationCheckBox = new System.Windows.Forms.CheckBox();
            this.formatComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.formatLabel = new System.Windows.Forms.Label();
            this.browseOutputFileButton = new System.Windows.Forms.Button();
            this.outputFileNameLabel = new System.Windows.Forms.Label();
            this.contentTabPage = new System.Windows.Forms.TabPage();
            this.projectTreePicker = new ElleRen.Controls.ProjectTreePicker.ProjectTreePicker();
            this.templateSettingsTabPage = new System.Windows.Forms.TabPage();
            this.settingsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.themeLabel = new System.Windows.Forms.Label();
            this.mainTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.templateGroupBox.SuspendLayout();
            this.outputGroupBox.SuspendLayout();
            this.contentTabPage.SuspendLayout();
            this.templateSettingsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(373, 352);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // generateButton
            // 
            this.generateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.generateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.generateButton.Enabled = false;
            this.generateButton.Location = new System.Drawing.Point(292, 352);
            this.generateButton.Name = "generateButton";
            this.generateButton.Size = new System.Drawing.Size(75, 23);
            this.generateButton.TabIndex = 1;
            this.generateButton.Text = "##Generate";
            this.generateButton.UseVisualStyleBackColor = true;
            this.generateButton.Click += new System.EventHandler(this.GenerateButton_Click);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTabControl.Controls.Add(this.generalTabPage);
            this.mainTabControl.Controls.Add(this.contentTabPage);
            this.mainTabControl.Controls.Add(this.templateSettingsTabPage);
            this.mainTabControl.Location = new System.Drawing.Point(12, 12);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(436, 334);
            this.mainTabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.templateGroupBox);
            this.generalTabPage.Controls.Add(this.outputGroupBox);
            this.generalTabPage.Location = new System.Drawing.Point(4, 24);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(428, 306);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "##General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // templateGroupBox
            // 
            this.templateGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.templateGroupBox.Controls.Add(this.themeLabel);
            this.templateGroupBox.Controls.Add(this.themeComboBox);
            this.templateGroupBox.Controls.Add(this.templateComboBox);
            this.templateGroupBox.Controls.Add(this.templateLabel);
            this.templateGroupBox.Location = new System.Drawing.Point(6, 6);
            this.templateGroupBox.Name = "templateGroupBox";
            this.templateGroupBox.Size = new System.Drawing.Size(416, 84);
            this.templateGroupBox.TabIndex = 2;
            this.templateGroupBox.TabStop = false;
            this.templateGroupBox.Text = "##Template";
            // 
            // templateComboBox
            // 
            this.templateComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.templateComboBox.AutoCompleteFromDropDown = false;
            this.templateComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.templateComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.templateComboBox.AutoHeight = false;
            this.templateComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.templateComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.templateComboBox.ButtonSize = 20;
            this.templateComboBox.CustomItemDrawing = false;
            this.templateComboBox.DataSource = null;
            this.templateComboBox.DisplayMember = null;
            this.templateComboBox.DropDownHeight = 0;
            this.templateComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.templateComboBox.DropDownWidth = 0;
            this.templateComboBox.ItemCreationFunc = null;
            this.templateComboBox.ItemHeight = null;
            this.templateComboBox.ItemOffset = 3;
            this.templateComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.templateComboBox.Localizer = null;
            this.templateComboBox.Location = new System.Drawing.Point(114, 19);
            this.templateComboBox.MaxDropDownItems = 10;
            this.templateComboBox.MaxLength = 32767;
            this.templateComboBox.Name = "templateComboBox";
            this.templateComboBox.SelectedIndex = -1;
            this.templateComboBox.SelectedItem = null;
            this.templateComboBox.SelectedListItem = null;
            this.templateComboBox.SelectedValue = null;
            this.templateComboBox.SelectionLength = 0;
            this.templateComboBox.SelectionStart = 0;
            this.templateComboBox.ShowBorder = true;
            this.templateComboBox.Size = new System.Drawing.Size(296, 24);
            this.templateComboBox.TabIndex = 1;
            this.templateComboBox.UseDefaultTheme = true;
            this.templateComboBox.UseSystemTheme = true;
            this.templateComboBox.ValueMember = null;
            this.templateComboBox.SelectedIndexChanged += new System.EventHandler(this.templateComboBox_SelectedIndexChanged);
            // 
            // templateLabel
            // 
            this.templateLabel.AutoSize = true;
            this.templateLabel.Location = new System.Drawing.Point(6, 22);
            this.templateLabel.Name = "templateLabel";
            this.templateLabel.Size = new System.Drawing.Size(97, 15);
            this.templateLabel.TabIndex = 0;
            this.templateLabel.Text = "##TemplateLabel";
            // 
            // outputGroupBox
            // 
            this.outputGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.outputGroupBox.Controls.Add(this.outputFileNameComboBox);
            this.outputGroupBox.Controls.Add(this.openAfterGenerationCheckBox);
            this.outputGroupBox.Controls.Add(this.formatComboBox);
            this.outputGroupBox.Controls.Add(this.formatLabel);
            this.outputGroupBox.Controls.Add(this.browseOutputFileButton);
            this.outputGroupBox.Controls.Add(this.outputFileNameLabel);
            this.outputGroupBox.Location = new System.Drawing.Point(6, 96);
            this.outputGroupBox.Name = "outputGroupBox";
            this.outputGroupBox.Size = new System.Drawing.Size(416, 107);
            this.outputGroupBox.TabIndex = 2;
            this.outputGroupBox.TabStop = false;
            this.outputGroupBox.Text = "##Output";
            // 
            // outputFileNameComboBox
            // 
            this.outputFileNameComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.outputFileNameComboBox.AutoCompleteFromDropDown = false;
            this.outputFileNameComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.outputFileNameComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.outputFileNameComboBox.AutoHeight = false;
            this.outputFileNameComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.outputFileNameComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.outputFileNameComboBox.ButtonSize = 20;
            this.outputFileNameComboBox.CustomItemDrawing = false;
            this.outputFileNameComboBox.DataSource = null;
            this.outputFileNameComboBox.DisplayMember = null;
            this.outputFileNameComboBox.DropDownHeight = 0;
            this.outputFileNameComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDown;
            this.outputFileNameComboBox.DropDownWidth = 0;
            this.outputFileNameComboBox.ItemCreationFunc = null;
            this.outputFileNameComboBox.ItemHeight = null;
            this.outputFileNameComboBox.ItemOffset = 3;
            this.outputFileNameComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.outputFileNameComboBox.Localizer = null;
            this.outputFileNameComboBox.Location = new System.Drawing.Point(114, 49);
            this.outputFileNameComboBox.MaxDropDownItems = 10;
            this.outputFileNameComboBox.MaxLength = 32767;
            this.outputFileNameComboBox.Name = "outputFileNameComboBox";
            this.outputFileNameComboBox.SelectedIndex = -1;
            this.outputFileNameComboBox.SelectedItem = null;
            this.outputFileNameComboBox.SelectedListItem = null;
            this.outputFileNameComboBox.SelectedValue = null;
            this.outputFileNameComboBox.SelectionLength = 0;
            this.outputFileNameComboBox.SelectionStart = 0;
            this.outputFileNameComboBox.ShowBorder = true;
            this.outputFileNameComboBox.Size = new System.Drawing.Size(253, 24);
            this.outputFileNameComboBox.TabIndex = 8;
            this.outputFileNameComboBox.UseDefaultTheme = true;
            this.outputFileNameComboBox.UseSystemTheme = true;
            this.outputFileNameComboBox.ValueMember = null;
            this.outputFileNameComboBox.TextChanged += new System.EventHandler(this.outputFileNameComboBox_TextChanged);
            // 
            // openAfterGenerationCheckBox
            // 
            this.openAfterGenerationCheckBox.AutoSize = true;
            this.openAfterGenerationCheckBox.Location = new System.Drawing.Point(6, 79);
            this.openAfterGenerationCheckBox.Name = "openAfterGenerationCheckBox";
            this.openAfterGenerationCheckBox.Size = new System.Drawing.Size(153, 19);
            this.openAfterGenerationCheckBox.TabIndex = 7;
            this.openAfterGenerationCheckBox.Text = "##OpenAfterGeneration";
            this.openAfterGenerationCheckBox.UseVisualStyleBackColor = true;
            // 
            // formatComboBox
            // 
            this.formatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.formatComboBox.AutoCompleteFromDropDown = false;
            this.formatComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.formatComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.formatComboBox.AutoHeight = false;
            this.formatComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.formatComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.formatComboBox.ButtonSize = 20;
            this.formatComboBox.CustomItemDrawing = false;
            this.formatComboBox.DataSource = null;
            this.formatComboBox.DisplayMember = null;
            this.formatComboBox.DropDownHeight = 0;
            this.formatComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.formatComboBox.DropDownWidth = 0;
            this.formatComboBox.ItemCreationFunc = null;
            this.formatComboBox.ItemHeight = null;
            this.formatComboBox.ItemOffset = 3;
            this.formatComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.formatComboBox.Localizer = null;
            this.formatComboBox.Location = new System.Drawing.Point(114, 19);
            this.formatComboBox.MaxDropDownItems = 10;
            this.formatComboBox.MaxLength = 32767;
            this.formatComboBox.Name = "formatComboBox";
            this.formatComboBox.SelectedIndex = -1;
            this.formatComboBox.SelectedItem = null;
            this.formatComboBox.SelectedListItem = null;
            this.formatComboBox.SelectedValue = null;
            this.formatComboBox.SelectionLength = 0;
            this.formatComboBox.SelectionStart = 0;
            this.formatComboBox.ShowBorder = true;
            this.formatComboBox.Size = new System.Drawing.Size(296, 24);
            this.formatComboBox.TabIndex = 1;
            this.formatComboBox.UseDefaultTheme = true;
            this.formatComboBox.UseSystemTheme = true;
            this.formatComboBox.ValueMember = null;
            this.formatComboBox.SelectedIndexChanged += new System.EventHandler(this.FormatComboBox_SelectedIndexChanged);
            // 
            // formatLabel
            // 
            this.formatLabel.AutoSize = true;
            this.formatLabel.Location = new System.Drawing.Point(6, 22);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Size = new System.Drawing.Size(59, 15);
            this.formatLabel.TabIndex = 0;
            this.formatLabel.Text = "##Format";
            // 
            // browseOutputFileButton
            // 
            this.browseOutputFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseOutputFileButton.Location = new System.Drawing.Point(373, 47);
            this.browseOutputFileButton.Name = "browseOutputFileButton";
            this.browseOutputFileButton.Size = new System.Drawing.Size(37, 26);
            this.browseOutputFileButton.TabIndex = 1;
            this.browseOutputFileButton.Text = "...";
            this.browseOutputFileButton.UseVisualStyleBackColor = true;
            this.browseOutputFileButton.Click += new System.EventHandler(this.BrowseOutputFileButton_Click);
            // 
            // outputFileNameLabel
            // 
            this.outputFileNameLabel.AutoSize = true;
            this.outputFileNameLabel.Location = new System.Drawing.Point(6, 52);
            this.outputFileNameLabel.Name = "outputFileNameLabel";
            this.outputFileNameLabel.Size = new System.Drawing.Size(77, 15);
            this.outputFileNameLabel.TabIndex = 6;
            this.outputFileNameLabel.Text = "##OutputFile";
            // 
            // contentTabPage
            // 
            this.contentTabPage.Controls.Add(this.projectTreePicker);
            this.contentTabPage.Location = new System.Drawing.Point(4, 24);
            this.contentTabPage.Name = "contentTabPage";
            this.contentTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.contentTabPage.Size = new System.Drawing.Size(428, 306);
            this.contentTabPage.TabIndex = 1;
            this.contentTabPage.Text = "##Content";
            this.contentTabPage.UseVisualStyleBackColor = true;
            // 
            // projectTreePicker
            // 
            this.projectTreePicker.AllowReorder = true;
            this.projectTreePicker.ButtonPanelPosition = ElleRen.Controls.ProjectTreePicker.PanelPosition.Bottom;
            this.projectTreePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectTreePicker.IncludingComments = true;
            this.projectTreePicker.IncludingEntities = true;
            this.projectTreePicker.IncludingGroups = true;
            this.projectTreePicker.IncludingRelations = true;
            this.projectTreePicker.Location = new System.Drawing.Point(3, 3);
            this.projectTreePicker.Name = "projectTreePicker";
            this.projectTreePicker.Project = null;
            this.projectTreePicker.Size = new System.Drawing.Size(422, 300);
            this.projectTreePicker.TabIndex = 0;
            this.projectTreePicker.TreeType = ElleRen.ProjectTreeCreation.ProjectTreeViewType.Hierarchical;
            // 
            // templateSettingsTabPage
            // 
            this.templateSettingsTabPage.Controls.Add(this.settingsGrid);
            this.templateSettingsTabPage.Location = new System.Drawing.Point(4, 24);
            this.templateSettingsTabPage.Name = "templateSettingsTabPage";
            this.templateSettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.templateSettingsTabPage.Size = new System.Drawing.Size(428, 306);
            this.templateSettingsTabPage.TabIndex = 2;
            this.templateSettingsTabPage.Text = "##TemplateSettings";
            this.templateSettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // settingsGrid
            // 
            this.settingsGrid.AllowAddNewRow = false;
            this.settingsGrid.AllowColumnDrag = false;
            this.settingsGrid.AllowDeleteRow = false;
            this.settingsGrid.AllowEditing = true;
            this.settingsGrid.AllowMultiSelect = false;
            this.settingsGrid.AllowPasteRows = true;
            this.settingsGrid.AllowRowDrag = false;
            this.settingsGrid.AllowRowResizing = false;
            this.settingsGrid.AllowSort = true;
            this.settingsGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.settingsGrid.AutoScrollAreaSize = 20;
            this.settingsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.settingsGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.settingsGrid.CheckOnlyOnExactClick = false;
            this.settingsGrid.ColumnAutoSize = false;
            this.settingsGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.settingsGrid.DefaultRowHeight = 25;
            this.settingsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnF2Click;
            this.settingsGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.settingsGrid.ExtendLastColumn = false;
            this.settingsGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.settingsGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.settingsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.settingsGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.settingsGrid.FixedColumns = 1;
            this.settingsGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.settingsGrid.FixedRows = 1;
            this.settingsGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.settingsGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.settingsGrid.Location = new System.Drawing.Point(3, 3);
            this.settingsGrid.Name = "settingsGrid";
            this.settingsGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.settingsGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.settingsGrid.OffsetOnlyTreeColumn = false;
            this.settingsGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.settingsGrid.ShowColumnLines = true;
            this.settingsGrid.ShowRowLines = true;
            this.settingsGrid.Size = new System.Drawing.Size(422, 300);
            this.settingsGrid.SymbolColor = System.Drawing.Color.Black;
            this.settingsGrid.TabIndex = 0;
            this.settingsGrid.VerticalTextInColumns = false;
            // 
            // themeComboBox
            // 
            this.themeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.themeComboBox.AutoCompleteFromDropDown = false;
            this.themeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.themeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.themeComboBox.AutoHeight = false;
            this.themeComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.themeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.themeComboBox.ButtonSize = 20;
            this.themeComboBox.CustomItemDrawing = false;
            this.themeComboBox.DataSource = null;
            this.themeComboBox.DisplayMember = null;
            this.themeComboBox.DropDownHeight = 0;
            this.themeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.themeComboBox.DropDownWidth = 0;
            this.themeComboBox.ItemCreationFunc = null;
            this.themeComboBox.ItemHeight = new int?(100);
            this.themeComboBox.ItemOffset = 3;
            this.themeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.themeComboBox.Localizer = null;
            this.themeComboBox.Location = new System.Drawing.Point(114, 49);
            this.themeComboBox.MaxDropDownItems = 10;
            this.themeComboBox.MaxLength = 32767;
            this.themeComboBox.Name = "themeComboBox";
            this.themeComboBox.SelectedIndex = -1;
            this.themeComboBox.SelectedItem = null;
            this.themeComboBox.SelectedListItem = null;
            this.themeComboBox.SelectedValue = null;
            this.themeComboBox.SelectionLength = 0;
            this.themeComboBox.SelectionStart = 0;
            this.themeComboBox.ShowBorder = true;
            this.themeComboBox.Size = new System.Drawing.Size(296, 24);
            this.themeComboBox.TabIndex = 2;
            this.themeComboBox.UseDefaultTheme = true;
            this.themeComboBox.UseSystemTheme = true;
            this.themeComboBox.ValueMember = null;
            // 
            // themeLabel
            // 
            this.themeLabel.AutoSize = true;
            this.themeLabel.Location = new System.Drawing.Point(6, 52);
            this.themeLabel.Name = "themeLabel";
            this.themeLabel.Size = new System.Drawing.Size(57, 15);
            this.themeLabel.TabIndex = 3;
            this.themeLabel.Text = "##Theme";
            // 
            // DocumentationForm
            // 
            this.AcceptButton = this.generateButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(460, 387);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.generateButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentationForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generate Documentation";
            this.Load += new System.EventHandler(this.DocumentationForm_Load);
            this.mainTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.templateGroupBox.ResumeLayout(false);
            this.templateGroupBox.PerformLayout();
            this.outputGroupBox.ResumeLayout(false);
            this.outputGroupBox.PerformLayout();
            this.contentTabPage.ResumeLayout(false);
            this.templateSettingsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
