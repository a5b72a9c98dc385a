/*
 * Lets the user paste source code, parses it in the background and inserts the resulting model
 * elements into the current diagram. Each edit restarts a one-second timer, so parsing starts only
 * after typing pauses; changing the language triggers a parse at once. The parse uses the chosen
 * language, or in Auto mode tries every known language and keeps the best result. It then
 * generates model elements in a temporary project and lists them. Insert and InsertAll turn listed
 * elements into diagram commands executed on the project. Parse and insert share parsingCode,
 * cancellationTokenSource, activeLanguage and codeArtifact, and background results reach the
 * controls through BeginInvoke.
 */
using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Controls.CodeEditorControl;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.ImmediateSplitContainerControl;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.SourceCodeParsing.Definitions;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;
using ElleRen.Sidebars.Base;

namespace ElleRen.Sidebars.SmartParser
{
    using Properties = ElleRen.Properties;

    /// <summary>
    /// Sidebar control that hosts the code editor, language picker and result list, and implements
    /// ILocalizable for its captions.
    /// </summary>
    public class SmartParserSidebar : BaseSidebar, ILocalizable
    {
        /// <summary>
        /// Created at the start of each parse and disposed and set to null in Parse's finally block
        /// or by the timer when it cancels; a value other than null means a parse is running.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Re-entry guard, set when Parse starts and cleared in its finally block; the timer reads
        /// it to decide between starting a parse and cancelling one.
        /// </summary>
        private bool parsingCode;
        /// <summary>
        /// Localized caption of the results group box, captured once so each parse can reset it and
        /// Auto mode can append the detected language name.
        /// </summary>
        private string resultsTitle;

        /// <summary>
        /// Artifact holding the parsed source text, built by ProcessParsing and later added to the
        /// project by InsertCodeElement; it keeps its last value until InsertCodeElement clears it.
        /// </summary>
        private Core.DiagramItems.UmlObjects.UmlArtifact codeArtifact;
        /// <summary>
        /// Language chosen when the last parse began; the Auto entry has a null Definition.
        /// </summary>
        private SourceCodeLanguage activeLanguage;

        private ImmediateSplitContainer splitContainer1;
        private CodeEditor textToParseTextBox;
        private GroupBox resultsGroupBox;
        private EnhancedListBox resultsEnhancedListBox;
        private Button insertButton;
        private ThemedComboBox languageComboBox;
        private Label languageLabel;
        private Button insertAllButton;
        private Button parseButton;
        /// <summary>
        /// Debounce timer: restarted on every text change and fires after 1000 ms of quiet.
        /// </summary>
        private System.Windows.Forms.Timer evaluationCountdownTimer;
        private ProgressBar progressBar;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised only after a single item is inserted through InsertItem; InsertAll does not raise
        /// it.
        /// </summary>
        public event ItemInsertingEventHandler ItemInserting;
        public delegate void ItemInsertingEventHandler(object sender, ParsedItemEventArgs e);
        protected virtual void OnItemInserting(ParsedItemEventArgs e)
        {
            ItemInserting?.Invoke(this, e);
        }

        /// <summary>
        /// Localization runs before resultsTitle is captured so the stored caption is the
        /// translated text rather than the designer placeholder.
        /// </summary>
        public SmartParserSidebar()
        {
            InitializeComponent();
            InitializeEnvironment();

            ApplyLocalization();
            resultsTitle = resultsGroupBox.Text;

            BindLanguages();

            Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.SourceCodeTabOrSidebar);
        }

        private void InitializeEnvironment()
        {
            textToParseTextBox.Font = Properties.Settings.Default.SourceCodeFont;
        }

        /// <summary>
        /// Fills the picker with a synthetic Auto entry, whose Definition is null and which
        /// ProcessParsing reads as "detect the language", followed by every known language.
        /// </summary>
        private void BindLanguages()
        {
            var languagesSource = new List<SourceCodeLanguage>();
            languagesSource.Add(new SourceCodeLanguage() { Name = "Auto", Definition = null });
            languagesSource.AddRange(SourceCodeLanguages.Default.Items);

            languageComboBox.Clear();
            languageComboBox.AddItems(languagesSource);

            languageComboBox.SelectedIndex = 0; //Auto
        }

