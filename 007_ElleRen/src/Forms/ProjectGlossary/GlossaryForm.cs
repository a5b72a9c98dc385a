/*
 * Displays a project's glossary as a list of items, with an editor for the selected item's term,
 * type, formatted meaning, other names and per-group aliases. Every edit becomes a glossary
 * command run through MainForm.Project. The form listens to the project's executed, undone and
 * redone events and rebuilds the list and details after glossary or combined commands, so undo,
 * redo and outside edits show up here. Meaning edits are tracked by a dirty flag and saved when
 * the editor loses focus, before another item is bound, or before an add. Without the EditModel
 * feature, the add and remove buttons are left out and several detail controls are locked.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.AI;
using ElleRen.Core.Ai;
using ElleRen.Core.Commands.Glossary;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;
using ElleRen.Core.Projecting.Glossary;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElleRen.Core.TextRendering;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
using Orientation = System.Windows.Forms.Orientation;
using TextStyle = GarreTix.Common.TextRendering.TextStyle;

namespace ElleRen.Forms.ProjectGlossary
{
    public class GlossaryForm : MainFormChild, ILocalizable, IThumbnailForm
    {
        private BetterToolbar mainToolbar;
        private Item readOnlyModeLabel;
        private Item addButton;
        private Item removeButton;
        private Item sortButton;
        private Item sortByCreationDateAscendingMenuItem;
        private Item sortByCreationDateDescendingMenuItem;
        private Item sortByNameAscendingMenuItem;
        private Item sortByNameDescendingMenuItem;
        /// <summary>
        /// Set for the whole run of GenerateMeaningButton_Click so a second click while a request
        /// is pending returns at once.
        /// </summary>
        private bool generating = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Glossary Glossary
        {
            get
            {
                return glossary;
            }
            set
            {
                glossary = value;
            }
        }

        private Glossary glossary;
        /// <summary>
        /// Dirty flag for the meaning editor. FormattedTextChanged sets it, and BindDetails and
        /// SaveTermMeaning clear it; only a set flag makes SaveTermMeaning execute a command.
        /// </summary>
        private bool meaningWasChanged;
        /// <summary>
        /// Holds the localizer returned by ApplyLocalization. Both grids get whatever value it has
        /// when their init methods run.
        /// </summary>
        private SpecializedLocalizer localizer;
        /// <summary>
        /// Static, so the thumbnail is built once by the first form that asks and then shared by
        /// every instance.
        /// </summary>
        private static Image myIcon;
        private GroupBox termGroupBox;
        private Label typeLabel;
        private ThemedComboBox typeComboBox;
        private Label termLabel;
        private ThemedTextBox termTextBox;
        private Label meaningLabel;
        private SplitContainer splitContainer;
        private EnhancedListBox glossaryListBox;
        private FormattedTextEditor meaningTextEditor;
        private SplitContainer termSplitContainer;
        private TabControl detailsTabControl;
        private TabPage otherNamesTabPage;
        private FastGrid otherNamesGrid;
        private TabPage aliasesTabPage;
        private FastGrid aliasesGrid;
        private Panel aiPanel;
        private GarreTix.Controls.Buttons.ProgressButton generateMeaningButton;
        private IContainer components = null;

        /// <summary>
        /// The order matters. InitializeComponent must create the controls before anything binds to
        /// them, and InitializeToolbar runs last because it locks controls that already exist. The
        /// project event subscriptions made here are undone in OnFormClosed.
        /// </summary>
        public GlossaryForm(MainForm mainForm, Glossary glossary)
            : base(mainForm)
        {
            InitializeComponent();
            this.glossary = glossary;
            // With no main form or project, no command events are subscribed and the meaning
            // editor gets a null project.
            Project project = MainForm?.Project;
            if (project != null)
            {
                project.CommandExecuted += Project_CommandExecuted;
                project.CommandUndone += Project_CommandUndone;
                project.CommandRedone += Project_CommandRedone;
            }
            BindItems();
            BindTypes();
            meaningTextEditor.Project = project;
            InitializeAliasGrid();
            InitializeOtherNameGrid();
            InitializeToolbar();
            generateMeaningButton.Icon = SvgIcon.FromBytes(Resources.Properties.Resources.AISpell);
        }

        private void InitializeToolbar()
        {
            // This local shadows the field of the same name, so the toolbar gets a fresh localizer
            // from the global instance.
            var localizer = Localizer.Instance.GetLocalizer(this);
            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            Controls.Add(mainToolbar);
            readOnlyModeLabel = mainToolbar.AddLabel("ReadOnlyMode");

            // The add and remove buttons are created only with EditModel; without it, addButton
            // and removeButton stay null.
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.EditModel))
            {
                addButton = mainToolbar.AddButton("Add", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), AddButton_Click, true);
                removeButton = mainToolbar.AddButton("Remove", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), RemoveButton_Click, true);
                mainToolbar.AddSeparator();
            }

            sortButton = mainToolbar.AddDropDownButton("Soft", SvgIcon.FromBytes(Resources.Properties.Resources.Order), false);
            sortByCreationDateAscendingMenuItem = sortButton.AddItem("SortByCreationDateAscending", new ItemEventHandler(SortByCreationDateAscendingMenuItem_Click));
            sortByCreationDateDescendingMenuItem = sortButton.AddItem("SortByCreationDateDescending", new ItemEventHandler(SortByCreationDateDescendingMenuItem_Click));
            sortButton.AddSeparator();
            sortByNameAscendingMenuItem = sortButton.AddItem("SortByNameAscending", new ItemEventHandler(SortByNameAscendingMenuItem_Click));
            sortByNameDescendingMenuItem = sortButton.AddItem("SortByNameDescending", new ItemEventHandler(SortByNameDescendingMenuItem_Click));

            // In read-only mode the label is shown and the sort drop-down is hidden. The alias
            // grid is not locked here.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.EditModel))
            {
                termTextBox.ReadOnly = true;
                typeComboBox.Enabled = false;
                meaningTextEditor.ReadOnly = true;
                readOnlyModeLabel.Available = true;
                otherNamesGrid.AllowAddNewRow = false;
                sortButton.Available = false;
            }
            else
            {
                readOnlyModeLabel.Available = false;
            }
        }

        public override SpecializedLocalizer ApplyLocalization()
        {
            localizer = base.ApplyLocalization();
            return localizer;
        }

        /// <summary>
        /// Row 0 is a fixed header row and column 0 a fixed 20-pixel column, so names live in
        /// column 1 from row 1 down. GetOtherNames and BindOtherNames depend on this layout.
        /// </summary>
        private void InitializeOtherNameGrid()
        {
            otherNamesGrid.Localizer = localizer;
            otherNamesGrid.EditStyle = EditStyle.Always;
            otherNamesGrid.Clear();
            otherNamesGrid.AddRow(false);
            otherNamesGrid.AddColumn("", "", 20);
            otherNamesGrid.FixedRows = 1;
            otherNamesGrid.FixedColumns = 1;
            var column = otherNamesGrid.AddEditableColumn("OtherName", "OtherName", 200);
            // The minimum leaves 30 pixels for the fixed column and its margin; a grid width of
            // 555 gives 525.
            column.MinimumWidth = otherNamesGrid.Width - 30;
        }

        /// <summary>
        /// There are no fixed rows. Column 0 is fixed and shows the alias group name; column 1
        /// holds the editable alias, one row per group.
        /// </summary>
        private void InitializeAliasGrid()
        {
            aliasesGrid.Localizer = localizer;
            aliasesGrid.EditStyle = EditStyle.Always;
            aliasesGrid.Clear();
            aliasesGrid.AddColumn("", "");
            aliasesGrid.FixedRows = 0;
            aliasesGrid.FixedColumns = 1;
            aliasesGrid.AddEditableColumn("Alias", "Alias", 200);
        }

        /// <summary>
        /// Unsubscribing stops a closed form from rebuilding its views when later commands run.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            Project project = MainForm?.Project;
            if (project != null)
            {
                project.CommandExecuted -= Project_CommandExecuted;
                project.CommandUndone -= Project_CommandUndone;
                project.CommandRedone -= Project_CommandRedone;
            }
        }

        private void Project_CommandRedone(object sender, CommandEventArgs e)
        {
            UpdateViewByCommand(e.Command);
        }

        private void Project_CommandUndone(object sender, CommandEventArgs e)
        {
            UpdateViewByCommand(e.Command);
        }

        private void Project_CommandExecuted(object sender, CommandEventArgs e)
        {
            UpdateViewByCommand(e.Command);
        }

        /// <summary>
        /// Only glossary commands and combined commands trigger a refresh, and only while the form
        /// is visible. The list is rebuilt first so that GetSelectedGlossaryItem reads from the new
        /// entries.
        /// </summary>
        private void UpdateViewByCommand(Command command)
        {
            if (Visible && (command is IGlossaryCommand || command is CombinedCommand))
            {
                BindItems();
                BindDetails(GetSelectedGlossaryItem());
            }
        }

        /// <summary>
        /// Rebuilds the list from glossary.Items and puts back the old selected index. The index is
        /// reapplied as a position, so after a sort or removal it may select a different item.
        /// </summary>
        private void BindItems()
        {
            var oldIndex = glossaryListBox.SelectedIndex;
            glossaryListBox.Clear();
            foreach (GlossaryItem glossaryItem in glossary.Items)
            {
                glossaryListBox.AddItem(new GlossaryListBoxItem(glossaryItem), false);
            }
            glossaryListBox.SelectedIndex = oldIndex;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Icon = (Icon) new System.ComponentModel.ComponentResourceManager(GetType()).GetObject("$this.Icon");
        }

        private void BindTypes()
        {
            typeComboBox.Clear();
            typeComboBox.AddItems(GlossaryItemType.Items);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        private void CloseIt()
        {
            Close();
        }

        /// <summary>
        /// A null item leaves the view untouched. A pending meaning edit is flushed first, because
        /// the editor's text is replaced below.
        /// </summary>
        private void BindDetails(GlossaryItem item)
        {
            if (item == null) return;
            SaveTermMeaning();
            termTextBox.Text = item.Term;
            typeComboBox.Text = item.Type;
            FormattedText meaning = item.Meaning;
            if (meaning != null)
            {
                // Refreshes the meaning's dynamic parts against the project before it is compared
                // with and shown in the editor.
                var textUpdater = new FormattedTextUpdater(glossary.Project, meaning);
                textUpdater.UpdateDynamicParts();
            }
            // The editor is reassigned only when the text differs. An item with no meaning gets a
            // new empty text styled with the glossary font in black.
            if (!meaningTextEditor.FormattedText.Equals(meaning))
            {
                if (meaning == null)
                {
                    meaning = new FormattedText();
                    meaning.DefaultStyle = new TextStyle(Settings.Default.GlossaryFont, Color.Black);
                }
                meaningTextEditor.FormattedText = meaning;
            }
            BindAliases(item);
            BindOtherNames(item);
            // Reset last, so that any change notification raised while loading the text is not
            // later saved as a user edit.
            meaningWasChanged = false;
        }

        /// <summary>
        /// Clears only non-fixed rows, so the header row stays. Each name goes into column 1, with
        /// null in the fixed column.
        /// </summary>
        private void BindOtherNames(GlossaryItem item)
        {
            otherNamesGrid.BeginUpdate();
            otherNamesGrid.ClearNonFixedRows();
            foreach (var otherName in item.OtherNames)
            {
                var row = otherNamesGrid.AddRow(new object[] {null, otherName});
            }
            otherNamesGrid.EndUpdate();
            otherNamesGrid.AutoSizeColumns();
            var otherNameColumn = otherNamesGrid.Data.Columns[1];
            // Stretches the name column to the grid width less 30, but never below its minimum.
            otherNameColumn.BasicWidth = Math.Max(
                otherNamesGrid.Width - 30, otherNameColumn.MinimumWidth);
        }

        /// <summary>
        /// Adds one row per alias group in the project, even for groups where the item has no
        /// alias. GetValue supplies the item's alias for that group.
        /// </summary>
        private void BindAliases(GlossaryItem item)
        {
            aliasesGrid.BeginUpdate();
            aliasesGrid.ClearNonFixedRows();
            foreach (KeyValuePair<string, AliasGroup> keyValuePair in glossary.Project.AliasManager.Groups)
            {
                string alias = item.Aliases.GetValue(keyValuePair.Value);
                var row = aliasesGrid.AddRow(
                    new object[] {keyValuePair.Value.Name, alias});
                // The group is kept in the row's Tag so AliasesGrid_CellEdited can map an edited
                // cell back to its group.
                row.Tag = keyValuePair.Value;
                row.Type = typeof(string);
            }
            aliasesGrid.EndUpdate();
            aliasesGrid.AutoSizeColumns();
            // Column 0 gets 20 extra pixels after auto-sizing. Column 1 is then auto-sized on its
            // own and stretched to the grid width less 50; a width of 555 gives 505 unless the
            // minimum is larger.
            aliasesGrid.Data.Columns[0].BasicWidth += 20;
            aliasesGrid.AutoSizeColumns(1, 1);
            var aliasColumn = aliasesGrid.Data.Columns[1];
            aliasColumn.BasicWidth = Math.Max(
                aliasesGrid.Width - 50, aliasColumn.MinimumWidth);
        }

        private void TermTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pending term and meaning edits are saved first, while the old item is still selected.
        /// Selecting the last index expects the new item to be appended and the list to have been
        /// rebuilt by the command event during Execute.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.EditModel)) return;
            SaveTermName();
            SaveTermMeaning();
            var item = new GlossaryItem(glossary);
            var command = new AddGlossaryItemCommand(glossary, item);
            MainForm.Project.Execute(command);
            glossaryListBox.SelectedIndex = glossaryListBox.Items.Count - 1;
            termTextBox.Focus();
        }

        /// <summary>
        /// Removal runs only after the localized confirmation, which names the term, returns Yes.
        /// The list is refreshed through the command event, not here.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.EditModel)) return;
            var listBoxItem = glossaryListBox.SelectedListItem as GlossaryListBoxItem;
            if (listBoxItem != null)
            {
                var item = listBoxItem.Item;
                if (Localizer.Instance.
                    ShowLocalizedMessageBox("DeleteGlossaryItem", item.Term,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    var command = new RemoveGlossaryItemCommand(glossary, item);
                    MainForm.Project.Execute(command);
                }
            }
        }

        /// <summary>
        /// A valid selection binds and enables the details. Focus moves to the term box only if the
        /// list itself had focus, so selection changes made in code do not take focus. No selection
        /// disables the group.
        /// </summary>
        private void GlossaryListBox_ItemSelected(object sender, EventArgs e)
        {
            if (glossaryListBox.SelectedIndex >= 0 && glossaryListBox.SelectedListItem is GlossaryListBoxItem listBoxItem)
            {
                var item = listBoxItem.Item;
                BindDetails(item);
                termGroupBox.Enabled = true;
                if (glossaryListBox.Focused) termTextBox.Focus();
            }
            else
            {
                termGroupBox.Enabled = false;
            }
        }

        public override string LocalizedFormName { get { return "Glossary"; } }

        /// <summary>
        /// GetLargeIcon is given the first requesting form; later forms reuse that cached image.
        /// </summary>
        public Image GetThumbnail()
        {
            if (myIcon == null) myIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Glossary1).GetLargeIcon(this);
            return myIcon;
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }

        /// <summary>
        /// The four sort handlers pass false for the ascending entries and true for the descending
        /// ones, then rebind the list explicitly after the command.
        /// </summary>
        private void SortByCreationDateAscendingMenuItem_Click(object sender, EventArgs e)
        {
            var command = new SortGlossaryItemByCreationDateCommand(glossary, false);
            MainForm.Project.Execute(command);
            BindItems();
        }

        private void SortByCreationDateDescendingMenuItem_Click(object sender, EventArgs e)
        {
            var command = new SortGlossaryItemByCreationDateCommand(glossary, true);
            MainForm.Project.Execute(command);
            BindItems();
        }

        private void SortByNameAscendingMenuItem_Click(object sender, EventArgs e)
        {
            var command = new SortGlossaryItemByNameCommand(glossary, false);
            MainForm.Project.Execute(command);
            BindItems();
        }

        private void SortByNameDescendingMenuItem_Click(object sender, EventArgs e)
        {
            var command = new SortGlossaryItemByNameCommand(glossary, true);
            MainForm.Project.Execute(command);
            BindItems();
        }

        private void MeaningTextEditor_FormattedTextChanged(object sender, EventArgs e)
        {
            meaningWasChanged = true;
        }

        /// <summary>
        /// Returns null when nothing is selected. The direct cast expects every list entry to be a
        /// GlossaryListBoxItem, as BindItems creates.
        /// </summary>
        private GlossaryItem GetSelectedGlossaryItem()
        {
            var item = ((GlossaryListBoxItem)glossaryListBox.SelectedListItem)?.Item;
            return item;
        }

        private void TermTextBox_Validating(object sender, CancelEventArgs e)
        {
            SaveTermName();
        }

        /// <summary>
        /// A command runs only when the text differs from the stored term, so leaving the box
        /// unchanged adds nothing to the history.
        /// </summary>
        private void SaveTermName()
        {
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.EditModel)) return;
            var term = GetSelectedGlossaryItem();
            if (term != null)
            {
                if (term.Term != termTextBox.Text)
                {
                    var command = new SetGlossaryItemTermCommand(term, termTextBox.Text);
                    MainForm.Project.Execute(command);
                }
            }
        }

        private void MeaningTextEditor_Leave(object sender, EventArgs e)
        {
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.EditModel)) return;
            SaveTermMeaning();
        }

        /// <summary>
        /// The flag is cleared before Execute. If the command's event leads to BindDetails, which
        /// calls back into here, the cleared flag prevents a second command.
        /// </summary>
        private void SaveTermMeaning()
        {
            var term = GetSelectedGlossaryItem();
            if (term != null)
            {
                if (meaningWasChanged)
                {
                    meaningWasChanged = false;
                    var command = new SetGlossaryItemMeaningCommand(term, meaningTextEditor.FormattedText);
                    MainForm.Project.Execute(command);
                }
            }
        }

        /// <summary>
        /// Same pattern as SaveTermName: a command runs only when the combo text differs from the
        /// stored type.
        /// </summary>
        private void TypeComboBox_Validating(object sender, CancelEventArgs e)
        {
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.EditModel)) return;
            var term = GetSelectedGlossaryItem();
            if (term != null)
            {
                if (term.Type != typeComboBox.Text)
                {
                    var command = new SetGlossaryItemTypeCommand(term, typeComboBox.Text);
                    MainForm.Project.Execute(command);
                }
            }
        }

        private void OtherNamesGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            SaveOtherNames();
        }

        /// <summary>
        /// Every cell edit or row deletion replaces the item's whole list of other names with a
        /// single command.
        /// </summary>
        private void SaveOtherNames()
        {
            var term = GetSelectedGlossaryItem();
            if (term != null)
            {
                var command = new SetGlossaryItemOtherNamesCommand(term, GetOtherNames());
                MainForm.Project.Execute(command);
            }
        }

        /// <summary>
        /// Skips the fixed header row and drops empty cells. Rows of header, "ABC", "" and "XY"
        /// yield "ABC" and "XY", so clearing a cell removes that name.
        /// </summary>
        private IEnumerable<string> GetOtherNames()
        {
            var result = new List<string>();
            foreach (GridRow row in otherNamesGrid.Data.Rows.Skip(1))
            {
                string value = row.GetCell(1).GetValueString();
                if (!string.IsNullOrEmpty(value)) result.Add(value);
            }
            return result;
        }

        /// <summary>
        /// Rows whose Tag is not an AliasGroup are ignored. The new value is cast to string,
        /// matching the string row type set in BindAliases.
        /// </summary>
        private void AliasesGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            var term = GetSelectedGlossaryItem();
            if (term != null)
            {
                var aliasGroup = aliasesGrid.Data.Rows[e.RowIndex].Tag as AliasGroup;
                if (aliasGroup != null)
                {
                    var command = new SetGlossaryItemAliasCommand(term, aliasGroup, (string) e.NewValue);
                    MainForm.Project.Execute(command);
                }
            }
        }

        private void OtherNamesGrid_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void OtherNamesGrid_DataChanged(object sender, EventArgs e)
        {
        }

        private void otherNamesGrid_RowDeleted(object sender, RowEventArgs e)
        {
            SaveOtherNames();
        }

        /// <summary>
        /// Runs only with the Generating feature, and the generating flag blocks overlapping runs.
        /// The selected item is captured before the await, so the result goes to the item that was
        /// selected at click time.
        /// </summary>
        private async void GenerateMeaningButton_Click(object sender, EventArgs e)
        {
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.Generating))
            {
                if (generating) return;
                generating = true;

                generateMeaningButton.StartProgress(marquee: true);

                var selectedTerm = GetSelectedGlossaryItem();

                var cancellationTokenSource = new CancellationTokenSource();
                // The request is cancelled after the configured number of seconds; a setting of 30
                // cancels it after 30 seconds.
                cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(Settings.Default.OpenAIApiTimeout));

                // Stays empty if no client is created or the call is cancelled or fails, since
                // both catch blocks leave it unchanged.
                string response = "";
                IGenerativeAiClient aiClient = AiClientFactory.CreateClient();
                if (aiClient != null)
                {
                    try
                    {
                        var promptGenerator = new GlossaryTermPromptGenerator(selectedTerm);
                        string prompt = promptGenerator.GeneratePrompt();
                        // maxTokens caps the length of the generated reply at 300 tokens.
                        response = await aiClient.GenerateResponseAsync(prompt, maxTokens: 300, cancellationToken: cancellationTokenSource.Token);
                    }
                    catch (TaskCanceledException)
                    {
                    }
                    catch (Exception ex)
                    {
                    }
                }

                generateMeaningButton.StopProgress();

                // The meaning is written directly to the item rather than through
                // MainForm.Project.Execute. The editor is updated only if that same item is still
                // selected.
                selectedTerm.Meaning = new FormattedText(response);
                if (selectedTerm == GetSelectedGlossaryItem())
                {
                    meaningTextEditor.FormattedText = selectedTerm.Meaning;
                }

                generating = false;
            }
        }

        /// <summary>
        /// Disposes the designer component container, then lets the base class dispose the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. A vertical split puts the glossary list on the left and the term
        /// group on the right. Inside the group, a horizontal split holds the meaning editor with
        /// the AI panel above, and the other-names and aliases tabs below. All event handlers used
        /// by this form are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            var style1 = new GarreTix.Controls.BetterToolbars.Rendering.Style();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(GlossaryForm));
            splitContainer = new SplitContainer();
            glossaryListBox = new EnhancedListBox();
            termGroupBox = new GroupBox();
            typeComboBox = new ThemedComboBox();
            termTextBox = new ThemedTextBox();
            termLabel = new Label();
            typeLabel = new Label();
            meaningLabel = new Label();
            termSplitContainer = new SplitContainer();
            meaningTextEditor = new ElleRen.Controls.FormattedTextEditor.FormattedTextEditor();
            detailsTabControl = new TabControl();
            otherNamesTabPage = new TabPage();
            otherNamesGrid = new FastGrid();
            aliasesTabPage = new TabPage();
            aliasesGrid = new FastGrid();
            aiPanel = new Panel();
            generateMeaningButton = new GarreTix.Controls.Buttons.ProgressButton();

            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            termGroupBox.SuspendLayout();
            ((ISupportInitialize)termSplitContainer).BeginInit();
            termSplitContainer.Panel1.SuspendLayout();
            termSplitContainer.Panel2.SuspendLayout();
            termSplitContainer.SuspendLayout();
            detailsTabControl.SuspendLayout();
            otherNamesTabPage.SuspendLayout();
            aliasesTabPage.SuspendLayout();
            aiPanel.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Location = new System.Drawing.Point(0, 0);
            splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(glossaryListBox);
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(termGroupBox);
            splitContainer.Size = new System.Drawing.Size(882, 633);
            splitContainer.SplitterDistance = 294;
            splitContainer.TabIndex = 0;
            // 
            // glossaryListBox
            // 
            glossaryListBox.AllowDrop = true;
            glossaryListBox.AllowItemMoving = false;
            glossaryListBox.AutoHideScrollbar = false;
            glossaryListBox.BackColor = System.Drawing.SystemColors.Window;
            glossaryListBox.BasicGroupHeaderHeight = 18;
            glossaryListBox.BasicItemHeight = 40;
            glossaryListBox.CheckOnClick = false;
            glossaryListBox.CustomItemDrawing = false;
            glossaryListBox.DisplayMember = null;
            glossaryListBox.Dock = DockStyle.Fill;
            glossaryListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            glossaryListBox.GroupFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            glossaryListBox.ItemPadding = new Padding(0);
            glossaryListBox.LineBackgroundAlternating = true;
            glossaryListBox.ListBoxType = null;
            glossaryListBox.Location = new System.Drawing.Point(0, 0);
            glossaryListBox.Name = "glossaryListBox";
            glossaryListBox.ScrollY = 0;
            glossaryListBox.SelectedIndex = -1;
            glossaryListBox.SelectedValue = null;
            glossaryListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
            glossaryListBox.ShowCheckBoxes = false;
            glossaryListBox.ShowEmptyGroups = true;
            glossaryListBox.Size = new System.Drawing.Size(294, 633);
            glossaryListBox.TabIndex = 1;
            glossaryListBox.UseDefaultTheme = true;
            glossaryListBox.UseDifferentStyleForUnfocusedSelection = true;
            glossaryListBox.ValueMember = null;
            glossaryListBox.ItemSelected += GlossaryListBox_ItemSelected;
            // 
            // termGroupBox
            // 
            termGroupBox.Controls.Add(typeComboBox);
            termGroupBox.Controls.Add(termTextBox);
            termGroupBox.Controls.Add(termLabel);
            termGroupBox.Controls.Add(typeLabel);
            termGroupBox.Controls.Add(meaningLabel);
            termGroupBox.Controls.Add(termSplitContainer);
            termGroupBox.Dock = DockStyle.Fill;
            termGroupBox.Enabled = false;
            termGroupBox.Location = new System.Drawing.Point(0, 0);
            termGroupBox.Name = "termGroupBox";
            termGroupBox.Size = new System.Drawing.Size(584, 633);
            termGroupBox.TabIndex = 0;
            termGroupBox.TabStop = false;
            termGroupBox.Text = "##TermGroup";
            // 
            // typeComboBox
            // 
            typeComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            typeComboBox.AutoCompleteFromDropDown = false;
            typeComboBox.AutoCompleteMode = AutoCompleteMode.None;
            typeComboBox.AutoCompleteSource = AutoCompleteSource.None;
            typeComboBox.AutoHeight = true;
            typeComboBox.BackColor = System.Drawing.SystemColors.Window;
            typeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            typeComboBox.ButtonSize = 20;
            typeComboBox.CustomItemDrawing = false;
            typeComboBox.DataSource = null;
            typeComboBox.DisplayMember = null;
            typeComboBox.DropDownHeight = 0;
            typeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Fast;
            typeComboBox.DropDownWidth = 0;
            typeComboBox.ItemCreationFunc = null;
            typeComboBox.ItemHeight = null;
            typeComboBox.ItemOffset = 3;
            typeComboBox.ItemPadding = new Padding(2);
            typeComboBox.Localizer = null;
            typeComboBox.Location = new System.Drawing.Point(100, 51);
            typeComboBox.MaxDropDownItems = 10;
            typeComboBox.MaxLength = 32767;
            typeComboBox.Name = "typeComboBox";
            typeComboBox.SelectedIndex = -1;
            typeComboBox.SelectedItem = null;
            typeComboBox.SelectedListItem = null;
            typeComboBox.SelectedValue = null;
            typeComboBox.SelectionLength = 0;
            typeComboBox.SelectionStart = 0;
            typeComboBox.ShowBorder = true;
            typeComboBox.Size = new System.Drawing.Size(478, 24);
            typeComboBox.TabIndex = 3;
            typeComboBox.UseDefaultTheme = true;
            typeComboBox.UseSystemTheme = true;
            typeComboBox.ValueMember = null;
            typeComboBox.SelectedIndexChanged += TypeComboBox_SelectedIndexChanged;
            typeComboBox.Validating += TypeComboBox_Validating;
            //
            // termTextBox
            //
            termTextBox.AcceptsReturn = false;
            termTextBox.AcceptsTab = false;
            termTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            termTextBox.AutoCompleteMode = AutoCompleteMode.None;
            termTextBox.AutoCompleteSource = AutoCompleteSource.None;
            termTextBox.AutoHeight = true;
            termTextBox.BackColor = System.Drawing.SystemColors.Window;
            termTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            termTextBox.CharacterCasing = CharacterCasing.Normal;
            termTextBox.Location = new System.Drawing.Point(100, 20);
            termTextBox.MaxLength = 32767;
            termTextBox.Modified = false;
            termTextBox.Multiline = false;
            termTextBox.Name = "termTextBox";
            termTextBox.PasswordChar = '\0';
            termTextBox.ReadOnly = false;
            termTextBox.ScrollBars = ScrollBars.None;
            termTextBox.SelectedText = "";
            termTextBox.SelectionLength = 0;
            termTextBox.SelectionStart = 0;
            termTextBox.ShowBorder = true;
            termTextBox.Size = new System.Drawing.Size(478, 22);
            termTextBox.TabIndex = 1;
            termTextBox.TextAlign = HorizontalAlignment.Left;
            termTextBox.UseDefaultTheme = true;
            termTextBox.UseSystemPasswordChar = false;
            termTextBox.UseSystemTheme = true;
            termTextBox.WaterMarkText = "";
            termTextBox.WordWrap = true;
            termTextBox.TextChanged += TermTextBox_TextChanged;
            termTextBox.Validating += TermTextBox_Validating;
            //
            // termLabel
            //
            termLabel.AutoSize = true;
            termLabel.Location = new System.Drawing.Point(6, 26);
            termLabel.Name = "termLabel";
            termLabel.Size = new System.Drawing.Size(47, 15);
            termLabel.TabIndex = 0;
            termLabel.Text = "##Term";
            //
            // typeLabel
            //
            typeLabel.AutoSize = true;
            typeLabel.Location = new System.Drawing.Point(6, 54);
            typeLabel.Name = "typeLabel";
            typeLabel.Size = new System.Drawing.Size(45, 15);
            typeLabel.TabIndex = 2;
            typeLabel.Text = "##Type";
            //
            // meaningLabel
            //
            meaningLabel.AutoSize = true;
            meaningLabel.Location = new System.Drawing.Point(6, 78);
            meaningLabel.Name = "meaningLabel";
            meaningLabel.Size = new System.Drawing.Size(68, 15);
            meaningLabel.TabIndex = 4;
            meaningLabel.Text = "##Meaning";
            // 
            // termSplitContainer
            // 
            termSplitContainer.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right))));
            termSplitContainer.Location = new System.Drawing.Point(9, 96);
            termSplitContainer.Name = "termSplitContainer";
            termSplitContainer.Orientation = Orientation.Horizontal;
            // 
            // termSplitContainer.Panel1
            // 
            termSplitContainer.Panel1.Controls.Add(meaningTextEditor);
            termSplitContainer.Panel1.Controls.Add(aiPanel);
            // 
            // termSplitContainer.Panel2
            // 
            termSplitContainer.Panel2.Controls.Add(detailsTabControl);
            termSplitContainer.Size = new System.Drawing.Size(569, 531);
            termSplitContainer.SplitterDistance = 264;
            termSplitContainer.TabIndex = 8;

            //
            // meaningTextEditor
            //
            meaningTextEditor.ActiveElement = null;
            meaningTextEditor.AllowMultiplePages = false;
            meaningTextEditor.AllowOpenInWindow = false;
            meaningTextEditor.AutoCompleteForm = null;
            meaningTextEditor.AutoCompleteStartIndex = 0;
            meaningTextEditor.AutoSelectFirst = true;
            meaningTextEditor.Dock = DockStyle.Fill;
            meaningTextEditor.DropDownHeight = 300;
            meaningTextEditor.DropDownWidth = 400;
            meaningTextEditor.HideToolbarForRibbonGuiStyle = true;
            meaningTextEditor.LinkAutoComplete = true;
            meaningTextEditor.Location = new System.Drawing.Point(0, 0);
            meaningTextEditor.Name = "meaningTextEditor";
            meaningTextEditor.Project = null;
            meaningTextEditor.ReadOnly = false;
            meaningTextEditor.SelectionLength = 0;
            meaningTextEditor.SelectionStart = 0;
            meaningTextEditor.Size = new System.Drawing.Size(569, 231);
            meaningTextEditor.TabIndex = 6;
            meaningTextEditor.TooltipForGlossaryTermsEnabled = true;
            meaningTextEditor.Zoom = 1F;
            meaningTextEditor.FormattedTextChanged += MeaningTextEditor_FormattedTextChanged;
            meaningTextEditor.Leave += MeaningTextEditor_Leave;
            // 
            // detailsTabControl
            // 
            detailsTabControl.Controls.Add(otherNamesTabPage);
            detailsTabControl.Controls.Add(aliasesTabPage);
            detailsTabControl.Dock = DockStyle.Fill;
            detailsTabControl.Location = new System.Drawing.Point(0, 0);
            detailsTabControl.Name = "detailsTabControl";
            detailsTabControl.SelectedIndex = 0;
            detailsTabControl.Size = new System.Drawing.Size(569, 263);
            detailsTabControl.TabIndex = 7;
            //
            // otherNamesTabPage
            //
            otherNamesTabPage.Controls.Add(otherNamesGrid);
            otherNamesTabPage.Location = new System.Drawing.Point(4, 24);
            otherNamesTabPage.Name = "otherNamesTabPage";
            otherNamesTabPage.Padding = new Padding(3);
            otherNamesTabPage.Size = new System.Drawing.Size(561, 235);
            otherNamesTabPage.TabIndex = 1;
            otherNamesTabPage.Text = "##AbbreviationsAndOtherNames";
            otherNamesTabPage.UseVisualStyleBackColor = true;
            //
            // otherNamesGrid
            //
            otherNamesGrid.AllowAddNewRow = true;
            otherNamesGrid.AllowColumnDrag = false;
            otherNamesGrid.AllowDeleteRow = true;
            otherNamesGrid.AllowEditing = true;
            otherNamesGrid.AllowMultiSelect = false;
            otherNamesGrid.AllowPasteRows = true;
            otherNamesGrid.AllowRowDrag = false;
            otherNamesGrid.AllowRowResizing = false;
            otherNamesGrid.AllowSort = true;
            otherNamesGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            otherNamesGrid.AutoScrollAreaSize = 20;
            otherNamesGrid.BackColor = System.Drawing.SystemColors.Window;
            otherNamesGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            otherNamesGrid.CheckOnlyOnExactClick = false;
            otherNamesGrid.ColumnAutoSize = false;
            otherNamesGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            otherNamesGrid.DefaultRowHeight = 25;
            otherNamesGrid.Dock = DockStyle.Fill;
            otherNamesGrid.EditStyle = EditStyle.OneClickTab;
            otherNamesGrid.EvenRowColor = System.Drawing.Color.FromArgb(10, 0, 0, 0);
            otherNamesGrid.ExtendLastColumn = false;
            otherNamesGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            otherNamesGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            otherNamesGrid.FixedCellEditStyle = EditStyle.Never;
            otherNamesGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            otherNamesGrid.FixedColumns = 0;
            otherNamesGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            otherNamesGrid.FixedRows = 0;
            otherNamesGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            otherNamesGrid.IconColor = System.Drawing.SystemColors.WindowText;
            otherNamesGrid.Location = new System.Drawing.Point(3, 3);
            otherNamesGrid.Name = "otherNamesGrid";
            otherNamesGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            otherNamesGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            otherNamesGrid.OffsetOnlyTreeColumn = false;
            otherNamesGrid.SelectedArrowColor = System.Drawing.Color.Black;
            otherNamesGrid.ShowColumnLines = true;
            otherNamesGrid.ShowRowLines = true;
            otherNamesGrid.Size = new System.Drawing.Size(555, 229);
            otherNamesGrid.SymbolColor = System.Drawing.Color.Black;
            otherNamesGrid.TabIndex = 1;
            otherNamesGrid.VerticalTextInColumns = false;
            otherNamesGrid.DataChanged += OtherNamesGrid_DataChanged;
            otherNamesGrid.CellEdited += OtherNamesGrid_CellEdited;
            otherNamesGrid.RowDeleted += otherNamesGrid_RowDeleted;
            otherNamesGrid.KeyDown += OtherNamesGrid_KeyDown;
            // 
            // aliasesTabPage
            // 
            aliasesTabPage.Controls.Add(aliasesGrid);
            aliasesTabPage.Location = new System.Drawing.Point(4, 24);
            aliasesTabPage.Name = "aliasesTabPage";
            aliasesTabPage.Padding = new Padding(3);
            aliasesTabPage.Size = new System.Drawing.Size(561, 234);
            aliasesTabPage.TabIndex = 0;
            aliasesTabPage.Text = "##Aliases";
            aliasesTabPage.UseVisualStyleBackColor = true;
            //
            // aliasesGrid
            //
            aliasesGrid.AllowAddNewRow = false;
            aliasesGrid.AllowColumnDrag = false;
            aliasesGrid.AllowDeleteRow = false;
            aliasesGrid.AllowEditing = true;
            aliasesGrid.AllowMultiSelect = false;
            aliasesGrid.AllowPasteRows = true;
            aliasesGrid.AllowRowDrag = false;
            aliasesGrid.AllowRowResizing = false;
            aliasesGrid.AllowSort = true;
            aliasesGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            aliasesGrid.AutoScrollAreaSize = 20;
            aliasesGrid.BackColor = System.Drawing.SystemColors.Window;
            aliasesGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            aliasesGrid.CheckOnlyOnExactClick = false;
            aliasesGrid.ColumnAutoSize = false;
            aliasesGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            aliasesGrid.DefaultRowHeight = 25;
            aliasesGrid.Dock = DockStyle.Fill;
            aliasesGrid.EditStyle = EditStyle.OneClickTab;
            aliasesGrid.EvenRowColor = System.Drawing.Color.FromArgb(10, 0, 0, 0);
            aliasesGrid.ExtendLastColumn = false;
            aliasesGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            aliasesGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            aliasesGrid.FixedCellEditStyle = EditStyle.Never;
            aliasesGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            aliasesGrid.FixedColumns = 0;
            aliasesGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            aliasesGrid.FixedRows = 0;
            aliasesGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            aliasesGrid.IconColor = System.Drawing.SystemColors.WindowText;
            aliasesGrid.Location = new System.Drawing.Point(3, 3);
            aliasesGrid.Name = "aliasesGrid";
            aliasesGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            aliasesGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            aliasesGrid.OffsetOnlyTreeColumn = false;
            aliasesGrid.SelectedArrowColor = System.Drawing.Color.Black;
            aliasesGrid.ShowColumnLines = true;
            aliasesGrid.ShowRowLines = true;
            aliasesGrid.Size = new System.Drawing.Size(555, 228);
            aliasesGrid.SymbolColor = System.Drawing.Color.Black;
            aliasesGrid.TabIndex = 0;
            aliasesGrid.VerticalTextInColumns = false;
            aliasesGrid.CellEdited += AliasesGrid_CellEdited;
            //
            // aiPanel
            //
            aiPanel.Controls.Add(generateMeaningButton);
            aiPanel.Dock = DockStyle.Bottom;
            aiPanel.Location = new System.Drawing.Point(0, 231);
            aiPanel.Name = "aiPanel";
            aiPanel.Size = new System.Drawing.Size(569, 33);
            aiPanel.TabIndex = 7;
            // 
            // generateMeaningButton
            //
            generateMeaningButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            generateMeaningButton.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            generateMeaningButton.ButtonType = GarreTix.Controls.Buttons.ButtonType.PushButton;
            generateMeaningButton.Icon = null;
            generateMeaningButton.IsMarqueeProgress = false;
            generateMeaningButton.Location = new System.Drawing.Point(466, 6);
            generateMeaningButton.Name = "generateMeaningButton";
            generateMeaningButton.Text = "##Generate";
            generateMeaningButton.Progress = 0D;
            generateMeaningButton.Renderer = null;
            generateMeaningButton.ShowIcon = true;
            generateMeaningButton.ShowText = true;
            generateMeaningButton.Size = new System.Drawing.Size(100, 24);
            generateMeaningButton.Style = style1;
            generateMeaningButton.TabIndex = 0;
            generateMeaningButton.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            generateMeaningButton.ToolTipText = null;
            generateMeaningButton.ToolTipTitle = null;
            generateMeaningButton.UseDefaultTheme = true;
            generateMeaningButton.UseSystemTheme = true;
            generateMeaningButton.Click += GenerateMeaningButton_Click;
            style1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            style1.ForeColor = System.Drawing.Color.Black;
            style1.RenderMnemonics = false;
            style1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GlossaryForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(splitContainer);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "GlossaryForm";
            Size = new System.Drawing.Size(882, 633);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            termGroupBox.ResumeLayout(false);
            termGroupBox.PerformLayout();
            termSplitContainer.Panel1.ResumeLayout(false);
            termSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)termSplitContainer).EndInit();
            termSplitContainer.ResumeLayout(false);
            detailsTabControl.ResumeLayout(false);
            otherNamesTabPage.ResumeLayout(false);
            aliasesTabPage.ResumeLayout(false);
            aiPanel.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
