using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.AdvancedAutoComplete;
using GarreTix.Controls.Base;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.ColorCombo;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.FormattedTextBox;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Glossary;
using ElleRen.Dialogs.Properties;
using ElleRen.Properties;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;
using Settings=ElleRen.Properties.Settings;
using TextStyle = GarreTix.Common.TextRendering.TextStyle;

namespace ElleRen.Controls.FormattedTextEditor
{
    /// <summary>
    /// A user control for editing formatted text.
    /// </summary>
    public partial class FormattedTextEditor : UserControl, ILocalizable, IFormattedTextAutoCompleteTarget, IAutoCompleteTarget, IFastGridCustomEditor, ISaveableEditor, ITextEditor
    {
        private IIdentifiableProjectItem contextItem;

        // Color picker controls for color buttons
        private ColorPickerControl colorControl;
        private ColorPickerControl backgroundColorControl;

        private BetterContextMenu dropElementContextMenu;
        private Item elementNameMenuItem;
        private Item elementIdMenuItem;
        private Item elementDocumentationMenuItem;
        private Item elementImageMenuItem;
        private BetterContextMenu dropDiagramContextMenu;
        private Item diagramNameMenuItem;
        private Item diagramDocumentationMenuItem;
        private Item diagramImageMenuItem;

        private BetterToolbar mainToolbar;
        private Item openInWindowButton;
        private SeparatorItem firstSeparator;
        private Item boldButton;
        private Item italicButton;
        private Item underlineButton;
        private Item strikethroughButton;
        private Item subscriptButton;
        private Item superscriptButton;
        private Item fontSizeLabel;
        private ComboBoxItem fontSizeComboBox;
        private SplitButton colorButton;
        private SplitButton backgroundColorSplitButton;
        private Item linkButton;

        private List<AutoCompleteItem> allItems = new List<AutoCompleteItem>();
        private List<AutoCompleteDataSource> autoCompleteSources = new List<AutoCompleteDataSource>();

        public event FormattedTextChangedEventHandler FormattedTextChanged;

        protected virtual void OnFormattedTextChanged(EventArgs e)
        {
            FormattedTextChanged?.Invoke(this, e);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int AutoCompleteStartIndex { get; set; }

        public List<AutoCompleteItem> AllItems
        {
            get { return allItems; }
        }

        public List<AutoCompleteDataSource> AutoCompleteSources
        {
            get { return autoCompleteSources; }
        }

        public bool AutoCompleteDisplayed
        {
            get
            {
                return AutoCompleteForm != null && !AutoCompleteForm.IsDisposed &&
                       AutoCompleteForm.Visible;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AutoCompleteForm AutoCompleteForm { get; set; }

        private AutoCompleteItem selectedItem = null;

        /// <summary>
        /// Setting a non-null item inserts it as a link. This is how the auto-complete popup
        /// commits its choice. ClearSelection resets the field without inserting anything.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AutoCompleteItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (selectedItem != null)
                    FormattedTextAutoCompleteHelper.InsertLink(this,
                        selectedItem.Data as ILinkableObject);
            }
        }

        private int dropDownWidth = 400;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int DropDownWidth
        {
            get { return dropDownWidth; }
            set { dropDownWidth = value; }
        }

        /// <summary>
        /// The configured drop-down size is in 96-DPI units and is scaled by the control's DPI
        /// factor. Example: 400 at 150% gives 600.
        /// </summary>
        public int ScaledDropDownWidth => (int) (dropDownWidth * ApplicationRenderer.GetScaleFactor(this));

        private int dropDownHeight = 300;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int DropDownHeight
        {
            get { return dropDownHeight; }
            set { dropDownHeight = value; }
        }

        public int ScaledDropDownHeight => (int) (dropDownHeight * ApplicationRenderer.GetScaleFactor(this));

        private bool autoSelectFirst = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AutoSelectFirst
        {
            get { return autoSelectFirst; }
            set { autoSelectFirst = value; }
        }

        private bool hideToolbarForRibbonGuiStyle = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool HideToolbarForRibbonGuiStyle
        {
            get { return hideToolbarForRibbonGuiStyle; }
            set { hideToolbarForRibbonGuiStyle = value; }
        }

        private Project project;

        /// <summary>
        /// Gets or sets the current project.
        /// </summary>
        /// <returns></returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }

            // The link button needs a project to list link targets, so it is shown only when a
            // project is set.
            set
            {
                project = value;

                linkButton.Available = project != null;

                FormattedTextAutoCompleteHelper.RegisterAutoComplete(this, project);
                if (project != null)
                {
                    TextBox.AssociatedProcessor = project.ApplicationProcessor;
                }
                UpdateToolbarVisibility();
            }
        }