        /// <summary>
        /// Stop then Start resets the countdown, so a parse starts only one second after the last
        /// keystroke.
        /// </summary>
        private void textToParseTextBox_TextChanged(object sender, EventArgs e)
        {
            evaluationCountdownTimer.Stop();
            evaluationCountdownTimer.Start();
        }

        private void resultsEnhancedListBox_ItemSelected(object sender, EventArgs e)
        {

        }

        private void resultsEnhancedListBox_DoubleClick(object sender, EventArgs e)
        {
            InsertSelectedItem();
        }

        /// <summary>
        /// Does nothing without a context diagram; with no selection the cast yields null, which
        /// InsertItem ignores.
        /// </summary>
        private void InsertSelectedItem()
        {
            var diagram = MainForm.ApplicationProcessor.ContextDiagram;
            if (diagram == null)
                return;

            var selectedItem = resultsEnhancedListBox.SelectedListItem as ParsedListBoxItem;
            InsertItem(selectedItem);
        }

        /// <summary>
        /// Builds one combined command for a single parsed element: optional code artifact, model
        /// elements, new types, then the diagram element.
        /// </summary>
        private void InsertItem(ParsedListBoxItem item)
        {
            // The entry removed is the one at SelectedIndex, so the item passed in must be the
            // selected one.
            if (item != null)
            {
                // remove item from list
                resultsEnhancedListBox.RemoveAt(resultsEnhancedListBox.SelectedIndex);

                var diagram = MainForm.ApplicationProcessor.ContextDiagram;
                var elementsToAdd = new List<IModelElement>();
                elementsToAdd.Add(item.Item);

                // Owned items already present in any repository are skipped, so only elements new
                // to the project are added.
                var ownedElems = item.Item.GetAllOwnedItemsRecursively(true);
                foreach (var model in ownedElems)
                {
                    if (Project.FindModelElementInAllRepositories(model.Uid) == null)
                    {
                        elementsToAdd.Add(model);
                    }
                }

                var commands = new List<Command>();
                InsertCodeElement(commands, activeLanguage, diagram, elementsToAdd);

                if (elementsToAdd.Count > 0)
                {
                    var addElementsCommand = new AddModelElementsCommand(Project, elementsToAdd);
                    commands.Add(addElementsCommand);
                }

                var conceptElement = CreateConcreteElement(diagram, item);
                if (conceptElement != null)
                {
                    // Places the new element at a free spot inside the diagram area currently
                    // shown.
                    ElementCreator.FindFreePosition(conceptElement, diagram, MainForm.CurrentDisplayedDiagramArea);

                    var command = new CreateCommand(conceptElement, diagram, Properties.Settings.Default.DefaultElementProjectVisibility);
                    // The type-creation commands are queued before the CreateCommand, so the types
                    // exist when the element is created.
                    var addNewTypes = ElementCreator.CreateNewTypeCommands(Project, conceptElement.ModelElement);
                    commands.AddRange(addNewTypes);
                    commands.Add(command);
                }


                // All commands run as one CombinedCommand, and the diagram bounds are recalculated
                // afterwards to cover the new element.
                Project.Execute(new CombinedCommand("AddParsedElement", commands));
                diagram.UpdateBounds();


                MainForm.InvalidateActiveWindow(false);

                OnItemInserting(new ParsedItemEventArgs(item.Item));
            }
        }

        /// <summary>
        /// The empty dictionary means the new element is not linked to any element created earlier
        /// in this session.
        /// </summary>
        private IConcreteDiagramElement CreateConcreteElement(Diagram diagram, ParsedListBoxItem item)
        {
            var makeConcreteItemRecursively = ElementCreator.CreateConcreteItem(diagram, item.Item, new Dictionary<IModelElement, IConcreteDiagramElement>());

            return makeConcreteItemRecursively;
        }

