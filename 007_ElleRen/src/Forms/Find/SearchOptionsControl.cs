/*
 * Holds the options for finding and replacing text in diagram elements: the search text, the match
 * options, which element parts to search, and a scope chosen in the look-in combo. The scope
 * decides which elements the shared ElementSearcher holds. Setting Project, CurrentDiagram or
 * CurrentFolder, or changing the look-in selection, rebuilds that list, but only once a project is
 * set. Find Next either opens a results window, refreshes an enclosing FindResultForm, or steps to
 * the next match and highlights it through MainForm. Replace works on the searcher's last result.
 * Replace All runs every replace command and then records them together as one combined command in
 * the project's ExecutedCommands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Utils;
using GarreTix.Common.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Searching;
using GarreTix.Localization;
using GarreTix.Controls.ThemedControls;
using ElementSearcher = ElleRen.Core.Projecting.Searching.ElementSearcher;

namespace ElleRen.Forms.Find
{
    /// <summary>
    /// Satisfies ILocalizable through ApplyLocalization and LocalizedFormName. Its combos are only
    /// filled in OnLoad, so the scope-dependent behaviour starts working once the control has
    /// loaded.
    /// </summary>
    public class SearchOptionsControl : UserControl, ILocalizable
    {
        private Project project = null;
        /// <summary>
        /// Holds whatever was assigned through SearchRequest. FindNext and Replace All build their
        /// own local requests from the controls and do not read this field.
        /// </summary>
        private SearchRequest searchRequest = null;

        /// <summary>
        /// Read only for the CurrentDiagram scope. While it is null, that scope searches an empty
        /// list.
        /// </summary>
        private Diagram currentDiagram;
        /// <summary>
        /// Read only for the CurrentFolder scope. While it is null, that scope searches an empty
        /// list.
        /// </summary>
        private Folder currentFolder;

        /// <summary>
        /// Created once in the constructor and never replaced; only its Items change. It keeps
        /// LastSearchResult and SearchRangeCursor between calls, and replaceButton_Click depends on
        /// that state.
        /// </summary>
        private ElementSearcher searcher;

        private MainForm mainForm;
        private ThemedTextBox findWhatTextBox;
        private CheckBox matchCaseCheckBox;
        private Label findWhatLabel;
        private CheckBox matchWholeWordCheckBox;
        private CheckBox useCheckBox;
        private ThemedComboBox useComboBox;
        private Label lookInLabel;
        private ThemedComboBox lookInComboBox;
        private GroupBox findOptionsGroupBox;
        private CheckBox openResultWindowCheckBox;
        private Button findNextButton;
        private TabControl tabControl1;
        private TabPage generalTabPage;
        private TabPage partsTabPage;
        private CheckBox stereoTypeCheckBox;
        private CheckBox taggedValueCheckBox;
        private CheckBox otherCheckBox;
        private CheckBox operationCheckBox;
        private CheckBox attributeCheckBox;
        private CheckBox nameCheckBox;
        private CheckBox customIdCheckBox;
        private CheckBox commentCheckBox;
        private CheckBox documentationCheckBox;
        private Panel findPanel;
        private Panel replacePanel;
        private Label replaceWithLabel;
        private ThemedTextBox replaceWithTextBox;
        private Panel panel1;
        private Panel buttonsPanel;
        private Button replaceAllButton;
        private Button replaceButton;
        /// <summary>
        /// Hidden keeps the designer from serializing this runtime object into InitializeComponent;
        /// the same applies to the other Hidden properties below.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                // UpdateSearcher does nothing while project is null, so no scope yields searchable
                // items until this setter has run with a project.
                UpdateSearcher();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchRequest SearchRequest
        {
            get { return searchRequest; }
            set
            {
                searchRequest = value;
                // Copies the request into the controls; assigning null leaves the controls as they
                // are.
                BindSearchRequest();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Diagram CurrentDiagram
        {
            get { return currentDiagram; }
            set
            {
                currentDiagram = value;
                // Rebuilds the list for whichever scope is selected, not only the CurrentDiagram
                // scope.
                UpdateSearcher();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Folder CurrentFolder
        {
            get { return currentFolder; }
            set
            {
                currentFolder = value;
                UpdateSearcher();
            }
        }
        /// <summary>
        /// Defaults to CurrentProject. BindData uses it to preselect the look-in entry, and
        /// LookInComboBox_SelectedIndexChanged keeps it in step with the user's choice.
        /// </summary>
        private SearchPlace searchIn = SearchPlace.CurrentProject;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public SearchPlace SearchIn
        {
            get { return searchIn; }
            // Only stores the value; the combo reflects it the next time BindData runs, which
            // happens in OnLoad.
            set { searchIn = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MainForm MainForm
        {
            get { return mainForm; }
            set { mainForm = value; }
        }
        /// <summary>
        /// Read only in OnLoad, so changing it after the control has loaded does not change the
        /// checkbox's visibility.
        /// </summary>
        private bool allowOpenResultWindow = true;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowOpenResultWindow
        {
            get { return allowOpenResultWindow; }
            set { allowOpenResultWindow = value; }
        }

        /// <summary>
        /// The setter writes to replacePanel and the replace buttons, so it must not run before
        /// InitializeComponent has created them.
        /// </summary>
        private bool allowReplace = false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowReplace
        {
            get { return allowReplace; }
            set
            {
                allowReplace = value;
                replacePanel.Visible = allowReplace;
                replaceButton.Visible = allowReplace;
                replaceAllButton.Visible = allowReplace;
            }
        }


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SearchOptionsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Starting with an empty list means the searcher is never null, even before any
            // project or scope is known.
            searcher = new ElementSearcher(new List<IConcreteDiagramElement>());

            // Runs after InitializeComponent because it localizes this control and its child
            // controls, which must already exist.
            ApplyLocalization();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            openResultWindowCheckBox.Visible = allowOpenResultWindow;

            if (ParentForm != null)
            {
                // Makes Enter in the hosting form trigger Find Next.
                ParentForm.AcceptButton = findNextButton;
            }

            BindData();
        }

        private void BindData()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

            useComboBox.Clear();
            // The order of these two items matters: GetSearchType maps index 0 to
            // RegularExpression and index 1 to WildCards, so reordering them here must be matched
            // there.
            useComboBox.AddItem(new GarreTix.Common.Utils.ObjectComboItem(localizer.Get("RegularExpressions", true), SearchType.RegularExpression));
            useComboBox.AddItem(new GarreTix.Common.Utils.ObjectComboItem(localizer.Get("Wildcards", true), SearchType.WildCards));

            lookInComboBox.Clear();
            lookInComboBox.AddItem(new GarreTix.Common.Utils.ObjectComboItem(localizer.Get("CurrentDiagram", true), SearchPlace.CurrentDiagram));
            lookInComboBox.AddItem(new GarreTix.Common.Utils.ObjectComboItem(localizer.Get("AllOpenDiagrams", true), SearchPlace.AllOpenDiagrams));
            lookInComboBox.AddItem(new GarreTix.Common.Utils.ObjectComboItem(localizer.Get("CurrentFolder", true), SearchPlace.CurrentFolder));
            lookInComboBox.AddItem(new GarreTix.Common.Utils.ObjectComboItem(localizer.Get("CurrentProject", true), SearchPlace.CurrentProject));
            // Preselects the entry whose value equals SearchIn, so a scope stored before loading
            // shows up in the combo.
            lookInComboBox.SetSelectedObjectItemValue(SearchIn, -1);
        }

        /// <summary>
        /// Turns the selected scope into a flat list of elements. With no selection, or a place not
        /// handled by the switch, it returns an empty list instead of null.
        /// </summary>
        private IList<IConcreteDiagramElement> GetElements()
        {
            if (lookInComboBox.SelectedItem != null)
            {
                SearchPlace place = (SearchPlace)((GarreTix.Common.Utils.ObjectComboItem)lookInComboBox.SelectedItem).ObjectItem;

                switch (place)
                {
                    case SearchPlace.CurrentProject:
                        return GetProjectElements();
                    case SearchPlace.CurrentFolder:
                        return GetModelElements();
                    case SearchPlace.CurrentDiagram:
                        if (currentDiagram == null)
                            return new List<IConcreteDiagramElement>();

                        return currentDiagram.AllElements;
                    case SearchPlace.AllOpenDiagrams:
                        return GetOpenDiagramsElements();
                }
            }
            return new List<IConcreteDiagramElement>();
        }

        /// <summary>
        /// Collects the elements of every MDI child that is an EditorForm and skips other child
        /// kinds. It requires MainForm to be set.
        /// </summary>
        private IList<IConcreteDiagramElement> GetOpenDiagramsElements()
        {
            List<IConcreteDiagramElement> elements = new List<IConcreteDiagramElement>();

            foreach (IMainFormChild openForm in mainForm.GetMdiChildren())
            {
                EditorForm editorForm = openForm as EditorForm;
                if (editorForm != null)
                {
                    Diagram diagram = editorForm.Diagram;
                    elements.AddRange(diagram.AllElements);
                }

            }
            return elements;
        }

        private IList<IConcreteDiagramElement> GetProjectElements()
        {
            List<IConcreteDiagramElement> elements = new List<IConcreteDiagramElement>();

            // project is non-null here, because UpdateSearcher only calls GetElements after
            // checking it.
            IList<Diagram> diagrams = project.GetAllDiagrams();
            foreach (Diagram diagram in diagrams)
            {
                elements.AddRange(diagram.AllElements);
            }

            return elements;
        }

        private IList<IConcreteDiagramElement> GetModelElements()
        {
            if (currentFolder == null)
                return new List<IConcreteDiagramElement>();

            // Returns the list from the folder as it is, without copying it into a new list.
            List<IConcreteDiagramElement> elements = currentFolder.GetAllElements();
            return elements;
        }

        private void UpdateSearcher()
        {
            // Without a project the searcher keeps its previous Items, which is the empty list
            // from the constructor until a project arrives.
            if (project != null)
            {
                IList<IConcreteDiagramElement> list = GetElements();
                searcher.Items = list;
            }
        }

        private void findNextButton_Click(object sender, EventArgs e)
        {
            FindNext();
        }

        private void FindNext()
        {
            // A fresh request is built on every call, so any edits to the options since the last
            // search take effect at once.
            SearchRequest searchRequest = CreateSearchRequest();

            FindResultForm resultForm;
            if (openResultWindowCheckBox.Checked)
            {
                // In results-window mode, rendered-content search is off and all matches are
                // collected at once. The hosting form is then closed, and the new FindResultForm
                // becomes an MDI child of MainForm.
                searchRequest.SearchInRenderedContent = false;
                List<SearchResult> results = searcher.SearchAll(searchRequest);
                FindResultForm findForm = new FindResultForm(mainForm, searchRequest, results);
                findForm.MdiParent = mainForm;
                findForm.Show();
                this.ParentForm.Close();
            }
            else if ((resultForm = ControlUtils.FindParent<FindResultForm>(Parent)) != null)
            {
                // When this control sits inside a FindResultForm, that form's result list is
                // replaced in place instead of opening a new window.
                searchRequest.SearchInRenderedContent = false;
                List<SearchResult> results = searcher.SearchAll(searchRequest);
                resultForm.Results = results;
            }
            else
            {
                // Step mode searches rendered content and asks the searcher for a single next
                // result, whose element, part, start index and length are passed to
                // HighlightElement.
                searchRequest.SearchInRenderedContent = true;
                SearchResult searchResult = searcher.SearchNext(searchRequest);
                // A null result means nothing matched, so any existing highlight is cleared.
                if (searchResult == null)
                {
                    mainForm.CancelHighlighting();
                }
                else
                {
                    mainForm.HighlightElement(searchResult.FoundElement, searchResult.FoundPart, searchResult.StartTextIndex, searchResult.TextLength);
                }
            }
        }

        /// <summary>
        /// Copies every option control into a new request. Where is not set here, because the scope
        /// is applied through the searcher's Items instead.
        /// </summary>
        private SearchRequest CreateSearchRequest()
        {
            SearchRequest searchRequest = new SearchRequest(findWhatTextBox.Text);
            searchRequest.MatchCase = matchCaseCheckBox.Checked;
            searchRequest.MatchWholeWord = matchWholeWordCheckBox.Checked;
            searchRequest.SearchType = GetSearchType();
            searchRequest.SearchInAttributes = attributeCheckBox.Checked;
            searchRequest.SearchInComments = commentCheckBox.Checked;
            searchRequest.SearchInCustomIDs = customIdCheckBox.Checked;
            searchRequest.SearchInDocumentation = documentationCheckBox.Checked;
            searchRequest.SearchInNames = nameCheckBox.Checked;
            searchRequest.SearchInOperations = operationCheckBox.Checked;
            searchRequest.SearchInOtherTexts = otherCheckBox.Checked;
            searchRequest.SearchInStereotypes = stereoTypeCheckBox.Checked;
            searchRequest.SearchInTaggedValues = taggedValueCheckBox.Checked;

            return searchRequest;
        }

        /// <summary>
        /// The combo counts only while useCheckBox is checked. For example, checked with index 1
        /// gives WildCards, unchecked gives Default whatever the combo shows, and checked with
        /// index -1 falls through to Default.
        /// </summary>
        private SearchType GetSearchType()
        {
            if (!useCheckBox.Checked)
                return SearchType.Default;

            if (useComboBox.SelectedIndex == 0)
                return SearchType.RegularExpression;
            else if (useComboBox.SelectedIndex == 1)
                return SearchType.WildCards;

            return SearchType.Default;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            // A constant name for localization that does not depend on the form hosting the
            // control.
            get { return "Find"; }
        }

        private void useCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the search-type combo usable only while its checkbox is ticked; the designer
            // starts the combo disabled.
            useComboBox.Enabled = useCheckBox.Checked;
        }

        /// <summary>
        /// If SearchRequest is assigned before OnLoad, both combos are still empty when their
        /// selection is set here, and BindData later resets the look-in entry to SearchIn.
        /// </summary>
        private void BindSearchRequest()
        {
            if (searchRequest != null)
            {
                findWhatTextBox.Text = searchRequest.SearchText;
                lookInComboBox.SetSelectedObjectItemValue(searchRequest.Where, -1);
                matchCaseCheckBox.Checked = searchRequest.MatchCase;
                matchWholeWordCheckBox.Checked = searchRequest.MatchWholeWord;
                // Setting Checked raises useCheckBox_CheckedChanged, which enables or disables the
                // combo to match.
                useCheckBox.Checked = searchRequest.SearchType != SearchType.Default;
                if (searchRequest.SearchType != SearchType.Default)
                    useComboBox.SetSelectedObjectItemValue(searchRequest.SearchType, -1);
                attributeCheckBox.Checked = searchRequest.SearchInAttributes;
                commentCheckBox.Checked = searchRequest.SearchInComments;
                customIdCheckBox.Checked = searchRequest.SearchInCustomIDs;
                documentationCheckBox.Checked = searchRequest.SearchInDocumentation;
                nameCheckBox.Checked = searchRequest.SearchInNames;
                operationCheckBox.Checked = searchRequest.SearchInOperations;
                otherCheckBox.Checked = searchRequest.SearchInOtherTexts;
                stereoTypeCheckBox.Checked = searchRequest.SearchInStereotypes;
                taggedValueCheckBox.Checked = searchRequest.SearchInTaggedValues;
            }
        }

        private void replaceAllButton_Click(object sender, EventArgs e)
        {
            // Without a project there is nothing to replace in and no command history to record
            // into, so the click is ignored.
            if (project == null)
                return;

            SearchRequest searchRequest = CreateSearchRequest();
            List<SearchResult> searchResults = searcher.SearchAll(searchRequest);
            // Replacing from the highest start index down keeps earlier offsets in the same text
            // valid. For example, with matches at 2 and 10, replacing "ab" with "xyz" at 2 first
            // would move the second match to 11; doing 10 first and then 2 leaves both correct.
            searchResults =
                searchResults.OrderByDescending(x => x.StartTextIndex)
                    .ToList();

            List<Command> commands = new List<Command>();
            foreach (SearchResult searchResult in searchResults)
            {
                if (searchResult != null)
                {
                    // Each command is executed at once and collected. Results with no command are
                    // skipped and nothing is executed for them.
                    Replacer replacer = new Replacer(project, searchResult);
                    Command replaceCommand = replacer.GetReplaceCommand(replaceWithTextBox.Text);
                    if (replaceCommand != null)
                    {
                        commands.Add(replaceCommand);
                        replaceCommand.Execute();
                    }
                }
            }

            // The commands have already run, so this only records them together as a single entry
            // in ExecutedCommands.
            CombinedCommand command = new CombinedCommand("", commands);
            project.ExecutedCommands.AddCommand(command, false);

            // The number shown is searchResults.Count, which also includes results for which no
            // command was produced.
            Localizer.Instance.ShowLocalizedMessageBox("ItemsReplaced", searchResults.Count.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (mainForm != null)
                mainForm.RefreshDiagram();
        }

        private void replaceButton_Click(object sender, EventArgs e)
        {
            // With no previous match, the first click behaves like Find Next, so a later click has
            // a result to replace.
            if (searcher.LastSearchResult == null)
            {
                FindNext();
                return;
            }

            Replacer replacer = new Replacer(project, searcher.LastSearchResult);
            replacer.ReplaceWith(replaceWithTextBox.Text);

            // After the replacement, the cursor is set to 0 and FindNext runs with a fresh request
            // to find and highlight the next match.
            searcher.SearchRangeCursor = 0;
            mainForm.RefreshDiagram();
            FindNext();
        }

        private void LookInComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the new scope in searchIn and rebuilds the searcher's items for it straight
            // away.
            searchIn = lookInComboBox.GetSelectedObjectItemValue<SearchPlace>();
            UpdateSearcher();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, not when this runs from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.findWhatTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.matchCaseCheckBox = new System.Windows.Forms.CheckBox();
            this.findWhatLabel = new System.Windows.Forms.Label();
            this.matchWholeWordCheckBox = new System.Windows.Forms.CheckBox();
            this.useCheckBox = new System.Windows.Forms.CheckBox();
            this.useComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.lookInLabel = new System.Windows.Forms.Label();
            this.lookInComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.findOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.openResultWindowCheckBox = new System.Windows.Forms.CheckBox();
            this.partsTabPage = new System.Windows.Forms.TabPage();
            this.customIdCheckBox = new System.Windows.Forms.CheckBox();
            this.stereoTypeCheckBox = new System.Windows.Forms.CheckBox();
            this.taggedValueCheckBox = new System.Windows.Forms.CheckBox();
            this.commentCheckBox = new System.Windows.Forms.CheckBox();
            this.documentationCheckBox = new System.Windows.Forms.CheckBox();
            this.otherCheckBox = new System.Windows.Forms.CheckBox();
            this.operationCheckBox = new System.Windows.Forms.CheckBox();
            this.attributeCheckBox = new System.Windows.Forms.CheckBox();
            this.nameCheckBox = new System.Windows.Forms.CheckBox();
            this.findNextButton = new System.Windows.Forms.Button();
            this.findPanel = new System.Windows.Forms.Panel();
            this.replacePanel = new System.Windows.Forms.Panel();
            this.replaceWithTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.replaceWithLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.replaceAllButton = new System.Windows.Forms.Button();
            this.replaceButton = new System.Windows.Forms.Button();
            this.findOptionsGroupBox.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.partsTabPage.SuspendLayout();
            this.findPanel.SuspendLayout();
            this.replacePanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // findWhatTextBox
            // 
            this.findWhatTextBox.AcceptsReturn = false;
            this.findWhatTextBox.AcceptsTab = false;
            this.findWhatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.findWhatTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.findWhatTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.findWhatTextBox.AutoHeight = true;
            this.findWhatTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.findWhatTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.findWhatTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.findWhatTextBox.Location = new System.Drawing.Point(3, 16);
            this.findWhatTextBox.MaxLength = 32767;
            this.findWhatTextBox.Modified = false;
            this.findWhatTextBox.Multiline = false;
            this.findWhatTextBox.Name = "findWhatTextBox";
            this.findWhatTextBox.PasswordChar = '\0';
            this.findWhatTextBox.ReadOnly = false;
            this.findWhatTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.findWhatTextBox.SelectedText = "";
            this.findWhatTextBox.SelectionLength = 0;
            this.findWhatTextBox.SelectionStart = 0;
            this.findWhatTextBox.ShowBorder = true;
            this.findWhatTextBox.Size = new System.Drawing.Size(543, 22);
            this.findWhatTextBox.TabIndex = 1;
            this.findWhatTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.findWhatTextBox.UseDefaultTheme = true;
            this.findWhatTextBox.UseSystemPasswordChar = false;
            this.findWhatTextBox.UseSystemTheme = true;
            this.findWhatTextBox.WaterMarkText = "";
            this.findWhatTextBox.WordWrap = true;
            // 
            // matchCaseCheckBox
            // 
            this.matchCaseCheckBox.AutoSize = true;
            this.matchCaseCheckBox.Location = new System.Drawing.Point(6, 6);
            this.matchCaseCheckBox.Name = "matchCaseCheckBox";
            this.matchCaseCheckBox.Size = new System.Drawing.Size(99, 19);
            this.matchCaseCheckBox.TabIndex = 0;
            this.matchCaseCheckBox.Text = "##MatchCase";
            this.matchCaseCheckBox.UseVisualStyleBackColor = true;
            // 
            // findWhatLabel
            // 
            this.findWhatLabel.AutoSize = true;
            this.findWhatLabel.Location = new System.Drawing.Point(3, 0);
            this.findWhatLabel.Name = "findWhatLabel";
            this.findWhatLabel.Size = new System.Drawing.Size(72, 15);
            this.findWhatLabel.TabIndex = 0;
            this.findWhatLabel.Text = "##FindWhat";
            // 
            // matchWholeWordCheckBox
            // 
            this.matchWholeWordCheckBox.AutoSize = true;
            this.matchWholeWordCheckBox.Location = new System.Drawing.Point(6, 29);
            this.matchWholeWordCheckBox.Name = "matchWholeWordCheckBox";
            this.matchWholeWordCheckBox.Size = new System.Drawing.Size(137, 19);
            this.matchWholeWordCheckBox.TabIndex = 1;
            this.matchWholeWordCheckBox.Text = "##MatchWholeWord";
            this.matchWholeWordCheckBox.UseVisualStyleBackColor = true;
            // 
            // useCheckBox
            // 
            this.useCheckBox.AutoSize = true;
            this.useCheckBox.Location = new System.Drawing.Point(6, 52);
            this.useCheckBox.Name = "useCheckBox";
            this.useCheckBox.Size = new System.Drawing.Size(59, 19);
            this.useCheckBox.TabIndex = 2;
            this.useCheckBox.Text = "##Use";
            this.useCheckBox.UseVisualStyleBackColor = true;
            this.useCheckBox.CheckedChanged += new System.EventHandler(this.useCheckBox_CheckedChanged);
            // 
            // useComboBox
            // 
            this.useComboBox.AutoCompleteFromDropDown = false;
            this.useComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.useComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.useComboBox.AutoHeight = true;
            this.useComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.useComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.useComboBox.ButtonSize = 20;
            this.useComboBox.CustomItemDrawing = false;
            this.useComboBox.DataSource = null;
            this.useComboBox.DisplayMember = null;
            this.useComboBox.DropDownHeight = 0;
            this.useComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.useComboBox.DropDownWidth = 0;
            this.useComboBox.Enabled = false;
            this.useComboBox.ItemCreationFunc = null;
            this.useComboBox.ItemHeight = null;
            this.useComboBox.ItemOffset = 3;
            this.useComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.useComboBox.Localizer = null;
            this.useComboBox.Location = new System.Drawing.Point(84, 50);
            this.useComboBox.MaxDropDownItems = 10;
            this.useComboBox.MaxLength = 32767;
            this.useComboBox.Name = "useComboBox";
            this.useComboBox.SelectedIndex = -1;
            this.useComboBox.SelectedItem = null;
            this.useComboBox.SelectedListItem = null;
            this.useComboBox.SelectedValue = null;
            this.useComboBox.SelectionLength = 0;
            this.useComboBox.SelectionStart = 0;
            this.useComboBox.ShowBorder = true;
            this.useComboBox.Size = new System.Drawing.Size(199, 24);
            this.useComboBox.TabIndex = 3;
            this.useComboBox.UseDefaultTheme = true;
            this.useComboBox.UseSystemTheme = true;
            this.useComboBox.ValueMember = null;
            // 
            // lookInLabel
            // 
            this.lookInLabel.AutoSize = true;
            this.lookInLabel.Location = new System.Drawing.Point(3, 0);
            this.lookInLabel.Name = "lookInLabel";
            this.lookInLabel.Size = new System.Drawing.Size(57, 15);
            this.lookInLabel.TabIndex = 0;
            this.lookInLabel.Text = "##LookIn";
            // 
            // lookInComboBox
            // 
            this.lookInComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lookInComboBox.AutoCompleteFromDropDown = false;
            this.lookInComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.lookInComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.lookInComboBox.AutoHeight = true;
            this.lookInComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.lookInComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.lookInComboBox.ButtonSize = 20;
            this.lookInComboBox.CustomItemDrawing = false;
            this.lookInComboBox.DataSource = null;
            this.lookInComboBox.DisplayMember = null;
            this.lookInComboBox.DropDownHeight = 0;
            this.lookInComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.lookInComboBox.DropDownWidth = 0;
            this.lookInComboBox.ItemCreationFunc = null;
            this.lookInComboBox.ItemHeight = null;
            this.lookInComboBox.ItemOffset = 3;
            this.lookInComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.lookInComboBox.Localizer = null;
            this.lookInComboBox.Location = new System.Drawing.Point(3, 16);
            this.lookInComboBox.MaxDropDownItems = 10;
            this.lookInComboBox.MaxLength = 32767;
            this.lookInComboBox.Name = "lookInComboBox";
            this.lookInComboBox.SelectedIndex = -1;
            this.lookInComboBox.SelectedItem = null;
            this.lookInComboBox.SelectedListItem = null;
            this.lookInComboBox.SelectedValue = null;
            this.lookInComboBox.SelectionLength = 0;
            this.lookInComboBox.SelectionStart = 0;
            this.lookInComboBox.ShowBorder = true;
            this.lookInComboBox.Size = new System.Drawing.Size(543, 24);
            this.lookInComboBox.TabIndex = 1;
            this.lookInComboBox.UseDefaultTheme = true;
            this.lookInComboBox.UseSystemTheme = true;
            this.lookInComboBox.ValueMember = null;
            this.lookInComboBox.SelectedIndexChanged += new System.EventHandler(this.LookInComboBox_SelectedIndexChanged);
            // 
            // findOptionsGroupBox
            // 
            this.findOptionsGroupBox.Controls.Add(this.tabControl1);
            this.findOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.findOptionsGroupBox.Location = new System.Drawing.Point(0, 132);
            this.findOptionsGroupBox.Name = "findOptionsGroupBox";
            this.findOptionsGroupBox.Size = new System.Drawing.Size(549, 179);
            this.findOptionsGroupBox.TabIndex = 3;
            this.findOptionsGroupBox.TabStop = false;
            this.findOptionsGroupBox.Text = "##FindOptions";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.generalTabPage);
            this.tabControl1.Controls.Add(this.partsTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 19);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(543, 157);
            this.tabControl1.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.openResultWindowCheckBox);
            this.generalTabPage.Controls.Add(this.useComboBox);
            this.generalTabPage.Controls.Add(this.matchCaseCheckBox);
            this.generalTabPage.Controls.Add(this.useCheckBox);
            this.generalTabPage.Controls.Add(this.matchWholeWordCheckBox);
            this.generalTabPage.Location = new System.Drawing.Point(4, 24);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(535, 129);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "##General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // openResultWindowCheckBox
            // 
            this.openResultWindowCheckBox.AutoSize = true;
            this.openResultWindowCheckBox.Location = new System.Drawing.Point(6, 77);
            this.openResultWindowCheckBox.Name = "openResultWindowCheckBox";
            this.openResultWindowCheckBox.Size = new System.Drawing.Size(189, 19);
            this.openResultWindowCheckBox.TabIndex = 4;
            this.openResultWindowCheckBox.Text = "##OpenWindowWithAllResults";
            this.openResultWindowCheckBox.UseVisualStyleBackColor = true;
            // 
            // partsTabPage
            // 
            this.partsTabPage.Controls.Add(this.customIdCheckBox);
            this.partsTabPage.Controls.Add(this.stereoTypeCheckBox);
            this.partsTabPage.Controls.Add(this.taggedValueCheckBox);
            this.partsTabPage.Controls.Add(this.commentCheckBox);
            this.partsTabPage.Controls.Add(this.documentationCheckBox);
            this.partsTabPage.Controls.Add(this.otherCheckBox);
            this.partsTabPage.Controls.Add(this.operationCheckBox);
            this.partsTabPage.Controls.Add(this.attributeCheckBox);
            this.partsTabPage.Controls.Add(this.nameCheckBox);
            this.partsTabPage.Location = new System.Drawing.Point(4, 24);
            this.partsTabPage.Name = "partsTabPage";
            this.partsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.partsTabPage.Size = new System.Drawing.Size(535, 129);
            this.partsTabPage.TabIndex = 1;
            this.partsTabPage.Text = "##FindInParts";
            this.partsTabPage.UseVisualStyleBackColor = true;
            // 
            // customIdCheckBox
            // 
            this.customIdCheckBox.AutoSize = true;
            this.customIdCheckBox.Checked = true;
            this.customIdCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.customIdCheckBox.Location = new System.Drawing.Point(6, 29);
            this.customIdCheckBox.Name = "customIdCheckBox";
            this.customIdCheckBox.Size = new System.Drawing.Size(93, 19);
            this.customIdCheckBox.TabIndex = 1;
            this.customIdCheckBox.Text = "##CustomID";
            this.customIdCheckBox.UseVisualStyleBackColor = true;
            // 
            // stereoTypeCheckBox
            // 
            this.stereoTypeCheckBox.AutoSize = true;
            this.stereoTypeCheckBox.Checked = true;
            this.stereoTypeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.stereoTypeCheckBox.Location = new System.Drawing.Point(6, 52);
            this.stereoTypeCheckBox.Name = "stereoTypeCheckBox";
            this.stereoTypeCheckBox.Size = new System.Drawing.Size(96, 19);
            this.stereoTypeCheckBox.TabIndex = 2;
            this.stereoTypeCheckBox.Text = "##Stereotype";
            this.stereoTypeCheckBox.UseVisualStyleBackColor = true;
            // 
            // taggedValueCheckBox
            // 
            this.taggedValueCheckBox.AutoSize = true;
            this.taggedValueCheckBox.Checked = true;
            this.taggedValueCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.taggedValueCheckBox.Location = new System.Drawing.Point(6, 75);
            this.taggedValueCheckBox.Name = "taggedValueCheckBox";
            this.taggedValueCheckBox.Size = new System.Drawing.Size(106, 19);
            this.taggedValueCheckBox.TabIndex = 3;
            this.taggedValueCheckBox.Text = "##TaggedValue";
            this.taggedValueCheckBox.UseVisualStyleBackColor = true;
            // 
            // commentCheckBox
            // 
            this.commentCheckBox.AutoSize = true;
            this.commentCheckBox.Checked = true;
            this.commentCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.commentCheckBox.Location = new System.Drawing.Point(156, 6);
            this.commentCheckBox.Name = "commentCheckBox";
            this.commentCheckBox.Size = new System.Drawing.Size(94, 19);
            this.commentCheckBox.TabIndex = 5;
            this.commentCheckBox.Text = "##Comment";
            this.commentCheckBox.UseVisualStyleBackColor = true;
            // 
            // documentationCheckBox
            // 
            this.documentationCheckBox.AutoSize = true;
            this.documentationCheckBox.Checked = true;
            this.documentationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.documentationCheckBox.Location = new System.Drawing.Point(6, 98);
            this.documentationCheckBox.Name = "documentationCheckBox";
            this.documentationCheckBox.Size = new System.Drawing.Size(123, 19);
            this.documentationCheckBox.TabIndex = 4;
            this.documentationCheckBox.Text = "##Documentation";
            this.documentationCheckBox.UseVisualStyleBackColor = true;
            // 
            // otherCheckBox
            // 
            this.otherCheckBox.AutoSize = true;
            this.otherCheckBox.Checked = true;
            this.otherCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.otherCheckBox.Location = new System.Drawing.Point(156, 75);
            this.otherCheckBox.Name = "otherCheckBox";
            this.otherCheckBox.Size = new System.Drawing.Size(70, 19);
            this.otherCheckBox.TabIndex = 8;
            this.otherCheckBox.Text = "##Other";
            this.otherCheckBox.UseVisualStyleBackColor = true;
            // 
            // operationCheckBox
            // 
            this.operationCheckBox.AutoSize = true;
            this.operationCheckBox.Checked = true;
            this.operationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.operationCheckBox.Location = new System.Drawing.Point(156, 52);
            this.operationCheckBox.Name = "operationCheckBox";
            this.operationCheckBox.Size = new System.Drawing.Size(93, 19);
            this.operationCheckBox.TabIndex = 7;
            this.operationCheckBox.Text = "##Operation";
            this.operationCheckBox.UseVisualStyleBackColor = true;
            // 
            // attributeCheckBox
            // 
            this.attributeCheckBox.AutoSize = true;
            this.attributeCheckBox.Checked = true;
            this.attributeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.attributeCheckBox.Location = new System.Drawing.Point(156, 29);
            this.attributeCheckBox.Name = "attributeCheckBox";
            this.attributeCheckBox.Size = new System.Drawing.Size(87, 19);
            this.attributeCheckBox.TabIndex = 6;
            this.attributeCheckBox.Text = "##Attribute";
            this.attributeCheckBox.UseVisualStyleBackColor = true;
            // 
            // nameCheckBox
            // 
            this.nameCheckBox.AutoSize = true;
            this.nameCheckBox.Checked = true;
            this.nameCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nameCheckBox.Location = new System.Drawing.Point(6, 6);
            this.nameCheckBox.Name = "nameCheckBox";
            this.nameCheckBox.Size = new System.Drawing.Size(72, 19);
            this.nameCheckBox.TabIndex = 0;
            this.nameCheckBox.Text = "##Name";
            this.nameCheckBox.UseVisualStyleBackColor = true;
            // 
            // findNextButton
            // 
            this.findNextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.findNextButton.Location = new System.Drawing.Point(448, 3);
            this.findNextButton.Name = "findNextButton";
            this.findNextButton.Size = new System.Drawing.Size(94, 23);
            this.findNextButton.TabIndex = 2;
            this.findNextButton.Text = "##FindNext";
            this.findNextButton.UseVisualStyleBackColor = true;
            this.findNextButton.Click += new System.EventHandler(this.findNextButton_Click);
            // 
            // findPanel
            // 
            this.findPanel.Controls.Add(this.findWhatTextBox);
            this.findPanel.Controls.Add(this.findWhatLabel);
            this.findPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.findPanel.Location = new System.Drawing.Point(0, 0);
            this.findPanel.Name = "findPanel";
            this.findPanel.Size = new System.Drawing.Size(549, 44);
            this.findPanel.TabIndex = 0;
            // 
            // replacePanel
            // 
            this.replacePanel.Controls.Add(this.replaceWithTextBox);
            this.replacePanel.Controls.Add(this.replaceWithLabel);
            this.replacePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.replacePanel.Location = new System.Drawing.Point(0, 44);
            this.replacePanel.Name = "replacePanel";
            this.replacePanel.Size = new System.Drawing.Size(549, 44);
            this.replacePanel.TabIndex = 1;
            // 
            // replaceWithTextBox
            // 
            this.replaceWithTextBox.AcceptsReturn = false;
            this.replaceWithTextBox.AcceptsTab = false;
            this.replaceWithTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.replaceWithTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.replaceWithTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.replaceWithTextBox.AutoHeight = true;
            this.replaceWithTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.replaceWithTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.replaceWithTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.replaceWithTextBox.Location = new System.Drawing.Point(3, 16);
            this.replaceWithTextBox.MaxLength = 32767;
            this.replaceWithTextBox.Modified = false;
            this.replaceWithTextBox.Multiline = false;
            this.replaceWithTextBox.Name = "replaceWithTextBox";
            this.replaceWithTextBox.PasswordChar = '\0';
            this.replaceWithTextBox.ReadOnly = false;
            this.replaceWithTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.replaceWithTextBox.SelectedText = "";
            this.replaceWithTextBox.SelectionLength = 0;
            this.replaceWithTextBox.SelectionStart = 0;
            this.replaceWithTextBox.ShowBorder = true;
            this.replaceWithTextBox.Size = new System.Drawing.Size(543, 22);
            this.replaceWithTextBox.TabIndex = 1;
            this.replaceWithTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.replaceWithTextBox.UseDefaultTheme = true;
            this.replaceWithTextBox.UseSystemPasswordChar = false;
            this.replaceWithTextBox.UseSystemTheme = true;
            this.replaceWithTextBox.WaterMarkText = "";
            this.replaceWithTextBox.WordWrap = true;
            // 
            // replaceWithLabel
            // 
            this.replaceWithLabel.AutoSize = true;
            this.replaceWithLabel.Location = new System.Drawing.Point(3, 0);
            this.replaceWithLabel.Name = "replaceWithLabel";
            this.replaceWithLabel.Size = new System.Drawing.Size(87, 15);
            this.replaceWithLabel.TabIndex = 0;
            this.replaceWithLabel.Text = "##ReplaceWith";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lookInLabel);
            this.panel1.Controls.Add(this.lookInComboBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 88);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(549, 44);
            this.panel1.TabIndex = 2;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.replaceAllButton);
            this.buttonsPanel.Controls.Add(this.replaceButton);
            this.buttonsPanel.Controls.Add(this.findNextButton);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 311);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(549, 31);
            this.buttonsPanel.TabIndex = 3;
            // 
            // replaceAllButton
            // 
            this.replaceAllButton.Location = new System.Drawing.Point(3, 3);
            this.replaceAllButton.Name = "replaceAllButton";
            this.replaceAllButton.Size = new System.Drawing.Size(94, 23);
            this.replaceAllButton.TabIndex = 0;
            this.replaceAllButton.Text = "##ReplaceAll";
            this.replaceAllButton.UseVisualStyleBackColor = true;
            this.replaceAllButton.Click += new System.EventHandler(this.replaceAllButton_Click);
            // 
            // replaceButton
            // 
            this.replaceButton.Location = new System.Drawing.Point(103, 3);
            this.replaceButton.Name = "replaceButton";
            this.replaceButton.Size = new System.Drawing.Size(94, 23);
            this.replaceButton.TabIndex = 1;
            this.replaceButton.Text = "##Replace";
            this.replaceButton.UseVisualStyleBackColor = true;
            this.replaceButton.Click += new System.EventHandler(this.replaceButton_Click);
            // 
            // SearchOptionsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.findOptionsGroupBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.replacePanel);
            this.Controls.Add(this.findPanel);
            this.Name = "SearchOptionsControl";
            this.Size = new System.Drawing.Size(549, 347);
            this.findOptionsGroupBox.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            this.partsTabPage.ResumeLayout(false);
            this.partsTabPage.PerformLayout();
            this.findPanel.ResumeLayout(false);
            this.findPanel.PerformLayout();
            this.replacePanel.ResumeLayout(false);
            this.replacePanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