        private IDocumentable activeElement;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDocumentable ActiveElement
        {
            get { return activeElement; }

            set
            {
                activeElement = value;
                FormattedTextAutoCompleteHelper.RegisterAutoComplete(this, activeElement as ModelElement);
            }
        }

        private bool linkAutoComplete = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool LinkAutoComplete
        {
            get { return linkAutoComplete; }
            set { linkAutoComplete = value; }
        }

        private bool ignoreTextChange = false;

        public FormattedTextBox TextBox
        {
            get { return formattedTextBox; }
        }

        private bool allowOpenInWindow;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowOpenInWindow
        {
            get { return allowOpenInWindow; }
            set
            {
                allowOpenInWindow = value;
                openInWindowButton.Available = allowOpenInWindow;
                firstSeparator.Available = allowOpenInWindow;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowMultiplePages
        {
            get => formattedTextBox.AllowMultiplePages;
            set => formattedTextBox.AllowMultiplePages = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float Zoom
        {
            get => formattedTextBox.Zoom;
            set => formattedTextBox.Zoom = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextStyle DefaultTextStyle
        {
            get => formattedTextBox.DefaultTextStyle;
            set => formattedTextBox.DefaultTextStyle = value;
        }

        /// <summary>
        /// The editor always holds a copy of the assigned text, so later changes made in the editor
        /// never alter the caller's object. A null value becomes an empty text in the documentation
        /// font.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormattedText FormattedText
        {
            get => formattedTextBox.Content;
            set
            {
                try
                {
                    // ignoreTextChange suppresses FormattedTextChanged while content is loaded
                    // programmatically. Only real edits should report a change.
                    ignoreTextChange = true;
                    if (value == null)
                    {
                        FormattedText nullReplacement = CreateEmptyText();

                        formattedTextBox.Content = nullReplacement;
                    }
                    else
                    {
                        formattedTextBox.Content = FormattedText.Copy(value);
                    }
                    // This reset sits inside the try block, so if the Content assignment throws,
                    // ignoreTextChange stays true and later user edits no longer raise
                    // FormattedTextChanged. The exception itself is swallowed.
                    ignoreTextChange = false;
                }
                catch (Exception)
                {

                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PlainText
        {
            get => formattedTextBox.Text;
            set => formattedTextBox.Text = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle? TextAreaBounds
        {
            get => textAreaBounds;
            set
            {
                textAreaBounds = value;
                ApplyTextAreaBounds();
            }
        }

        private bool tooltipForGlossaryTermsEnabled = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool TooltipForGlossaryTermsEnabled
        {
            get { return tooltipForGlossaryTermsEnabled; }
            set { tooltipForGlossaryTermsEnabled = value; }
        }

        public FormattedText SelectedText
        {
            get { return formattedTextBox.GetSelectedText(); }
        }

        public int SelectionEnd
        {
            get { return formattedTextBox.SelectionEnd; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int SelectionStart
        {
            get { return formattedTextBox.SelectionStart; }
            set { formattedTextBox.SelectionStart = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int SelectionFrom
        {
            get => formattedTextBox.SelectionFrom;
            set => formattedTextBox.SelectionFrom = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int SelectionTo
        {
            get => formattedTextBox.SelectionTo;
            set => formattedTextBox.SelectionTo = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int SelectionLength
        {
            get { return formattedTextBox.SelectionLength; }
            set { formattedTextBox.SelectionLength = value; }
        }

        public int ContentLength
        {
            get { return formattedTextBox.ContentLength; }
        }

        public string LocalizedFormName
        {
            get { return "Documentation"; }
        }

        private bool readOnly = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                TextBox.ReadOnly = readOnly;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object EditedContent
        {
            get { return FormattedText; }
            set { FormattedText = value as FormattedText; }
        }

        public bool IsMultiLineEditor => true;

        public bool CanNavigateToCellAbove => IsCursorOnFirstLineInEditor();

        public bool CanNavigateToCellBelow => IsCursorOnLastLineInEditor();

        /// <summary>
        /// Documentation editing is read-only when the Documentation feature is unavailable. This
        /// sets the inner box directly, so the ReadOnly property still reports false.
        /// </summary>
        public FormattedTextEditor()
        {
            InitializeComponent();

            SetStyle(ControlStyles.Selectable, true);

            InitializeContextMenu();
            InitializeToolbar();
            InitializeColorButton();

            ApplyLocalization();

            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.Documentation))
                formattedTextBox.ReadOnly = true;

            //Dark mode
            formattedTextBox.BackColor = ApplicationRenderer.BasicStyle.TextBoxBackgroundColor;
            formattedTextBox.ForeColor = ApplicationRenderer.BasicStyle.TextBoxForeColor;
        }

        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;

            Controls.Add(mainToolbar);

            openInWindowButton = mainToolbar.AddButton("OpenInWindow",
                Resources.Properties.Resources.Separate16,
                OpenInWindowButton_Click);
            openInWindowButton.Available = false;

            firstSeparator = mainToolbar.AddSeparator();
            firstSeparator.Available = false;

            boldButton = mainToolbar.AddButton("Bold",
                SvgIcon.FromBytes(Resources.Properties.Resources.FontBold1), BoldButton_Click);

            italicButton = mainToolbar.AddButton("Italic",
                SvgIcon.FromBytes(Resources.Properties.Resources.FontItalic1), ItalicButton_Click);

            underlineButton = mainToolbar.AddButton("Underline",
                SvgIcon.FromBytes(Resources.Properties.Resources.FontUnderline1), UnderlineButton_Click);

            strikethroughButton = mainToolbar.AddButton("Strikethrough",
                SvgIcon.FromBytes(Resources.Properties.Resources.FontStrikeout),
                StrikethroughButton_Click);

            subscriptButton = mainToolbar.AddButton("Subscript",
                SvgIcon.FromBytes(Resources.Properties.Resources.Subscript1), SubscriptButton_Click);

            superscriptButton = mainToolbar.AddButton("Superscript",
                SvgIcon.FromBytes(Resources.Properties.Resources.Superscript1), SuperscriptButton_Click);

            mainToolbar.AddSeparator();

            fontSizeLabel = mainToolbar.AddLabel("FontSize");

            fontSizeComboBox = mainToolbar.AddComboBox(GarreTix.Controls.BetterToolbars.Model.ComboBoxStyle.DropDown,
                FontSizeComboBox_SelectedIndexChanged, FontSizeComboBox_TextUpdate, 100);

            fontSizeComboBox.ComboBoxItems.AddRange(new object[]
            {
                "8",
                "9",
                "10",
                "11",
                "12",
                "14",
                "16",
                "18",
                "22",
                "26",
                "30",
                "36",
                "72"
            });

            fontSizeComboBox.TextConfirmed += FontSizeComboBox_TextConfirmed;

            mainToolbar.AddSeparator();

            colorButton = mainToolbar.AddSplitButton("Color", null, ColorButton_ButtonClick);

            backgroundColorSplitButton = mainToolbar.AddSplitButton("BackgroundColor", null, BackgroundColorSplitButton_ButtonClick);

            mainToolbar.AddSeparator();

            linkButton = mainToolbar.AddButton("Link",
                SvgIcon.FromBytes(Resources.Properties.Resources.Link1), LinkButton_Click);
            linkButton.Available = false;
        }

        private void InitializeContextMenu()
        {
            dropElementContextMenu = new BetterContextMenu();
            dropElementContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            dropElementContextMenu.Localizer = Localizer.Instance.GetControlLocalizer(this);

            elementNameMenuItem = dropElementContextMenu.AddItem("ElementName", ElementNameMenuItem_Click);

            elementIdMenuItem = dropElementContextMenu.AddItem("ElementID", ElementIdMenuItem_Click);

            elementDocumentationMenuItem = dropElementContextMenu.AddItem("ElementDocumentation", 
                ElementDocumentationMenuItem_Click);

            dropElementContextMenu.AddItem(new SeparatorItem());

            elementImageMenuItem = dropElementContextMenu.AddItem("ElementImage", 
                ElementImageMenuItem_Click);

            dropDiagramContextMenu = new BetterContextMenu();
            dropDiagramContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            dropDiagramContextMenu.Localizer = Localizer.Instance.GetControlLocalizer(this);

            diagramNameMenuItem = dropDiagramContextMenu.AddItem("DiagramName", 
                DiagramNameMenuItem_Click);

            diagramDocumentationMenuItem = dropDiagramContextMenu.AddItem("DiagramDocumentation", 
                DiagramDocumentationMenuItem_Click);

            dropDiagramContextMenu.AddItem(new SeparatorItem());

            diagramImageMenuItem = dropDiagramContextMenu.AddItem("DiagramImage", 
                DiagramImageMenuItem_Click);
        }

        /// <summary>
        /// This assigns the field directly, without the Project setter. Auto-complete, the link
        /// button and the processor are not set up until Project is assigned.
        /// </summary>
        public FormattedTextEditor(Project project) : this()
        {
            this.project = project;
        }

        /// <summary>
        /// Refreshes marked dynamic parts, such as inserted element names, from the project. It
        /// does nothing when the text has no marked parts.
        /// </summary>
        public void UpdateDynamicContent()
        {
            if (formattedTextBox.HasMarkedParts())
            {
                DocumentationUpdater updater = new DocumentationUpdater(FormattedText, project, false);
                updater.Update(true);
            }
        }

        private void SubscriptButton_Click(object sender, EventArgs e)
        {
            formattedTextBox.SetSubscript();
        }

        private void SuperscriptButton_Click(object sender, EventArgs e)
        {
            formattedTextBox.SetSuperscript();
        }

        private void BoldButton_Click(object sender, EventArgs e)
        {
            formattedTextBox.SetBold();
        }

        private void ItalicButton_Click(object sender, EventArgs e)
        {
            formattedTextBox.SetItalic();
        }

        private void UnderlineButton_Click(object sender, EventArgs e)
        {
            formattedTextBox.SetUnderline();
        }

        /// <summary>
        /// This handler applies the size only while the combo has focus. UpdateInfo writes the
        /// combo's text whenever the selection moves, and that write must not restyle the
        /// selection.
        /// </summary>
        private void FontSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (fontSizeComboBox.Focused)
            {
                ApplyFontSize();
            }
        }

        /// <summary>
        /// Text that is empty, non-numeric, zero or negative falls back to size 10. Focus then
        /// returns to the text so typing continues in the new size.
        /// </summary>
        private void ApplyFontSize()
        {
            if (fontSizeComboBox.Text != null)
            {
                float size = 10.0f;
                if (!float.TryParse(fontSizeComboBox.Text.ToString(), out size) || size <= 0)
                    size = 10.0f;
                formattedTextBox.SetFontSize(size);
                formattedTextBox.Focus();
            }
        }

        private void FontSizeComboBox_TextUpdate(object sender, EventArgs e)
        {

        }

        public SpecializedLocalizer ApplyLocalization()
        {
            if (Localizer.Instance != null)
            {
                SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

                localizer.AutoLocalizeControl(this);
                return localizer;
            }
            else
                return null;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ModifierKeys == Keys.Control)
            {
                if (keyData == (Keys.B | Keys.Control))
                {
                    formattedTextBox.SetBold();
                    return true;
                }
                else if (keyData == (Keys.I | Keys.Control))
                {
                    formattedTextBox.SetItalic();
                    return true;
                }
                else if (keyData == (Keys.U | Keys.Control))
                {
                    formattedTextBox.SetUnderline();
                    return true;
                }
            }

            // Any other key goes to the auto-complete popup first. Navigation keys it consumes
            // never reach the text box.
            if (AutoCompleteForm.ProcessKeys(this, keyData))
                return true;
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The text box is refitted below its current top, which is the toolbar's height when the
        /// toolbar is docked on top.
        /// </summary>
        private void DocumentationControl_Resize(object sender, EventArgs e)
        {
            formattedTextBox.Width = ClientSize.Width;
            formattedTextBox.Height = ClientSize.Height - formattedTextBox.Top;
        }

        /// <summary>
        /// Clears the documentation.
        /// </summary>
        internal void ClearDocumentation()
        {
            FormattedText nullReplacement = CreateEmptyText();

            formattedTextBox.Content = nullReplacement;
        }

        private FormattedText CreateEmptyText()
        {
            FormattedText nullReplacement = new FormattedText();
            nullReplacement.DefaultStyle = new TextStyle(Settings.Default.DocumentationFont,
                ApplicationRenderer.BasicStyle.TextBoxForeColor);
            return nullReplacement;
        }

        private void StrikethroughButton_Click(object sender, EventArgs e)
        {
            formattedTextBox.SetStrikeout();
        }

        private void FormattedTextBox_ContentChanged(object sender, TextChangeEventArgs e)
        {
            if (!ignoreTextChange)
            {
                OnFormattedTextChanged(new EventArgs());
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ApplyTextAreaBounds();
        }

        #region Color Management

        /// <summary>
        /// Each colour split button remembers its last chosen colour in Tag and shows it as the
        /// button bitmap. The defaults are black text on white. The pickers are disposed in
        /// Dispose.
        /// </summary>
        private void InitializeColorButton()
        {
            colorControl = new ColorPickerControl
            {
                SelectedColor = Color.Black,
                MinimumSize = new Size(211, 290)
            };
            colorButton.DropDownControl = colorControl;

            colorControl.ColorChanged += ColorPopup_ColorChanged;
            colorButton.Tag = Color.Black;
            GarreTix.Controls.Utils.ControlUtils.SetColorBitmap(colorButton,
                Color.Black, this.DeviceDpi);

            backgroundColorControl = new ColorPickerControl
            {
                SelectedColor = Color.White,
                MinimumSize = new Size(211, 290)
            };
            backgroundColorSplitButton.DropDownControl = backgroundColorControl;

            backgroundColorControl.ColorChanged += BackgroundColorPopup_ColorChanged;
            backgroundColorSplitButton.Tag = Color.White;
            GarreTix.Controls.Utils.ControlUtils.SetColorBitmap(backgroundColorSplitButton,
                Color.White, this.DeviceDpi);
        }

        /// <summary>
        /// A colour picked from the popup is applied right away and remembered for the next plain
        /// button click.
        /// </summary>
        private void ColorPopup_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            colorButton.Tag = e.Color;
            formattedTextBox.SetColor(e.Color);
            ControlUtils.SetColorBitmap(colorButton, e.Color, this.DeviceDpi);
            formattedTextBox.Focus();
        }

        private void BackgroundColorPopup_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            backgroundColorSplitButton.Tag = e.Color;
            formattedTextBox.SetBackgroundColor(e.Color);
            ControlUtils.SetColorBitmap(backgroundColorSplitButton, e.Color, this.DeviceDpi);
            formattedTextBox.Focus();
        }

        #endregion

        public void FocusText()
        {
            Focus();
            ActiveControl = formattedTextBox;
            formattedTextBox.Focus();
        }

        private void DocumentationTextBox_SelectionChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        /// <summary>
        /// Syncs the toggle buttons and the size box with the font at the selection. When
        /// GetSelectedFont returns null, the toolbar keeps its previous state.
        /// </summary>
        private void UpdateInfo()
        {
            Font font = formattedTextBox.GetSelectedFont();
            if (font != null)
            {
                boldButton.Checked = font.Bold;
                italicButton.Checked = font.Italic;
                underlineButton.Checked = font.Underline;
                strikethroughButton.Checked = font.Strikeout;

                fontSizeComboBox.Text = font.Size.ToString();
            }
        }

        public void InsertMarkedText(string text, InlineObject obj)
        {
            formattedTextBox.InsertMarkedText(text, obj);
        }

        public int GetCurrentLineIndex()
        {
            return formattedTextBox.GetCurrentLineIndex();
        }

        public int GetLineCount()
        {
            return formattedTextBox.GetLineCount();
        }

        private void FontSizeComboBox_TextConfirmed(object sender, ItemEventArgs e)
        {
            ApplyFontSize();
        }

        private void LinkButton_Click(object sender, EventArgs e)
        {
            FormattedTextDialogs.ShowLinkDialog(formattedTextBox, project, ActiveElement);
        }

        /// <summary>
        /// Edits a copy of the content in a modal window and takes that window's result back as the
        /// new content. Content is set directly, not through the FormattedText property. The saved
        /// selection range is restored afterwards so the caret does not jump.
        /// </summary>
        private void OpenInWindowButton_Click(object sender, EventArgs e)
        {
            //Remember selection
            int from = formattedTextBox.SelectionFrom;
            int to = formattedTextBox.SelectionTo;

            using (FormattedTextEditorForm frm = new FormattedTextEditorForm(FormattedText, project, ActiveElement))
            {
                frm.ShowDialog(ParentForm);
                formattedTextBox.Content = frm.FormattedText;

                //Restore selection
                formattedTextBox.SelectionFrom = from;
                formattedTextBox.SelectionTo = to;
            }
        }

        private Rectangle? textAreaBounds;

        public void InvalidateTextArea()
        {
            TextBox.InvalidateCanvas();
        }

        public void ClickAt(Point point)
        {
            formattedTextBox.ClickAt(formattedTextBox.PointToClient(PointToScreen(point)));
        }

        #region ICustomEditor members

        /// <summary>
        /// Entry point for inline editing in a grid cell. The cell value is always copied, so edits
        /// never touch the cell's own object until the grid reads EditedContent back. The caret is
        /// placed at the end of the text with nothing selected.
        /// </summary>
        public void ShowInGrid(CustomEditorEventArgs e)
        {
            e.Editor = this;

            // An empty cell gets a fresh text in this control's font and black, instead of the
            // documentation font used by CreateEmptyText.
            if (e.Cell.Value == null)
            {
                this.FormattedText = new FormattedText();
                this.FormattedText.DefaultStyle = new TextStyle(this.Font, Color.Black);
                this.FormattedText.ClearFormatting();
            }
            else
            {
                this.FormattedText = FormattedText.Copy(e.Cell.Value as FormattedText);
            }

            // This runs before TextAreaBounds is assigned, so the toolbar's docking is already
            // settled when the cell bounds are applied.
            UpdateToolbarVisibility();

            TextAreaBounds = e.CellBounds;
            Visible = true;

            SelectionStart = ContentLength;
            SelectionLength = 0;

            // Reassigning the same project is not a no-op. It re-registers auto-complete,
            // reattaches the processor and refreshes the toolbar for the cell context.
            Project = project;
        }

        #endregion

        private Point lastEvaluatedLocationForTooltip = Point.Empty;

        private void FormattedTextBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.None)
            {
                if (tooltipForGlossaryTermsEnabled)
                {
                    ShowTooltipForGlossaryTerm(e.Location);
                }
            }
        }

        /// <summary>
        /// Glossary terms can span several words. The lookup first finds every glossary item
        /// containing the word under the mouse. It then reads up to (longest term word count − 1)
        /// words on each side and picks the longest term that actually occurs in that span,
        /// ignoring case.
        /// </summary>
        private void ShowTooltipForGlossaryTerm(Point location)
        {
            if (project == null) return;
            // MouseMove can fire repeatedly at the same point. Skipping an unchanged location
            // avoids repeating the glossary search and re-showing the tooltip.
            if (lastEvaluatedLocationForTooltip == location) return;
            lastEvaluatedLocationForTooltip = location;

            string word = formattedTextBox.GetWordAt(location);
            if (!String.IsNullOrWhiteSpace(word))
            {
                word = StringUtils.RemoveSymbolsAndPunctuations(word).Trim();

                List<GlossaryItem> items = project.Glossary.GetItemsContainingWord(word);
                // If no item matches, max is 0, and the surrounding-word counts passed on are −1.
                // Example: if the longest matching term has 3 words, 2 words are read on each side
                // of the hovered word.
                int max = items.Select(x => (int?) x.GetWordCount()).Max() ?? 0;
                string words = formattedTextBox.GetSurroundingWords(location, max - 1, max - 1);
                GlossaryItem item = items.Where(x => words.IndexOf(x.Term, StringComparison.CurrentCultureIgnoreCase) != -1).OrderByDescending(x => x.GetWordCount()).FirstOrDefault();
                if (item != null && item.Meaning != null)
                {
                    string text = item.Meaning.Text;
                    // The meaning is wrapped to this control's width so the tooltip does not
                    // stretch across the screen.
                    text = StringUtils.AddLinesToText(text, this.Font, this.Width);

                    infoToolTip.IsBalloon = false;
                    infoToolTip.ToolTipTitle = item.Term;
                    // The tooltip is offset 20 pixels right and down so it does not sit under the
                    // mouse pointer.
                    infoToolTip.Show(text, this.formattedTextBox, DrawingUtils.OffsetPoint(location, 20, 20));
                }
                else
                {
                    infoToolTip.Hide(formattedTextBox);
                }
            }
            else
            {
                infoToolTip.Hide(formattedTextBox);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            UpdateToolbarVisibility();
        }

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);

            ApplyTextAreaBounds();
        }
#endif

        /// <summary>
        /// Toolbar visibility changes the text box's position inside the control. The requested
        /// bounds are captured first and reassigned afterwards so ApplyTextAreaBounds runs again
        /// with the new toolbar layout. When project is null or HideToolbarForRibbonGuiStyle is
        /// false, nothing here changes.
        /// </summary>
        public void UpdateToolbarVisibility()
        {
            if (project != null && HideToolbarForRibbonGuiStyle)
            {
                var bounds = TextAreaBounds;
                if (project.ApplicationProcessor != null)
                {
                    // The toolbar is shown in the MDI window style, or when the editor sits in a
                    // modal form or a DialogForm. Otherwise it is hidden. When
                    // ApplicationProcessor is null, the current visibility is left as it is.
                    mainToolbar.Visible = project.ApplicationProcessor.MainApplicationForm.GuiStyle == GuiStyle.MdiWindows ||
                                      (ParentForm != null && (ParentForm.Modal || ParentForm is DialogForm));
                }
                TextAreaBounds = bounds;
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            UpdateToolbarVisibility();
        }

        /// <summary>
        /// Used by the grid: arrow-key navigation to the cell above or below is allowed only when
        /// the caret is on the first or last visual line.
        /// </summary>
        public bool IsCursorOnFirstLineInEditor()
        {
            var clickTextPositionIndex = GetCurrentLineIndex();

            if (clickTextPositionIndex == 0)
                return true;
            else
                return false;
        }

        public bool IsCursorOnLastLineInEditor()
        {
            var clickTextPositionIndex = GetCurrentLineIndex();

            var totalLines = GetLineCount();

            if (clickTextPositionIndex == totalLines - 1)
                return true;
            else
                return false;
        }

        private void FormattedTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void FormattedTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        private void FormattedTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        private void FormattedTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            OnPreviewKeyDown(e);
        }

        public void ClearSelection()
        {
            selectedItem = null;
        }

        public object GetEditorState()
        {
            return FormattedText;
        }

        /// <summary>
        /// State that is not a FormattedText, including null, is ignored and the current content is
        /// kept.
        /// </summary>
        public void SetEditorState(object state)
        {
            FormattedText formattedText = state as FormattedText;
            if (formattedText != null)
            {
                FormattedText = formattedText;
            }
        }

        public void RestoreSelection()
        {
            formattedTextBox.RestoreSelection();
        }

        public void SaveSelection()
        {
            formattedTextBox.SaveSelection();
        }

        protected override bool CanEnableIme => true;

        private void FormattedTextBox_DragOver(object sender, DragEventArgs e)
        {
            if (e.ContainsDragDropData<IEnumerable<IConcreteDiagramElement>>())
            {
                e.Effect = DragDropEffects.Copy | DragDropEffects.Move;
            }

            if (e.ContainsDragDropData<ProjectItemWrapper>())
            {
                e.Effect = DragDropEffects.Copy | DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Drop coordinates come in screen space and are converted to this control's client space.
        /// A project-tree item is checked before a diagram selection. The point is passed along,
        /// but the insertion methods here do not use it.
        /// </summary>
        private void FormattedTextBox_DragDrop(object sender, DragEventArgs e)
        {
            Point actualPoint = PointToClient(new Point(e.X, e.Y));
            Point realPoint = actualPoint;

            if (e.Data.GetFormats().Contains(typeof(ProjectItemWrapper).FullName))
            {
                DropItemFromProjectTree(e, realPoint);
            }
            else if (e.ContainsDragDropData<IEnumerable<IConcreteDiagramElement>>())
            {
                DropItemFromDiagram(e, realPoint);
            }
        }

        /// <summary>
        /// Only the first dragged diagram element is inserted, as a link to its model element. It
        /// is also stored as contextItem for the dynamic-insertion menu commands.
        /// </summary>
        private void DropItemFromDiagram(DragEventArgs e, Point realPoint)
        {
            IEnumerable<IConcreteDiagramElement> items = e.GetDragDropData<IEnumerable<IConcreteDiagramElement>>();
            contextItem = items.FirstOrDefault();
            var concreteElement = contextItem as ConcreteDiagramElement;

            if (concreteElement != null)
            {
                InsertMarkedText(concreteElement.ToString(), new ObjectLink(concreteElement.ModelElement, concreteElement.ToString()));
            }
        }

        private void DropItemFromProjectTree(DragEventArgs e, Point realPoint)
        {
            ProjectItemWrapper itemWrapper = e.GetDragDropData<ProjectItemWrapper>();
            AddItemFromItemWrapper(itemWrapper, realPoint);
        }

        /// <summary>
        /// The type checks run in order: diagram, folder, model element, then concrete diagram
        /// element. A concrete element links to its underlying model element, not to itself. Any
        /// other item type inserts nothing but still replaces contextItem.
        /// </summary>
        private void AddItemFromItemWrapper(ProjectItemWrapper itemWrapper, Point realPoint)
        {
            IIdentifiableProjectItem item = itemWrapper.Item;
            contextItem = item;

            Diagram diagram = item as Diagram;
            if (diagram != null)
            {
                InsertMarkedText(diagram.ToString(), new ObjectLink(diagram, diagram.ToString()));
            }
            else
            {
                Folder folder = item as Folder;
                if (folder != null)
                {
                    InsertMarkedText(folder.ToString(), new ObjectLink(folder, folder.ToString()));
                }
                else
                {
                    ModelElement element = item as ModelElement;
                    if (element != null)
                    {
                        InsertMarkedText(element.ToString(), new ObjectLink(element, element.ToString()));
                    }
                    else
                    {
                        IConcreteDiagramElement concrete = item as IConcreteDiagramElement;
                        if (concrete != null)
                        {
                            InsertMarkedText(concrete.ToString(), 
                                new ObjectLink(concrete.ModelElement, concrete.ToString()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The insertion menu commands act on the last dropped item (contextItem) and do nothing if
        /// it is not of the expected kind.
        /// </summary>
        private void ElementNameMenuItem_Click(object sender, EventArgs e)
        {
            IConcreteDiagramElement element = contextItem as IConcreteDiagramElement;
            if (element != null)
            {
                Project.ApplicationProcessor.Execute(DialogCommandCatalog.InsertDynamicElementName, 
                    new CommandArgument(element.Uid));
            }
        }

        private void ElementIdMenuItem_Click(object sender, EventArgs e)
        {
            IConcreteDiagramElement element = contextItem as IConcreteDiagramElement;
            if (element != null)
            {
                Project.ApplicationProcessor.Execute(DialogCommandCatalog.InsertDynamicElementID,
                    new CommandArgument(element.Uid));
            }
        }

        private void ElementDocumentationMenuItem_Click(object sender, EventArgs e)
        {
            IConcreteDiagramElement element = contextItem as IConcreteDiagramElement;
            if (element != null)
            {
                Project.ApplicationProcessor.Execute(DialogCommandCatalog.InsertDynamicElementDocumentation,
                    new CommandArgument(element.Uid));
            }
        }

        private void ElementImageMenuItem_Click(object sender, EventArgs e)
        {
            IConcreteDiagramElement element = contextItem as IConcreteDiagramElement;
            if (element != null)
            {
                Project.ApplicationProcessor.Execute(DialogCommandCatalog.InsertDynamicElementImage,
                    new CommandArgument(element.Uid));
            }
        }

        private void DiagramNameMenuItem_Click(object sender, EventArgs e)
        {
            Diagram diagram = contextItem as Diagram;
            if (diagram != null)
            {
                Project.ApplicationProcessor.Execute(DialogCommandCatalog.InsertDynamicDiagramName, 
                    new CommandArgument(diagram.Uid));
            }
        }

        private void DiagramDocumentationMenuItem_Click(object sender, EventArgs e)
        {
            Diagram diagram = contextItem as Diagram;
            if (diagram != null)
            {
                Project.ApplicationProcessor.Execute(DialogCommandCatalog.InsertDynamicDiagramDocumentation, 
                    new CommandArgument(diagram.Uid));
            }
        }

        private void DiagramImageMenuItem_Click(object sender, EventArgs e)
        {
            Diagram diagram = contextItem as Diagram;
            if (diagram != null)
            {
                Project.ApplicationProcessor.Execute(DialogCommandCatalog.InsertDynamicDiagramImage, 
                    new CommandArgument(diagram.Uid));
            }
        }

        /// <summary>
        /// The main part of the split button reapplies the last colour picked from the popup, kept
        /// in Tag, or black when no colour has been stored.
        /// </summary>
        private void ColorButton_ButtonClick(object sender, EventArgs e)
        {
            if (colorButton.Tag is Color clr)
            {
                formattedTextBox.SetColor(clr);
            }
            else
            {
                formattedTextBox.SetColor(Color.Black);
            }
        }

        private void BackgroundColorSplitButton_ButtonClick(object sender, EventArgs e)
        {
            if (backgroundColorSplitButton.Tag is Color clr)
            {
                formattedTextBox.SetBackgroundColor(clr);
            }
            else
            {
                formattedTextBox.SetBackgroundColor(Color.White);
            }
        }

        /// <summary>
        /// Text is appended to the content object in place, which does not pass through the
        /// ignoreTextChange path. The change event is raised explicitly so listeners still see it.
        /// </summary>
        public void AppendText(string text, TextStyle defaultStyle)
        {
            FormattedText.AppendParagraphs(text, defaultStyle);
            Focus();
            OnFormattedTextChanged(new EventArgs());
        }

        /// <summary>
        /// Moves and resizes this whole control so its text area lands on textAreaBounds, which is
        /// given in parent coordinates (a grid cell's bounds, for example). The toolbar height is
        /// taken as this control's height minus the text box's height. If the target rectangle
        /// starts closer to the parent's top edge than that height, a toolbar docked on top would
        /// fall above the parent, so the toolbar is docked at the bottom instead.
        /// </summary>
        private void ApplyTextAreaBounds()
        {
            if (!textAreaBounds.HasValue) return;

            // Example: a 333-pixel control with a 300-pixel text box gives an estimate of 33. A
            // cell at Y = 20 then puts the toolbar at the bottom, while a cell at Y = 50 keeps it
            // on top.
            int toolbarHeightEstimate = Bounds.Height - formattedTextBox.Height;
            if (textAreaBounds.Value.Y < toolbarHeightEstimate)
            {
                mainToolbar.Dock = DockStyle.Bottom;
            }
            else
            {
                mainToolbar.Dock = DockStyle.Top;
            }

            Rectangle bounds = textAreaBounds.Value;
            // With the toolbar on top, the text box sits below it at formattedTextBox.Location.
            // Shifting the rectangle up by that offset lines the text up with the cell. For
            // example, a cell at (100, 50) with the text box at (0, 33) puts the control at (100,
            // 17). In both branches the height grows by the toolbar height so the text area keeps
            // the cell's height.
            if (mainToolbar.Dock == DockStyle.Top)
            {
                bounds.Offset(-formattedTextBox.Location.X, -formattedTextBox.Location.Y);
                bounds.Height += Bounds.Height - formattedTextBox.Height;
            }
            else
                bounds.Height += Bounds.Height - formattedTextBox.Height;

            // Setting Bounds raises Resize, and DocumentationControl_Resize then refits the text
            // box to the new client size.
            Bounds = bounds;
        }

        /// <summary>
        /// The auto-complete interface's KeyPress event is routed to this control's own KeyPress.
        /// FormattedTextBox_KeyPress forwards the inner box's keys there.
        /// </summary>
        event KeyPressEventHandler IFormattedTextAutoCompleteTarget.KeyPress
        {
            add { base.KeyPress += value; }
            remove { base.KeyPress -= value; }
        }

        Point IAutoCompleteTarget.PointToScreen(Point point) => base.PointToScreen(point);

        bool IFastGridCustomEditor.Visible
        {
            get => base.Visible;
            set => base.Visible = value;
        }
    }
}