        private void parseButton_Click(object sender, EventArgs e)
        {
            Parse();
        }

        /// <summary>
        /// async void, so exceptions other than cancellation are not caught here; the flag stops
        /// overlapping runs.
        /// </summary>
        async void Parse()
        {
            if (parsingCode)
                return;

            if (Project == null)
                return;

            parsingCode = true;
            resultsGroupBox.Text = resultsTitle;

            // Text and language are read on the UI thread before Task.Run, because the worker must
            // not touch the controls.
            var textToParse = textToParseTextBox.Text;
            activeLanguage = languageComboBox.SelectedValue as SourceCodeLanguage;

            progressBar.Visible = true;
            cancellationTokenSource = new CancellationTokenSource();

            var cancellationToken = cancellationTokenSource.Token;
            try
            {
                // The token goes both to Task.Run and into the parser, so cancellation can stop
                // the task before it starts or while it is parsing.
                await Task.Run(() => { ProcessParsing(activeLanguage, textToParse, cancellationToken); }, cancellationTokenSource.Token);
            }
            catch (OperationCanceledException)
            {
                // silent cancellation
            }
            finally
            {
                // The timer may already have cancelled, disposed and nulled the source, so the
                // null check prevents a second Dispose.
                if (cancellationTokenSource != null)
                {
                    cancellationTokenSource.Dispose();
                    cancellationTokenSource = null;
                }

                progressBar.Visible = false;
                parsingCode = false;
            }
        }

        /// <summary>
        /// Runs on a worker thread and reports back only through SetResultName, SetSyntaxHighlight
        /// and FillResults.
        /// </summary>
        private void ProcessParsing(SourceCodeLanguage activeLanguage, string text, CancellationToken cancellationToken)
        {
            var activeProject = Project;
            if (activeProject == null) return;

            // The temporary project shares the active project's common data repository and used
            // type sets, so generated elements can resolve types without changing the real
            // project.
            var tempProjectForParsedElements = new Project( "Temp",  activeProject?.CommonDataRepository ?? ApplicationProfile.Default.DefaultCommonDataRepository) { IsTemporary = true };
            foreach (var usedRepo in activeProject.TypeManager.UsedTypeSets)
                tempProjectForParsedElements.TypeManager.AddUsedTypeSet(usedRepo);

            List<ParsedPart> resultElements = new List<ParsedPart>();
            var languageDefinition = activeLanguage?.Definition;

            var languageNew = activeLanguage;
            if (languageDefinition != null)
            {
                var parserNew = new Parser(languageDefinition, cancellationToken);
                resultElements = parserNew.Parse(text);
            }
            else
            {
                //automatic detection...
                int highestFoundRelevant = 0;
                // Auto detection keeps the language whose parse yields the most relevant parts.
                // Example: counts 3, 5, 5 pick the first language that reached 5, because a tie
                // does not replace the leader.
                List<ParsedPart> highestFoundElements = new List<ParsedPart>();

                foreach (var language in SourceCodeLanguages.Default.Items)
                {
                    // Cancellation is checked outside the try, so it propagates instead of being
                    // swallowed by the catch below.
                    cancellationToken.ThrowIfCancellationRequested();

                    try
                    {
                        var parser = new Parser(language.Definition, cancellationToken);
                        var parsed = parser.Parse(text);
                        var found = parsed.Sum(x => x.GetRelevantPartsCount());
                        if (found > highestFoundRelevant)
                        {
                            highestFoundElements = parsed;
                            highestFoundRelevant = found;
                            languageNew = language;
                        }
                    }
                    catch
                    {
                        //skip it...

                    }
                }

                resultElements = highestFoundElements;
                // If no language finds a relevant part, languageNew stays the Auto entry and the
                // caption shows its name.
                if (languageNew != null)
                {
                    SetResultName(resultsTitle + " (" + languageNew.Name + ")");
                    SetSyntaxHighlight(languageNew);
                }
            }

            var diagram = MainForm.ApplicationProcessor.ContextDiagram;

            var contextFolder = MainForm.ApplicationProcessor.ContextFolder;
            // Results are generated and shown only when a context folder exists; otherwise the
            // list keeps its previous contents.
            if (contextFolder != null)
            {
                ParsedFile parsedFile;

                // The artifact is built only when including parsed code is enabled and the chosen
                // language has an Id, which the Auto entry is not given.
                if (Properties.Settings.Default.IncludeParsedCode && languageNew?.Id != null)
                {
                    //Vytvoření artefaktu s kódem:
                    string newName = "Code" + DateTime.Now.ToString("yyyyMMddhhmmss");
                    codeArtifact = new Core.DiagramItems.UmlObjects.UmlArtifact(tempProjectForParsedElements, newName);
                    codeArtifact.SourceCodeBody.Add(languageNew.Id, text);
                }

                parsedFile = new ParsedFile(codeArtifact, resultElements);

                IObjectStructureGenerator generator;
                // Entity-relationship diagrams get the ERD generator, all others the UML one; both
                // receive the selected language's definition name, which is null in Auto mode.
                if (diagram is EntityRelationshipDiagram)
                    generator = new ErdObjectStructureGenerator(activeLanguage.Definition?.Name, tempProjectForParsedElements, contextFolder, new List<ParsedFile> { parsedFile });
                else
                    generator = new UmlObjectStructureGenerator(activeLanguage.Definition?.Name, tempProjectForParsedElements, contextFolder, new List<ParsedFile> { parsedFile });

                List<IModelElement> elements = generator.Generate();

                FillResults(elements);
            }
        }

