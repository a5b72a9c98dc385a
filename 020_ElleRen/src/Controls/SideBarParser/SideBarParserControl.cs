/*
 * A WinForms sidebar that takes pasted source code, parses it and lists the resulting diagram
 * items so the user can pick items to insert. Parsing uses either the parser chosen in the
 * language box or, in Auto mode, all four parsers, keeping the result with the most parsed units.
 * That result goes to ObjectStructureGenerator, which builds items against a throwaway project,
 * and each item is wrapped for the results list. Inserting, by button or double click, removes the
 * selected entry and raises ItemInserting with its item, leaving placement into a real project to
 * subscribers.
 */
namespace ElleRen.Controls.SideBarParser
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using ElleRen.Controls.CodeEditorControl;
    using ElleRen.Controls.EnhancedList;
    using ElleRen.Core.Projecting;
    using ElleRen.Dialogs.Importing.SourceCode;
    using ElleRen.Localization;
    using ElleRen.SourceCodeParsing.DefaultParser;
    using ElleRen.SourceCodeParsing.ObjectStructureGeneration;
    using ElleRen.SourceCodeParsing.Parsers;

    /// <summary>
    /// Represents the sidebar that allows to parse code and insert
    /// the parsed object into a project structure.
    /// </summary>
    public class SideBarParserControl : UserControl, ILocalizable
    {
        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private SplitContainer splitContainer1;
        private GroupBox textGroupBox;
        private CodeEditor textToParseTextBox;
        private GroupBox resultsGroupBox;
        private EnhancedListBox resultsEnhancedListBox;
        private Button insertButton;
        private Button parseButton;
        private ComboBox languageComboBox;
        private Label languageLabel;

        /// <summary>
        /// The project.
        /// </summary>
        private Project project;

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the project the code belongs to.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            // The value is only stored here; Parse builds its own temporary project and does not
            // read this one.
            get { return this.project; }
            set { this.project = value; }
        }

        #endregion
        #region Events

        /// <summary>
        /// Occurs when a parsed item is requested to be inserted.
        /// </summary>
        public event ItemInsertingEventHandler ItemInserting;
        
        /// <summary>
        /// Raises the <see cref="ItemInserting"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ElleRen.Controls.SideBarParser.ParsedItemEventArgs"/> instance containing the event data.</param>
        protected virtual void OnItemInserting(ParsedItemEventArgs e)
        {
            // With no subscribers the delegate is null, and invoking it would throw a
            // NullReferenceException.
            if (this.ItemInserting != null)
            {
                this.ItemInserting(this, e);
            }
        }
        /// <summary>
        /// Represents the method that will handle the 
        /// <see cref="ItemInserting">ItemInserting</see> event.
        /// </summary>
        public delegate void ItemInsertingEventHandler(
            object sender, ParsedItemEventArgs e);

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="SideBarParserControl"/> class.
        /// </summary>
        public SideBarParserControl()
        {
            // Must run first, because ApplyLocalization and BindLanguages both work on the child
            // controls created here.
            this.InitializeComponent();

            this.ApplyLocalization();
            // Selects index 0, the Auto entry, so a parse before any user choice tries every
            // parser.
            this.BindLanguages();
        }

        #endregion
        #region Methods - Protected

        /// <summary>
        /// Releases the unmanaged resources used by the
        /// <see cref="T:System.Windows.Forms.UserControl"></see> and its child controls and optionally 
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path disposes the container; the base call then releases the
            // control and its children either way.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.textGroupBox = new GroupBox();
            this.parseButton = new Button();
            this.textToParseTextBox = new CodeEditor();
            this.resultsGroupBox = new GroupBox();
            this.insertButton = new Button();
            this.resultsEnhancedListBox = new EnhancedListBox();
            this.languageComboBox = new ComboBox();
            this.languageLabel = new Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.textGroupBox.SuspendLayout();
            this.resultsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.textGroupBox);
            this.splitContainer1.Panel2.Controls.Add(this.resultsGroupBox);
            this.splitContainer1.Size = new System.Drawing.Size(456, 415);
            this.splitContainer1.SplitterDistance = 277;
            this.splitContainer1.TabIndex = 0;
            // 
            // textGroupBox
            // 
            this.textGroupBox.Controls.Add(this.languageComboBox);
            this.textGroupBox.Controls.Add(this.languageLabel);
            this.textGroupBox.Controls.Add(this.parseButton);
            this.textGroupBox.Controls.Add(this.textToParseTextBox);
            this.textGroupBox.Dock = DockStyle.Fill;
            this.textGroupBox.Location = new System.Drawing.Point(0, 0);
            this.textGroupBox.Name = "textGroupBox";
            this.textGroupBox.Size = new System.Drawing.Size(456, 277);
            this.textGroupBox.TabIndex = 6;
            this.textGroupBox.TabStop = false;
            this.textGroupBox.Text = "##SourceCode";
            // 
            // parseButton
            // 
            this.parseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.parseButton.Location = new System.Drawing.Point(329, 248);
            this.parseButton.Name = "parseButton";
            this.parseButton.Size = new System.Drawing.Size(120, 23);
            this.parseButton.TabIndex = 9;
            this.parseButton.Text = "##Parse";
            this.parseButton.UseVisualStyleBackColor = true;
            this.parseButton.Click += new EventHandler(this.parseButton_Click);
            // 
            // textToParseTextBox
            // 
            this.textToParseTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
                | AnchorStyles.Left | AnchorStyles.Right;
            this.textToParseTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.textToParseTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.textToParseTextBox.Cursor = Cursors.IBeam;
            this.textToParseTextBox.DisplayLineNumbers = false;
            this.textToParseTextBox.DistinguishEvenLines = false;
            this.textToParseTextBox.Font = new System.Drawing.Font(
                "Consolas", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textToParseTextBox.LineNumberColumnSize = 6;
            this.textToParseTextBox.Location = new System.Drawing.Point(7, 46);
            this.textToParseTextBox.Margin = new Padding(4, 3, 4, 3);
            this.textToParseTextBox.Name = "textToParseTextBox";
            this.textToParseTextBox.Size = new System.Drawing.Size(442, 196);
            this.textToParseTextBox.TabIndex = 6;
            this.textToParseTextBox.WasChanged = false;
            this.textToParseTextBox.TextChanged += new CodeEditor.TextChangedEventHandler(this.textToParseTextBox_TextChanged);
            // 
            // resultsGroupBox
            // 
            this.resultsGroupBox.Controls.Add(this.insertButton);
            this.resultsGroupBox.Controls.Add(this.resultsEnhancedListBox);
            this.resultsGroupBox.Dock = DockStyle.Fill;
            this.resultsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.resultsGroupBox.Name = "resultsGroupBox";
            this.resultsGroupBox.Size = new System.Drawing.Size(456, 134);
            this.resultsGroupBox.TabIndex = 7;
            this.resultsGroupBox.TabStop = false;
            this.resultsGroupBox.Text = "##Results";
            // 
            // insertButton
            // 
            this.insertButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.insertButton.Location = new System.Drawing.Point(330, 105);
            this.insertButton.Name = "insertButton";
            this.insertButton.Size = new System.Drawing.Size(120, 23);
            this.insertButton.TabIndex = 8;
            this.insertButton.Text = "##Insert";
            this.insertButton.UseVisualStyleBackColor = true;
            this.insertButton.Click += new EventHandler(this.insertButton_Click);
            // 
            // resultsEnhancedListBox
            // 
            this.resultsEnhancedListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
                | AnchorStyles.Left | AnchorStyles.Right;
            this.resultsEnhancedListBox.BackColor = System.Drawing.Color.White;
            this.resultsEnhancedListBox.ItemHeight = 40;
            this.resultsEnhancedListBox.Location = new System.Drawing.Point(6, 19);
            this.resultsEnhancedListBox.Name = "resultsEnhancedListBox";
            this.resultsEnhancedListBox.SelectedIndex = -1;
            this.resultsEnhancedListBox.ShowCheckBoxes = false;
            this.resultsEnhancedListBox.Size = new System.Drawing.Size(444, 80);
            this.resultsEnhancedListBox.TabIndex = 7;
            this.resultsEnhancedListBox.DoubleClick += new EventHandler(this.resultsEnhancedListBox_DoubleClick);
            this.resultsEnhancedListBox.ItemSelected += new EventHandler(this.resultsEnhancedListBox_ItemSelected);
            // 
            // languageComboBox
            // 
            this.languageComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.languageComboBox.FormattingEnabled = true;
            this.languageComboBox.Location = new System.Drawing.Point(135, 19);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new System.Drawing.Size(314, 21);
            this.languageComboBox.TabIndex = 11;
            // 
            // languageLabel
            // 
            this.languageLabel.AutoSize = true;
            this.languageLabel.Location = new System.Drawing.Point(6, 22);
            this.languageLabel.Name = "languageLabel";
            this.languageLabel.Size = new System.Drawing.Size(69, 13);
            this.languageLabel.TabIndex = 10;
            this.languageLabel.Text = "##Language";
            // 
            // SideBarParserControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SideBarParserControl";
            this.Size = new System.Drawing.Size(456, 415);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.textGroupBox.ResumeLayout(false);
            this.textGroupBox.PerformLayout();
            this.resultsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        #region Eventhandlers

        /// <summary>
        /// Handles the TextChanged event of the textToParseTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void textToParseTextBox_TextChanged(object sender, EventArgs e)
        {
            // Do nothing
        }

        /// <summary>
        /// Handles the ItemSelected event of the resultsEnhancedListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void resultsEnhancedListBox_ItemSelected(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the DoubleClick event of the resultsEnhancedListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void resultsEnhancedListBox_DoubleClick(object sender, EventArgs e)
        {
            // Double click and the insert button share one path, so both behave the same.
            this.InsertSelectedItem();
        }

        #endregion
        #region Methods - Private

        /// <summary>
        /// Inserts the selected item.
        /// </summary>
        private void InsertSelectedItem()
        {
            // If nothing is selected or the entry is not a ParsedListBoxItem, the cast yields null
            // and the method does nothing.
            ParsedListBoxItem view = this.resultsEnhancedListBox.SelectedItem 
                as ParsedListBoxItem;
            if (view != null)
            {
                // The entry is removed before the event is raised, so one parsed item cannot be
                // handed out twice and handlers already see the shortened list.
                this.resultsEnhancedListBox.RemoveAt(
                    this.resultsEnhancedListBox.SelectedIndex);
                this.OnItemInserting(new ParsedItemEventArgs(view.Item));
            }
        }

        /// <summary>
        /// Handles the Click event of the parseButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void parseButton_Click(object sender, EventArgs e)
        {
            this.Parse();
        }

        /// <summary>
        /// Parses the source code.
        /// </summary>
        private void Parse()
        {
            // Each call starts from an empty result list, and the parsed items replace whatever
            // the list showed before.
            string sourceCode = this.textToParseTextBox.Text;
            List<ParsedResult> results = new List<ParsedResult>();
            LanguageItem item = this.languageComboBox.SelectedItem
                as LanguageItem;
            // In Auto mode the combo item's Parser is null, so this test and the three below all
            // pass and four results are collected; for a specific choice only the branch matching
            // its parser type passes. The combo's parser instance is used only for its type, and a
            // fresh parser does the work.
            if (item == null || (object)item.Parser == null ||
                (object)item.Parser is VisualBasicParser)
            {
                results.Add(new VisualBasicParser().Parse(sourceCode));
            }
            if (item == null || (object)item.Parser == null ||
                (object)item.Parser is CSharpParser)
            {
                results.Add(new CSharpParser().Parse(sourceCode));
            }
            if (item == null || (object)item.Parser == null ||
                (object)item.Parser is JavaParser)
            {
                results.Add(new JavaParser().Parse(sourceCode));
            }
            if (item == null || (object)item.Parser == null ||
                (object)item.Parser is PhpParser)
            {
                results.Add(new PhpParser().Parse(sourceCode));
            }
            // Ranks the results by how many units each parser recognized. The sort is stable, so
            // ties keep the order VB, C#, Java, PHP: with counts 0, 3, 3 and 1, C# wins over Java.
            results = results.OrderByDescending(
                delegate(ParsedResult x)
                {
                    return x.ParsedUnits.Count;
                }).ToList();

            // The list is not empty here only because every entry from BindLanguages is Auto or
            // one of the four parser types tested above; a parser of any other type would leave it
            // empty, and result would be null on the next line.
            ParsedResult result = results.FirstOrDefault();
            string language = result.ParsedBy.LanguageName;
            // Generated items are attached to this temporary project named Temp, not to the
            // Project property.
            Project project = new Project("Temp");
            ObjectStructureGenerator generator = new ObjectStructureGenerator(
                result);
            // The language comes from the winning parser, so in Auto mode the detected language
            // drives generation.
            generator.Language = language;
            List<AbstractDiagramItem> generatedItems = generator.Generate(
                project);
            // Clearing before adding means the list always shows only the latest parse.
            this.resultsEnhancedListBox.Clear();
            foreach (AbstractDiagramItem createdItem in generatedItems)
            {
                this.resultsEnhancedListBox.AddItem(
                    new ParsedListBoxItem(createdItem));
            }
        }

        /// <summary>
        /// Handles the Click event of the insertButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void insertButton_Click(object sender, EventArgs e)
        {
            this.InsertSelectedItem();
        }

        #endregion
        #region ILocalizable

        /// <summary>
        /// Applies localization to the control.
        /// </summary>
        public void ApplyLocalization()
        {
            // A localizer is looked up for this control and applied to it as a whole, which is how
            // the designer texts starting with ## get their displayed values.
            SpecializedLocalizer sp = Localizer.Instance.GetControlLocalizer(this);
            sp.AutoLocalizeControl(this);
        }

        /// <summary>
        /// Gets the localized form name.
        /// </summary>
        /// <value>The localized form name.</value>
        public string LocalizedFormName
        {
            // A constant, so this name stays the same whatever language is active.
            get { return "SideBarParser"; }
        }

        #endregion

        /// <summary>
        /// Fills the language box with Auto first and one entry per parser. A new entry here also
        /// needs a matching type test in Parse, or its results list stays empty.
        /// </summary>
        private void BindLanguages()
        {
            List<LanguageItem> items = new List<LanguageItem>();
            items.Add(new LanguageItem() { Name = "Auto", Parser = null });
            items.Add(new LanguageItem() { Name = "C#", Parser = new CSharpParser() });
            items.Add(new LanguageItem() { Name = "Visual Basic .NET", Parser = new VisualBasicParser() });
            items.Add(new LanguageItem() { Name = "Java", Parser = new JavaParser() });
            items.Add(new LanguageItem() { Name = "PHP", Parser = new PhpParser() });

            this.languageComboBox.Items.AddRange(items.ToArray());
            // Index 0 is Auto, whose null Parser is what Parse treats as "try every language".
            this.languageComboBox.SelectedIndex = 0;
        }
    }
}