        /// <summary>
        /// Off the UI thread, it re-posts itself with BeginInvoke, which returns without waiting
        /// for the update.
        /// </summary>
        private void SetResultName(string resultName)
        {
            if (InvokeRequired)
            {
                Action action = delegate { SetResultName(resultName); };

                BeginInvoke(action);
            }
            else
                resultsGroupBox.Text = resultName;
        }

        /// <summary>
        /// Replaces the whole list with one ParsedListBoxItem per generated element, marshalled to
        /// the UI thread like SetResultName.
        /// </summary>
        private void FillResults(List<IModelElement> elements)
        {
            if (InvokeRequired)
            {
                Action action = delegate { FillResults(elements); };

                BeginInvoke(action);
            }
            else
            {
                resultsEnhancedListBox.Clear();
                foreach (var element in elements)
                {
                    resultsEnhancedListBox.AddItem(new ParsedListBoxItem(element));
                }
            }
        }

        /// <summary>
        /// Counts parts at every depth. Example: two parts, the first with three leaf subparts,
        /// gives 2 + 3 + 0 = 5.
        /// </summary>
        private int GetTotalSubPartCount(IList<ParsedPart> parts)
        {
            int result = parts.Count;
            foreach (var part in parts)
            {
                result += GetTotalSubPartCount(part.SubParts);
            }

            return result;
        }

        private void insertButton_Click(object sender, EventArgs e)
        {
            InsertSelectedItem();
        }

        /// <summary>
        /// Besides automatic control localization, it sets the editor's placeholder, which the
        /// automatic step does not cover.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            textToParseTextBox.EmptyContentPlaceholderText = localizer.Get("EnterYourSourceCodeHere");

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "SideBarParser"; }
        }

        private void insertAllButton_Click(object sender, EventArgs e)
        {
            InsertAll();
        }

        /// <summary>
        /// Inserts every listed element at once, placed side by side and then rearranged by a
        /// layout command, all as one combined command.
        /// </summary>
        private void InsertAll()
        {
            var diagram = MainForm?.ApplicationProcessor?.ContextDiagram;
            if (diagram == null)
                return;


            var commands = new List<Command>();

            // model element - appropriate diagram element
            var itemsToAdd = new Dictionary<IModelElement, IConcreteDiagramElement>();
            // Keying by model element collapses duplicates; values stay null until a diagram
            // element is created.
            foreach (ParsedListBoxItem item in resultsEnhancedListBox.Items)
            {
                if (item != null)
                {
                    itemsToAdd[item.Item] = null;
                }
            }

            var elementsToAdd = itemsToAdd.Select(x => x.Key).ToList();
            InsertCodeElement(commands, activeLanguage, diagram, elementsToAdd);

            PointF position = MainForm.CurrentDisplayedDiagramArea.Location;
            // Relations are ordered after other elements, so their endpoints are already in the
            // dictionary when CreateConcreteItem builds them.
            foreach (var item in itemsToAdd.OrderBy(x => (x.Key is IAbstractRelation) ? 1 : 0))
            {
                var conceptElement = ElementCreator.CreateConcreteItem(diagram, item.Key, itemsToAdd);
                if (conceptElement != null)
                {
                    itemsToAdd[item.Key] = conceptElement;
                    conceptElement.Bounds = new RectangleF(
                        position.X,
                        position.Y,
                        conceptElement.Bounds.Width,
                        conceptElement.Bounds.Height
                        );
                    // Elements are laid out left to right with a 10-unit gap. Example: X = 0 and
                    // width 80 puts the next element at X = 90.
                    position.X = conceptElement.Bounds.Right + 10;

                    var command = new CreateCommand(conceptElement, diagram, Properties.Settings.Default.DefaultElementProjectVisibility);
                    commands.Add(command);
                }
            }

            // The list is emptied before execution, whatever the creation loop produced.
            resultsEnhancedListBox.Clear();

            if (itemsToAdd.Count > 0)
            {
                // putting all created elements into one combined command
                var itemsCreated = itemsToAdd.Values.Where(x => x != null).ToList();

                // The layout step arranges the created elements after the create commands, within
                // the same combined command.
                commands.Add(new LayoutCommand(itemsCreated, new EnhancedSmartLayoutMaker(), null));


                var combinedCommand = new CombinedCreateCommand("AddParsedElements", commands.Cast<ElleRen.Core.Commands.Command>().ToList(), itemsCreated, itemsCreated.First());
                Project.Execute(combinedCommand);

                diagram.UpdateBounds();

                MainForm.InvalidateActiveWindow(false);
            }
        }

        /// <summary>
        /// Adds the code artifact to the project only when the setting is on and the project does
        /// not already hold it; with the setting off, the stored artifact is dropped.
        /// </summary>
        private void InsertCodeElement(List<Command> commands, SourceCodeLanguage language, Diagram diagram, List<IModelElement> elementsToAdd)
        {
            if (Properties.Settings.Default.IncludeParsedCode && codeArtifact != null)
            {
                // the code artifact is added only if the project does not contain it yet
                if (!Project.FindModelElements(x => x == codeArtifact).Any())
                {
                    commands.Add(new AddModelElementsCommand(diagram.Project, new List<IModelElement>() { codeArtifact }));
                }
            }
            else
            {
                codeArtifact = null;
            }
        }

        /// <summary>
        /// Each change of language updates highlighting and starts a new parse; Parse's guard
        /// ignores it if one is already running.
        /// </summary>
        private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SourceCodeLanguage selectedLanguage = languageComboBox.SelectedValue as SourceCodeLanguage;
            if (selectedLanguage != null)
            {
                SetSyntaxHighlight(selectedLanguage);
                Parse();
            }
        }

        /// <summary>
        /// Marshals to the UI thread like SetResultName; in Auto mode the Definition is null and is
        /// passed on as such.
        /// </summary>
        private void SetSyntaxHighlight(SourceCodeLanguage language)
        {
            if (InvokeRequired)
            {
                Action action = delegate { SetSyntaxHighlight(language); };

                BeginInvoke(action);
            }
            else
                textToParseTextBox.Keywords = GetSyntaxHighlight(language.Definition);
        }

        /// <summary>
        /// Keywords are looked up by definition name, which is null for the Auto entry.
        /// </summary>
        private Dictionary<string, TextFormat> GetSyntaxHighlight(SourceCodeLanguageDefinition definition)
        {
            var res = new ElleRen.SyntaxHighlighting.SyntaxHighlightResolver();
            var highlight = res.GetSyntaxHighlightKeywords(definition?.Name);
            return highlight;
        }

        /// <summary>
        /// When idle, the timer stops and parses. While a parse runs, it cancels that parse and
        /// keeps ticking, so a later tick, after Parse's finally block clears the flag, parses the
        /// current text.
        /// </summary>
        private void evaluationCountdownTimer_Tick(object sender, EventArgs e)
        {
            if (!parsingCode)
            {
                evaluationCountdownTimer.Stop();
                Parse();
            }
            else
            {
                // Already parsing, kill current parsing for current changes
                if (cancellationTokenSource != null)
                {
                    cancellationTokenSource.Cancel();
                    cancellationTokenSource.Dispose();
                    cancellationTokenSource = null;
                }
            }
        }

        private void TextToParseTextBox_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The components container owns the countdown timer, so disposing it stops and releases
        /// the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code; the Parse button is hidden, so parsing starts only from the timer
        /// and the language picker.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            splitContainer1 = new ImmediateSplitContainer();
            parseButton = new Button();
            languageComboBox = new ThemedComboBox();
            textToParseTextBox = new CodeEditor();
            languageLabel = new Label();
            resultsGroupBox = new GroupBox();
            progressBar = new ProgressBar();
            insertAllButton = new Button();
            insertButton = new Button();
            resultsEnhancedListBox = new EnhancedListBox();
            evaluationCountdownTimer = new System.Windows.Forms.Timer(components);
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            resultsGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.MinimumSize = new Size(200, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = ImmediateSplitContainer.SplitterOrientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(parseButton);
            splitContainer1.Panel1.Controls.Add(languageComboBox);
            splitContainer1.Panel1.Controls.Add(textToParseTextBox);
            splitContainer1.Panel1.Controls.Add(languageLabel);
            splitContainer1.Panel1.Dock = DockStyle.Fill;
            splitContainer1.Panel1.Location = new Point(0, 0);
            splitContainer1.Panel1.Name = "Panel1";
            splitContainer1.Panel1.Size = new Size(456, 199);
            splitContainer1.Panel1.TabIndex = 2;
            splitContainer1.Panel1Collapsed = false;
            splitContainer1.Panel1Fixed = false;
            splitContainer1.Panel1MinSize = 50;
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(resultsGroupBox);
            splitContainer1.Panel2.Dock = DockStyle.Bottom;
            splitContainer1.Panel2.Location = new Point(0, 204);
            splitContainer1.Panel2.Name = "Panel2";
            splitContainer1.Panel2.Size = new Size(456, 100);
            splitContainer1.Panel2.TabIndex = 0;
            splitContainer1.Panel2Collapsed = false;
            splitContainer1.Panel2Fixed = true;
            splitContainer1.Panel2MinSize = 75;
            splitContainer1.Size = new Size(456, 304);
            splitContainer1.SplitterDistance = 100;
            splitContainer1.TabIndex = 0;
            // 
            // parseButton
            // 
            parseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            parseButton.Location = new Point(604, 538);
            parseButton.Name = "parseButton";
            parseButton.Size = new Size(101, 23);
            parseButton.TabIndex = 3;
            parseButton.Text = "##Parse";
            parseButton.UseVisualStyleBackColor = true;
            parseButton.Visible = false;
            parseButton.Click += new EventHandler(parseButton_Click);
            // 
            // languageComboBox
            // 
            languageComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            languageComboBox.AutoCompleteFromDropDown = false;
            languageComboBox.AutoCompleteMode = AutoCompleteMode.None;
            languageComboBox.AutoCompleteSource = AutoCompleteSource.None;
            languageComboBox.AutoHeight = true;
            languageComboBox.BackColor = SystemColors.Window;
            languageComboBox.BorderColor = SystemColors.WindowFrame;
            languageComboBox.ButtonSize = 20;
            languageComboBox.CustomItemDrawing = false;
            languageComboBox.DataSource = null;
            languageComboBox.DisplayMember = null;
            languageComboBox.DropDownHeight = 0;
            languageComboBox.DropDownKind = ComboBoxKind.DropDownList;
            languageComboBox.DropDownWidth = 0;
            languageComboBox.ItemCreationFunc = null;
            languageComboBox.ItemHeight = null;
            languageComboBox.ItemOffset = 3;
            languageComboBox.ItemPadding = new Padding(2);
            languageComboBox.Localizer = null;
            languageComboBox.Location = new Point(139, 3);
            languageComboBox.MaxDropDownItems = 10;
            languageComboBox.MaxLength = 32767;
            languageComboBox.Name = "languageComboBox";
            languageComboBox.SelectedIndex = -1;
            languageComboBox.SelectedItem = null;
            languageComboBox.SelectedListItem = null;
            languageComboBox.SelectedValue = null;
            languageComboBox.SelectionLength = 0;
            languageComboBox.SelectionStart = 0;
            languageComboBox.ShowBorder = true;
            languageComboBox.Size = new Size(314, 24);
            languageComboBox.TabIndex = 1;
            languageComboBox.UseDefaultTheme = true;
            languageComboBox.UseSystemTheme = true;
            languageComboBox.ValueMember = null;
            languageComboBox.SelectedIndexChanged += new EventHandler(languageComboBox_SelectedIndexChanged);
            // 
            // textToParseTextBox
            // 
            textToParseTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textToParseTextBox.BackColor = SystemColors.Window;
            textToParseTextBox.BorderStyle = BorderStyle.FixedSingle;
            textToParseTextBox.Cursor = Cursors.IBeam;
            textToParseTextBox.DisplayLineNumbers = false;
            textToParseTextBox.DistinguishEvenLines = false;
            textToParseTextBox.EmptyContentPlaceholderText = null;
            textToParseTextBox.Font = new Font("Consolas", 9.75f, FontStyle.Regular, GraphicsUnit.Point);
            textToParseTextBox.ForeColor = SystemColors.WindowText;
            textToParseTextBox.IsReadOnly = false;
            textToParseTextBox.LineNumberColumnSize = 6;
            textToParseTextBox.Location = new Point(4, 30);
            textToParseTextBox.Margin = new Padding(4, 3, 4, 3);
            textToParseTextBox.Name = "textToParseTextBox";
            textToParseTextBox.PreserveOffset = true;
            textToParseTextBox.SearchMatchCase = false;
            textToParseTextBox.SearchMatchWholeWord = false;
            textToParseTextBox.Size = new Size(449, 168);
            textToParseTextBox.SpacesPerTab = 4;
            textToParseTextBox.TabIndex = 2;
            textToParseTextBox.WasChanged = false;
            textToParseTextBox.TextChanged += new CodeEditor.TextChangedEventHandler(textToParseTextBox_TextChanged);
            textToParseTextBox.Resize += new EventHandler(TextToParseTextBox_Resize);
            // 
            // languageLabel
            // 
            languageLabel.AutoSize = true;
            languageLabel.Location = new Point(3, 6);
            languageLabel.Name = "languageLabel";
            languageLabel.Size = new Size(73, 15);
            languageLabel.TabIndex = 0;
            languageLabel.Text = "##Language";
            // 
            // resultsGroupBox
            // 
            resultsGroupBox.Controls.Add(progressBar);
            resultsGroupBox.Controls.Add(insertAllButton);
            resultsGroupBox.Controls.Add(insertButton);
            resultsGroupBox.Controls.Add(resultsEnhancedListBox);
            resultsGroupBox.Dock = DockStyle.Fill;
            resultsGroupBox.Location = new Point(0, 0);
            resultsGroupBox.Name = "resultsGroupBox";
            resultsGroupBox.Size = new Size(456, 100);
            resultsGroupBox.TabIndex = 0;
            resultsGroupBox.TabStop = false;
            resultsGroupBox.Text = "##Results";
            // 
            // progressBar
            // 
            progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            progressBar.Location = new Point(7, 20);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(334, 23);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.TabIndex = 3;
            progressBar.Visible = false;
            // 
            // insertAllButton
            // 
            insertAllButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            insertAllButton.Location = new Point(352, 48);
            insertAllButton.Name = "insertAllButton";
            insertAllButton.Size = new Size(101, 23);
            insertAllButton.TabIndex = 2;
            insertAllButton.Text = "##InsertAll";
            insertAllButton.UseVisualStyleBackColor = true;
            insertAllButton.Click += new EventHandler(insertAllButton_Click);
            // 
            // insertButton
            // 
            insertButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            insertButton.Location = new Point(352, 19);
            insertButton.Name = "insertButton";
            insertButton.Size = new Size(101, 23);
            insertButton.TabIndex = 1;
            insertButton.Text = "##Insert";
            insertButton.UseVisualStyleBackColor = true;
            insertButton.Click += new EventHandler(insertButton_Click);
            // 
            // resultsEnhancedListBox
            // 
            resultsEnhancedListBox.AllowDrop = true;
            resultsEnhancedListBox.AllowItemMoving = false;
            resultsEnhancedListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            resultsEnhancedListBox.AutoHideScrollbar = false;
            resultsEnhancedListBox.BackColor = SystemColors.Window;
            resultsEnhancedListBox.BasicGroupHeaderHeight = 18;
            resultsEnhancedListBox.BasicItemHeight = 25;
            resultsEnhancedListBox.CheckOnClick = false;
            resultsEnhancedListBox.CustomItemDrawing = false;
            resultsEnhancedListBox.DisplayMember = null;
            resultsEnhancedListBox.ForeColor = SystemColors.WindowText;
            resultsEnhancedListBox.GroupFont = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            resultsEnhancedListBox.ItemPadding = new Padding(0);
            resultsEnhancedListBox.LineBackgroundAlternating = true;
            resultsEnhancedListBox.ListBoxType = null;
            resultsEnhancedListBox.Location = new Point(6, 19);
            resultsEnhancedListBox.Name = "resultsEnhancedListBox";
            resultsEnhancedListBox.ScrollY = 0;
            resultsEnhancedListBox.SelectedIndex = -1;
            resultsEnhancedListBox.SelectedValue = null;
            resultsEnhancedListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
            resultsEnhancedListBox.ShowCheckBoxes = false;
            resultsEnhancedListBox.ShowEmptyGroups = true;
            resultsEnhancedListBox.Size = new Size(340, 75);
            resultsEnhancedListBox.TabIndex = 0;
            resultsEnhancedListBox.UseDefaultTheme = true;
            resultsEnhancedListBox.UseDifferentStyleForUnfocusedSelection = true;
            resultsEnhancedListBox.ValueMember = null;
            resultsEnhancedListBox.ItemSelected += new EventHandler(resultsEnhancedListBox_ItemSelected);
            resultsEnhancedListBox.DoubleClick += new EventHandler(resultsEnhancedListBox_DoubleClick);
            // 
            // evaluationCountdownTimer
            // 
            evaluationCountdownTimer.Interval = 1000;
            evaluationCountdownTimer.Tick += new EventHandler(evaluationCountdownTimer_Tick);
            // 
            // SmartParserSidebar
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(splitContainer1);
            Name = "SmartParserSidebar";
            Size = new Size(456, 304);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            resultsGroupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
