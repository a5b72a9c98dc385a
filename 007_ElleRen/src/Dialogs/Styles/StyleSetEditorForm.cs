/*
 * Edits a private copy of a style set inside a window hosted by the main form. The window has a
 * list of styles with a preview under it on the left, and a Style tab and a Type tab on the right
 * for the selected entry. Selecting a row loads its style into the properties editor, and each
 * edit there is written back into the copy at once. Moving to another row first commits the
 * identifier edited on the Type tab. Saving writes the set to a file and can apply it to the
 * project through the command processor. The flags saving, bindingData and wasSaved stop the
 * list's own selection events from re-entering this flow and track whether anything is still
 * unsaved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Forms;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Core.MetaModel;
using Button = System.Windows.Forms.Button;

namespace ElleRen.Dialogs.Styles
{
    using Resources = ElleRen.Resources.Properties.Resources;

    /// <summary>
    /// Row 0 of the styles list is the set's default style, and one row per entry of the set's
    /// Styles follows it, so a row index is not an index into Styles.
    /// </summary>
    public class StyleSetEditorForm : MainFormChild
    {
        private StyleSet editedStyleSet;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StyleSet EditedStyleSet
        {
            get { return editedStyleSet; }
            private set { editedStyleSet = value; }
        }

        private GarreTixPath styleSetFileName;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GarreTixPath StyleSetFileName
        {
            get { return styleSetFileName; }
            private set { styleSetFileName = value; }
        }

        /// <summary>
        /// True while SaveStyle runs. Its BindData call changes the list selection, and
        /// StylesListBox_ItemSelected returns early on this flag so it does not save or load in the
        /// middle of that rebuild.
        /// </summary>
        private bool saving = false;
        /// <summary>
        /// Stays -1 until LoadStyle has loaded a row. While it is -1, StylesListBox_ItemSelected
        /// skips the commit step. AddNew takes an alias's style from the row at this index.
        /// </summary>
        private int editedStyleIndex = -1;
        /// <summary>
        /// Identifier of the loaded row as it was at load time; SaveStyle passes it to ReplaceStyle
        /// as the key to replace.
        /// </summary>
        private StyleIdentifier editedType;
        /// <summary>
        /// Re-entrancy guard for BindData, whose list rebuild can raise selection events.
        /// </summary>
        private bool bindingData = false;
        /// <summary>
        /// False once any change is made that has not gone through SaveAndApply; OnFormClosing asks
        /// about saving only while it is false.
        /// </summary>
        private bool wasSaved = true;
        private bool isNewStyleSet;
        private bool showNamePanel;
        /// <summary>
        /// When set, SaveAndApply also runs Apply to push the edited set into the project.
        /// </summary>
        private bool applyToProject;
        private System.ComponentModel.IContainer components = null;

        private BetterContextMenu contextMenu;
        private Item addNewStyleMenuItem;
        private Item duplicateStyleMenuItem;
        private Item createAliasMenuItem;
        private Item removeStyleMenuItem;
        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;
        private GarreTix.Controls.BetterToolbars.Model.Item saveButton;
        private GarreTix.Controls.BetterToolbars.Model.Item colorsButton;
        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar stylesToolbar;
        private GarreTix.Controls.BetterToolbars.Model.Item addStyleButton;
        private GarreTix.Controls.BetterToolbars.Model.Item deleteStyleButton;
        private GarreTix.Controls.BetterToolbars.Model.Item toolsButton;
        private Label nameLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
        private StylePropertiesEditor stylePropertiesEditor;
        private GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer splitContainer;
        private GroupBox stylesGroupBox;
        private GroupBox previewGroupBox;
        private GarreTix.Controls.StyledPanel.SelectablePanel previewPanel;
        private Panel namePanel;
        private Panel mainPanel;
        private TabControl tabControl;
        private TabPage styleTabPage;
        private TabPage typeTabPage;
        private StyleIdentifierControl styleIdentifierControl;
        private GarreTix.Controls.EnhancedList.EnhancedListBox stylesListBox;
        private Panel referencedStylePanel;
        private Button openReferencedStyleButton;
        private Label referencedStyleInfoLabel;
        private Label referencedStyleLabel;

        public StyleSetEditorForm(MainForm mainForm, bool showNamePanel, bool isNewStyleSet, bool applyToProject)
            : base(mainForm)
        {
            InitializeComponent();
            InitializeContextMenu();
            this.isNewStyleSet = isNewStyleSet;
            this.showNamePanel = showNamePanel;
            this.applyToProject = applyToProject;
            // A new style set counts as unsaved from the start, so closing it without saving still
            // prompts.
            this.wasSaved = !isNewStyleSet;
            namePanel.Visible = showNamePanel;

            // Runs after InitializeComponent because the styles toolbar is placed into
            // stylesGroupBox, which is created there.
            InitializeToolbar();
        }

        /// <summary>
        /// The Add split button runs a plain add when its face is clicked and offers new, duplicate
        /// and alias entries in its drop-down. The Tools drop-down holds the font-unify action.
        /// </summary>
        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            this.mainToolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            this.mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.mainToolbar.Localizer = localizer;
            this.mainToolbar.AutoHeight = true;
            this.mainToolbar.Dock = DockStyle.Top;
            this.Controls.Add(this.mainToolbar);

            this.saveButton = mainToolbar.AddButton("Save",
                SvgIcon.FromBytes(Resources.Save1), SaveButton_Click, true);
            mainToolbar.AddSeparator();
            this.colorsButton = mainToolbar.AddButton("Colors", ColorsButton_Click);

            this.stylesToolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            this.stylesToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.stylesToolbar.Localizer = localizer;
            this.stylesToolbar.AutoHeight = true;
            this.stylesToolbar.Dock = DockStyle.Top;
            this.stylesGroupBox.Controls.Add(this.stylesToolbar);

            this.addStyleButton = stylesToolbar.AddSplitButton("Add",
                SvgIcon.FromBytes(Resources.Add1), AddStyleButton_ButtonClick);
            this.addStyleButton.AddItem("AddNew", NewStyleMenuItem_Click);
            this.addStyleButton.AddItem("AddDuplicate", DuplicateMenuItem_Click);
            this.addStyleButton.AddItem("AddAlias", AddAliasMenuItem_Click);
            this.deleteStyleButton = stylesToolbar.AddButton("DeleteStyle",
                SvgIcon.FromBytes(Resources.Delete1), DeleteStyleButton_Click);

            this.stylesToolbar.AddSeparator();

            this.toolsButton = stylesToolbar.AddDropDownButton("Tools", true);
            this.toolsButton.AddItem("UnifyFontsBySelected", UnifyFontsBySelectedMenuItem_Click);
        }

        /// <summary>
        /// Mirrors the add, duplicate, alias and remove actions of the toolbar.
        /// StylesListBox_MouseUp shows it on a right click.
        /// </summary>
        private void InitializeContextMenu()
        {
            contextMenu = new GarreTix.Controls.BetterToolbars.Menu.BetterContextMenu();
            contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            contextMenu.Localizer = Localizer.Instance.GetLocalizer(this);

            addNewStyleMenuItem = contextMenu.AddItem("AddNewStyle", AddNewStyleMenuItem_Click);
            contextMenu.AddItem(new SeparatorItem());
            this.duplicateStyleMenuItem = contextMenu.AddItem("DuplicateStyle",
                SvgIcon.FromBytes(Resources.Duplicate), DuplicateStyleMenuItem_Click);
            createAliasMenuItem = contextMenu.AddItem("CreateAlias", CreateAliasMenuItem_Click);
            contextMenu.AddItem(new SeparatorItem());
            removeStyleMenuItem = contextMenu.AddItem("RemoveStyle", RemoveStyleMenuItem_Click);
        }

        /// <summary>
        /// Works on a new StyleSet built from the given one, or from StyleSet.Default when none is
        /// given, rather than on the passed instance.
        /// </summary>
        public StyleSetEditorForm(MainForm mainForm, StyleSet styleSet, bool showNamePanel, bool isNewStyleSet, bool applyToProject)
            : this(mainForm, showNamePanel, isNewStyleSet, applyToProject)
        {
            if (styleSet == null)
                this.editedStyleSet = new StyleSet(StyleSet.Default);
            else
                this.editedStyleSet = new StyleSet(styleSet);

            this.nameTextBox.Text = this.editedStyleSet.Name;
        }

        private void StyleSetEditorForm_Load(object sender, EventArgs e)
        {
            // Only reached when the constructor without a style set was used; the set then gets
            // the name "StyleSet".
            if (editedStyleSet == null)
                this.editedStyleSet = new StyleSet("StyleSet");
            BindData();
            // Index 0 is the default-style row that BindData puts first.
            this.stylesListBox.SelectedIndex = 0;
        }

        private void BindData()
        {
            if (bindingData)
                return;
            bindingData = true;

            // Clear resets scroll and selection, so both are captured here and restored after the
            // rebuild.
            int scroll = stylesListBox.ScrollY;
            int index = stylesListBox.SelectedIndex;

            this.stylesListBox.BeginUpdate();
            this.stylesListBox.Clear();

            // The default style gets an identifier built from a null type and is added ahead of
            // every entry in Styles.
            this.stylesListBox.AddItem(new StyleListItem(new StyleIdentifier((StereotypedType)null), editedStyleSet.DefaultStyle, "(Default Style)"), false);
            foreach (KeyValuePair<StyleIdentifier, ItemStyle> pair in this.editedStyleSet.Styles)
            {
                this.stylesListBox.AddItem(new StyleListItem(pair.Key, pair.Value), false);
            }

            this.stylesListBox.EndUpdate();

            stylesListBox.ScrollY = scroll;
            stylesListBox.SelectedIndex = index;

            bindingData = false;
        }

        /// <summary>
        /// Asks for an identifier in NewItemTypeForm and adds it under one of three styles. An
        /// alias reuses the loaded row's style. A duplicate copies the style shown in the editor.
        /// Otherwise it builds a fresh style.
        /// </summary>
        private void AddNew(bool duplicate, bool alias = false)
        {
            using (NewItemTypeForm form = new NewItemTypeForm())
            {
                form.Owner = this.ParentForm;
                form.ShowDialog();
                if (form.DialogResult == DialogResult.OK && form.Result != null)
                {
                    // The comparison is lower-cased, so "Default" and "DEFAULT" are refused as
                    // well. A null class name passes this check.
                    if (form.Result.ClassName != null && form.Result.ClassName.ToLower() == "default")
                    {
                        Localizer.Instance.ShowLocalizedMessageBox("NotAllowedStyleClassName", form.Result.ClassName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        DialogResult = DialogResult.None;
                        return;
                    }

                    // An identifier already in the set only shows a warning; nothing is added, and
                    // the method still runs NavigateToSelected below.
                    if (editedStyleSet.ContainsStyle(form.Result))
                    {
                        Localizer.Instance.ShowLocalizedMessageBox("StyleTypeExists",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        ItemStyle style;
                        if (alias)
                        {
                            // Takes the style held by the row at editedStyleIndex instead of
                            // building a new one, so the alias row shows that row's style.
                            style = ((StyleListItem)stylesListBox.Items[editedStyleIndex]).Style;
                        }
                        else
                        {
                            // Falls back to a fresh style when the editor has nothing loaded, even
                            // if a duplicate was asked for.
                            if (duplicate && stylePropertiesEditor.EditedStyle != null)
                            {
                                // The copy is named by the new identifier's default style name,
                                // not by the source style's name.
                                style = new ItemStyle(form.Result.GetDefaultStyleName(), stylePropertiesEditor.EditedStyle);
                            }
                            else
                            {
                                style = new ItemStyle(form.Result.GetDefaultStyleName());
                            }
                        }
                        StyleIdentifier id = form.Result;
                        // Marked before the row is added so LoadStyle later shows the
                        // referenced-style panel for it instead of the editor.
                        id.IsAlias = alias;
                        editedStyleSet.AddStyle(id, style);
                        this.stylesListBox.AddItem(new StyleListItem(form.Result, style), false);
                        // New entries go to the end of the list without a rebind, so selecting the
                        // last row selects the new one.
                        this.stylesListBox.SelectedIndex = stylesListBox.Items.Count - 1;

                        wasSaved = false;
                    }


                    stylesListBox.NavigateToSelected();
                }
            }
        }

        /// <summary>
        /// Removes the selected entry from the set and the list, then keeps the selection in range.
        /// Example: with 5 rows, removing index 4 leaves 4 rows, so editedStyleIndex 4 is clamped
        /// to 3 and that row is loaded.
        /// </summary>
        private void RemoveSelectedStyle()
        {
            if (this.stylesListBox.SelectedListItem is StyleListItem)
            {
                StyleIdentifier id = ((StyleListItem)stylesListBox.SelectedListItem).Identifier;
                this.editedStyleSet.RemoveStyle(id);
                this.stylesListBox.RemoveAt(stylesListBox.SelectedIndex);

                if (editedStyleIndex >= this.stylesListBox.Items.Count)
                    editedStyleIndex = stylesListBox.Items.Count - 1;
                stylesListBox.SelectedIndex = editedStyleIndex;

                LoadStyle();
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A new set, or one without a file, takes its name from the text box and needs a checked
        /// file path. A set that already has a file is saved over that file.
        /// </summary>
        private void SaveStyleSet()
        {
            if (editedStyleSet.FileName == null || isNewStyleSet)
            {
                editedStyleSet.Name = nameTextBox.Text.Trim();

                string validFileName = IOUtils.GetCorrectFileName(this.nameTextBox.Text.Trim());
                // For a new set, CheckFileName also fills styleSetFileName, which is the path
                // passed to Save on the next lines.
                if (CheckFileName(validFileName))
                {
                    isNewStyleSet = false;
                    this.EditedStyleSet.Save(this.StyleSetFileName.Path);
                    // Reloads the global list of style sets so the newly saved file is included.
                    AllStyleSets.LoadList();
                    // After the first successful save the set is no longer new, and its name can
                    // no longer be edited here.
                    namePanel.Visible = false;
                }
            }
            else
            {
                this.EditedStyleSet.Save(this.EditedStyleSet.FileName);
                // Drops the cached copy held under this name so later lookups see the file just
                // written.
                AllStyleSets.Instance.InvalidateCachedStyleSet(this.EditedStyleSet.Name);
            }
        }

        /// <summary>
        /// Sends the edited set to the application through the SetStyleSet command rather than
        /// changing the project directly.
        /// </summary>
        private void Apply()
        {
            this.MainForm.ApplicationProcessor.Execute(CommandCatalog.SetStyleSet,
                new CommandArgument(this.EditedStyleSet));
        }

        /// <summary>
        /// Returns false, after telling the user why, when the cleaned name is empty or a new set's
        /// target file already exists. Existing sets only need a non-empty name.
        /// </summary>
        private bool CheckFileName(string styleSetName)
        {
            if (styleSetName.Length == 0)
            {
                Localizer.Instance.ShowLocalizedMessageBox("StyleSetEditorMissingName",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (isNewStyleSet)
            {
                // New sets always go to the user-mode style-set location.
                this.styleSetFileName = ElleRen.Core.ApplicationProfile.Default.GetFilePathFromStyleSets(
                    styleSetName, true, CommonDataMode.User);
                // check for existing styleset
                if (ElleRen.Core.ApplicationProfile.Default.FileExists(this.styleSetFileName))
                {
                    Localizer.Instance.ShowLocalizedMessageBox("StyleSetEditorNameAlreadyExists",
                        styleSetName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            return true;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
        }

        private void ItemTypesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Commits the loaded row. The default row replaces DefaultStyle. Any other row is replaced
        /// in the set under the identifier now on the Type tab. A false return is treated by
        /// StylesListBox_ItemSelected as a duplicate identifier.
        /// </summary>
        private bool SaveStyle()
        {
            try
            {
                this.saving = true;
                // Nothing has been loaded yet, so there is nothing to commit; the finally block
                // still clears the saving flag.
                if (editedType == null)
                    return false;

                // An identifier with no type, no class name and category 0 is treated as the
                // default style row.
                if (editedType.Type == null && editedType.ClassName == null && editedType.Category == 0)
                {
                    editedStyleSet.DefaultStyle = stylePropertiesEditor.EditedStyle;
                    BindData();
                    return true;
                }
                // The old key editedType is replaced by the key from styleIdentifierControl, so a
                // renamed or re-typed entry moves to its new identifier here.
                bool exists = editedStyleSet.ReplaceStyle(editedType, stylePropertiesEditor.EditedStyle,
                    styleIdentifierControl.Identifier);
                BindData();
                return exists;
            }
            finally
            {
                this.saving = false;
            }
        }

        /// <summary>
        /// Loads the selected row into the editors and remembers its index and identifier for the
        /// next SaveStyle.
        /// </summary>
        private void LoadStyle()
        {
            if (this.stylesListBox.SelectedListItem == null)
                return;
            this.editedStyleIndex = this.stylesListBox.SelectedIndex;
            StyleIdentifier id = ((StyleListItem)stylesListBox.SelectedListItem).Identifier;

            this.editedType = id;
            // Alias rows hide the properties editor and show only the panel naming the referenced
            // style.
            stylePropertiesEditor.Visible = !editedType.IsAlias;
            referencedStylePanel.Visible = editedType.IsAlias;
            if (id.Type == null && id.ClassName == null && id.Category == 0)
            {
                this.stylePropertiesEditor.EditedStyle = editedStyleSet.DefaultStyle;
            }
            else
            {
                this.stylePropertiesEditor.EditedStyle = editedStyleSet.GetStyle(id, true);
            }

            this.stylePropertiesEditor.Refresh();
            if (this.stylePropertiesEditor.EditedStyle != null)
                this.referencedStyleLabel.Text = this.stylePropertiesEditor.EditedStyle.Name;

            this.previewPanel.Invalidate();

            // Setting the identifier control raises StyleIdentifierChanged, which clears wasSaved.
            // Keeping the old value stops a plain row change from counting as an edit.
            bool wasSaved = this.wasSaved;
            styleIdentifierControl.Identifier = editedType;
            this.wasSaved = wasSaved;
        }

        public override string LocalizedFormName
        {
            get { return "StyleSetEditorForm"; }
        }

        private void PreviewPanel_Paint(object sender, PaintEventArgs e)
        {
            // Draws the edited style over a chessboard background, scaled for the form's DPI.
            StylePreviewRenderer renderer = new StylePreviewRenderer(e.Graphics, this.DeviceDpi);
            renderer.DrawChessboardBackground = true;
            renderer.DrawStyle(stylePropertiesEditor.EditedStyle, this.previewPanel.ClientRectangle);
        }

        private void PreviewPanel_Resize(object sender, EventArgs e)
        {
            this.previewPanel.Invalidate();
        }

        private void StylePropertiesEditor_EditedStyleChanged(object sender, EventArgs e)
        {
            this.previewPanel.Invalidate();
        }

        private void AddStyleButton_ButtonClick(object sender, ItemEventArgs e)
        {
            AddNew(false);
        }

        private void DuplicateMenuItem_Click(object sender, EventArgs e)
        {
            AddNew(true);
        }

        private void DeleteStyleButton_Click(object sender, EventArgs e)
        {
            RemoveSelectedStyle();
        }

        private void NewStyleMenuItem_Click(object sender, EventArgs e)
        {
            AddNew(false);
        }

        /// <summary>
        /// This overload is the one wired to the properties editor. Every property change is
        /// written into the set at once, and the set is marked unsaved.
        /// </summary>
        private void StylePropertiesEditor_EditedStyleChanged(object sender, StylePropertyEventArgs e)
        {
            SaveStyle();
            this.previewPanel.Invalidate();

            wasSaved = false;
        }

        private void StyleIdentifierControl_StyleIdentifierChanged(object sender, EventArgs e)
        {
            wasSaved = false;
        }

        /// <summary>
        /// Commits the previous row before loading the new one. If the commit fails, it warns and
        /// moves the selection back.
        /// </summary>
        private void StylesListBox_ItemSelected(object sender, EventArgs e)
        {
            if (saving)
                return;
            if (editedStyleIndex != stylesListBox.SelectedIndex)
            {
                // On the first selection there is no previous row, so nothing is saved.
                if (editedStyleIndex == -1 || SaveStyle())
                {
                    // Computed before LoadStyle, which replaces both values. A difference means
                    // the Type tab changed the previous row's identifier, so its list label must
                    // be rebuilt.
                    bool bindRequired = (editedType != styleIdentifierControl.Identifier);
                    LoadStyle();
                    if (bindRequired)
                    {
                        int savedScroll = this.stylesListBox.ScrollY;
                        int savedIndex = stylesListBox.SelectedIndex;
                        BindData();
                        this.stylesListBox.SelectedIndex = savedIndex;
                        this.stylesListBox.ScrollY = savedScroll;
                    }
                }
                else
                {
                    Localizer.Instance.ShowLocalizedMessageBox("DuplicateStyleIdentifier", editedType?.ClassName ?? "",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Restoring the old index makes the selection equal editedStyleIndex, so a
                    // selection event raised by this line does nothing.
                    this.stylesListBox.SelectedIndex = editedStyleIndex;
                }
            }
        }

        /// <summary>
        /// Copies the four fonts of the style in the editor into every entry of Styles and into
        /// each of their alternate styles, then rebinds the list.
        /// </summary>
        private void UnifyFontsBySelectedMenuItem_Click(object sender, EventArgs e)
        {
            ItemStyle fromStyle = stylePropertiesEditor.EditedStyle;
            if (fromStyle != null)
            {
                foreach (KeyValuePair<StyleIdentifier, ItemStyle> pair in this.editedStyleSet.Styles)
                {
                    CopyStyleFonts(fromStyle, pair.Value);
                    foreach (ItemStyle subStyle in pair.Value.AlternateStyles)
                    {
                        CopyStyleFonts(fromStyle, subStyle);
                    }
                }
                BindData();
            }
        }

        /// <summary>
        /// Copies the text, name, stereotype and tagged-value fonts; other style properties are
        /// left unchanged.
        /// </summary>
        private void CopyStyleFonts(ItemStyle fromStyle, ItemStyle toStyle)
        {
            toStyle.TextStyle.Font = fromStyle.TextStyle.Font;
            toStyle.NameStyle.Font = fromStyle.NameStyle.Font;
            toStyle.StereotypeTextStyle.Font = fromStyle.StereotypeTextStyle.Font;
            toStyle.TaggedValueTextStyle.Font = fromStyle.TaggedValueTextStyle.Font;
        }

        private void ExtractColorsToPaletteMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void AddAliasMenuItem_Click(object sender, EventArgs e)
        {
            AddNew(false, true);
        }

        /// <summary>
        /// Jumps from an alias row to the first non-alias row whose style has the same name. If no
        /// such row exists, nothing changes.
        /// </summary>
        private void OpenReferencedStyleButton_Click(object sender, EventArgs e)
        {
            if (editedType?.IsAlias ?? false)
            {
                ItemStyle editedStyle = editedStyleSet.Styles.FirstOrDefault(x => x.Key == editedType).Value;
                StyleListItem item = stylesListBox.Items.OfType<StyleListItem>().FirstOrDefault(
                    x => !x.Identifier.IsAlias && x.Style.Name == editedStyle.Name);
                if (item == null)
                    return;
                editedStyleIndex = stylesListBox.Items.IndexOf(item);
                stylesListBox.SelectedIndex = editedStyleIndex;
                stylesListBox.NavigateToSelected();
                LoadStyle();
            }
        }

        private void AddNewStyleMenuItem_Click(object sender, EventArgs e)
        {
            AddNew(false);
        }

        private void DuplicateStyleMenuItem_Click(object sender, EventArgs e)
        {
            AddNew(true);
        }

        private void CreateAliasMenuItem_Click(object sender, EventArgs e)
        {
            AddNew(false, true);
        }

        private void RemoveStyleMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSelectedStyle();
        }

        /// <summary>
        /// Replaces the set's colors only when the colors dialog is closed with OK.
        /// </summary>
        private void ColorsButton_Click(object sender, EventArgs e)
        {
            using (StyleSetColorsForm form = new StyleSetColorsForm(editedStyleSet))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    editedStyleSet.Colors = form.GetColors();
                    wasSaved = false;
                }
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            SaveAndApply();
        }

        /// <summary>
        /// Commits the loaded row first so its latest edits are included.
        /// </summary>
        private void SaveAndApply()
        {
            SaveStyle();
            // A file is written only when the name panel is shown or the set already has a file.
            // Otherwise the changes live only in the edited copy and, if requested, in the applied
            // project.
            if (showNamePanel || editedStyleSet.FileName != null)
            {
                SaveStyleSet();
            }
            if (applyToProject)
                Apply();

            // The set is marked saved even when SaveStyleSet returns early after a rejected name.
            this.wasSaved = true;
        }

        /// <summary>
        /// Asks about unsaved changes. Cancel keeps the form open, Yes runs SaveAndApply, and No
        /// closes without saving.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (!wasSaved)
            {
                DialogResult result = Localizer.Instance.ShowLocalizedMessageBox(
                    "ConfirmStyleSetSaveOnEditorClose",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (result == DialogResult.Cancel)
                {
                    DialogResult = DialogResult.None;
                    e.Cancel = true;
                }
                else if (result == DialogResult.Yes)
                    SaveAndApply();
            }
        }

        /// <summary>
        /// For existing sets, puts the set's name in front of the localized window title.
        /// </summary>
        public override SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = base.ApplyLocalization();
            if (!isNewStyleSet)
                this.Text = editedStyleSet.Name + " - " + this.Text;
            return localizer;
        }

        /// <summary>
        /// Opens the context menu on a right-button release over the list.
        /// </summary>
        private void StylesListBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                contextMenu.ShowMenu(this);
        }

        /// <summary>
        /// Disposes the designer container, then defers to the base class.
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
        /// Builds the layout: the name panel docked at the top, and a split container with the list
        /// and preview on the left and the Style and Type tabs on the right. The toolbars are added
        /// later by InitializeToolbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StyleSetEditorForm));
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.splitContainer = new GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer();
            this.stylesGroupBox = new System.Windows.Forms.GroupBox();
            this.stylesListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.previewGroupBox = new System.Windows.Forms.GroupBox();
            this.previewPanel = new GarreTix.Controls.StyledPanel.SelectablePanel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.styleTabPage = new System.Windows.Forms.TabPage();
            this.stylePropertiesEditor = new ElleRen.Dialogs.Styles.StylePropertiesEditor();
            this.referencedStylePanel = new System.Windows.Forms.Panel();
            this.referencedStyleLabel = new System.Windows.Forms.Label();
            this.openReferencedStyleButton = new System.Windows.Forms.Button();
            this.referencedStyleInfoLabel = new System.Windows.Forms.Label();
            this.typeTabPage = new System.Windows.Forms.TabPage();
            this.styleIdentifierControl = new ElleRen.Dialogs.Styles.StyleIdentifierControl();
            this.namePanel = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.stylesGroupBox.SuspendLayout();
            this.previewGroupBox.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.styleTabPage.SuspendLayout();
            this.referencedStylePanel.SuspendLayout();
            this.typeTabPage.SuspendLayout();
            this.namePanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(88, 13);
            this.nameLabel.TabIndex = 10;
            this.nameLabel.Text = "##StyleSetName";
            // 
            // nameTextBox
            // 
            this.nameTextBox.AcceptsReturn = false;
            this.nameTextBox.AcceptsTab = false;
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.nameTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.nameTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.nameTextBox.AutoHeight = true;
            this.nameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.nameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.nameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.nameTextBox.Lines = new string[0];
            this.nameTextBox.Location = new System.Drawing.Point(127, 12);
            this.nameTextBox.MaxLength = 32767;
            this.nameTextBox.Modified = false;
            this.nameTextBox.Multiline = false;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.PasswordChar = '\0';
            this.nameTextBox.ReadOnly = false;
            this.nameTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.nameTextBox.SelectedText = "";
            this.nameTextBox.SelectionLength = 0;
            this.nameTextBox.SelectionStart = 0;
            this.nameTextBox.ShowBorder = true;
            this.nameTextBox.Size = new System.Drawing.Size(565, 21);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.nameTextBox.UseDefaultTheme = true;
            this.nameTextBox.UseSystemPasswordChar = false;
            this.nameTextBox.UseSystemTheme = true;
            this.nameTextBox.WordWrap = true;
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.Location = new System.Drawing.Point(3, 6);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.stylesGroupBox);
            this.splitContainer.Panel1.Controls.Add(this.previewGroupBox);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tabControl);
            this.splitContainer.Size = new System.Drawing.Size(698, 449);
            this.splitContainer.SplitterDistance = 201;
            this.splitContainer.TabIndex = 12;
            // 
            // stylesGroupBox
            // 
            this.stylesGroupBox.Controls.Add(this.stylesListBox);
            this.stylesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stylesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.stylesGroupBox.Name = "stylesGroupBox";
            this.stylesGroupBox.Size = new System.Drawing.Size(201, 299);
            this.stylesGroupBox.TabIndex = 5;
            this.stylesGroupBox.TabStop = false;
            this.stylesGroupBox.Text = "##Styles";
            // 
            // stylesListBox
            // 
            this.stylesListBox.AllowDrop = true;
            this.stylesListBox.AllowItemMoving = false;
            this.stylesListBox.AutoHideScrollbar = false;
            this.stylesListBox.BackColor = System.Drawing.SystemColors.Window;
            this.stylesListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stylesListBox.CheckOnClick = false;
            this.stylesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stylesListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.stylesListBox.BasicGroupHeaderHeight = 18;
            this.stylesListBox.BasicItemHeight = 55;
            // 
            // stylesListBox.ListBoxType
            // 
            this.stylesListBox.ListBoxType = null;
            this.stylesListBox.Location = new System.Drawing.Point(3, 41);
            this.stylesListBox.Name = "stylesListBox";
            this.stylesListBox.ScrollY = 0;
            this.stylesListBox.SelectedIndex = -1;
            this.stylesListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
            this.stylesListBox.ShowCheckBoxes = false;
            this.stylesListBox.Size = new System.Drawing.Size(195, 255);
            this.stylesListBox.TabIndex = 19;
            this.stylesListBox.UseDefaultTheme = true;
            this.stylesListBox.UseDifferentStyleForUnfocusedSelection = true;
            this.stylesListBox.ItemSelected += new System.EventHandler(this.StylesListBox_ItemSelected);
            this.stylesListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StylesListBox_MouseUp);
            // 
            // previewGroupBox
            // 
            this.previewGroupBox.Controls.Add(this.previewPanel);
            this.previewGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.previewGroupBox.Location = new System.Drawing.Point(0, 299);
            this.previewGroupBox.Name = "previewGroupBox";
            this.previewGroupBox.Size = new System.Drawing.Size(201, 150);
            this.previewGroupBox.TabIndex = 6;
            this.previewGroupBox.TabStop = false;
            this.previewGroupBox.Text = "##Preview";
            // 
            // previewPanel
            // 
            this.previewPanel.AllowDrop = true;
            this.previewPanel.BackColor = System.Drawing.Color.White;
            this.previewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel.Location = new System.Drawing.Point(3, 16);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.ProcessAllKeys = true;
            this.previewPanel.Size = new System.Drawing.Size(195, 131);
            this.previewPanel.TabIndex = 0;
            this.previewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PreviewPanel_Paint);
            this.previewPanel.Resize += new System.EventHandler(this.PreviewPanel_Resize);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.styleTabPage);
            this.tabControl.Controls.Add(this.typeTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(493, 449);
            this.tabControl.TabIndex = 12;
            // 
            // styleTabPage
            // 
            this.styleTabPage.Controls.Add(this.stylePropertiesEditor);
            this.styleTabPage.Controls.Add(this.referencedStylePanel);
            this.styleTabPage.Location = new System.Drawing.Point(4, 22);
            this.styleTabPage.Name = "styleTabPage";
            this.styleTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.styleTabPage.Size = new System.Drawing.Size(485, 423);
            this.styleTabPage.TabIndex = 0;
            this.styleTabPage.Text = "##Style";
            this.styleTabPage.UseVisualStyleBackColor = true;
            // 
            // stylePropertiesEditor
            // 
            this.stylePropertiesEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.stylePropertiesEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stylePropertiesEditor.EditedSubStyle = null;
            this.stylePropertiesEditor.Enabled = false;
            this.stylePropertiesEditor.ForeColor = System.Drawing.Color.Black;
            this.stylePropertiesEditor.GroupBackColor = System.Drawing.Color.WhiteSmoke;
            this.stylePropertiesEditor.GroupForeColor = System.Drawing.Color.Gray;
            this.stylePropertiesEditor.HoverGroupBackColor = System.Drawing.Color.White;
            this.stylePropertiesEditor.Location = new System.Drawing.Point(3, 32);
            this.stylePropertiesEditor.Name = "stylePropertiesEditor";
            this.stylePropertiesEditor.ShowAdvancedSettings = false;
            this.stylePropertiesEditor.Size = new System.Drawing.Size(479, 388);
            this.stylePropertiesEditor.TabIndex = 11;
            this.stylePropertiesEditor.EditedStyleChanged += new ElleRen.Dialogs.Styles.StylePropertiesEditor.StylePropertyChangedEventHandler(this.StylePropertiesEditor_EditedStyleChanged);
            // 
            // referencedStylePanel
            // 
            this.referencedStylePanel.Controls.Add(this.referencedStyleLabel);
            this.referencedStylePanel.Controls.Add(this.openReferencedStyleButton);
            this.referencedStylePanel.Controls.Add(this.referencedStyleInfoLabel);
            this.referencedStylePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.referencedStylePanel.Location = new System.Drawing.Point(3, 3);
            this.referencedStylePanel.Name = "referencedStylePanel";
            this.referencedStylePanel.Size = new System.Drawing.Size(479, 29);
            this.referencedStylePanel.TabIndex = 12;
            // 
            // referencedStyleLabel
            // 
            this.referencedStyleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.referencedStyleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.referencedStyleLabel.Location = new System.Drawing.Point(139, 3);
            this.referencedStyleLabel.Name = "referencedStyleLabel";
            this.referencedStyleLabel.Size = new System.Drawing.Size(170, 23);
            this.referencedStyleLabel.TabIndex = 2;
            this.referencedStyleLabel.Text = "Style";
            this.referencedStyleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // openReferencedStyleButton
            // 
            this.openReferencedStyleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.openReferencedStyleButton.Location = new System.Drawing.Point(315, 3);
            this.openReferencedStyleButton.Name = "openReferencedStyleButton";
            this.openReferencedStyleButton.Size = new System.Drawing.Size(161, 23);
            this.openReferencedStyleButton.TabIndex = 1;
            this.openReferencedStyleButton.Text = "##OpenReferencedStyle";
            this.openReferencedStyleButton.UseVisualStyleBackColor = true;
            this.openReferencedStyleButton.Click += new System.EventHandler(this.OpenReferencedStyleButton_Click);
            // 
            // referencedStyleInfoLabel
            // 
            this.referencedStyleInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.referencedStyleInfoLabel.Location = new System.Drawing.Point(3, 3);
            this.referencedStyleInfoLabel.Name = "referencedStyleInfoLabel";
            this.referencedStyleInfoLabel.Size = new System.Drawing.Size(130, 23);
            this.referencedStyleInfoLabel.TabIndex = 0;
            this.referencedStyleInfoLabel.Text = "##ReferencedStyle";
            this.referencedStyleInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // typeTabPage
            // 
            this.typeTabPage.Controls.Add(this.styleIdentifierControl);
            this.typeTabPage.Location = new System.Drawing.Point(4, 22);
            this.typeTabPage.Name = "typeTabPage";
            this.typeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.typeTabPage.Size = new System.Drawing.Size(485, 423);
            this.typeTabPage.TabIndex = 1;
            this.typeTabPage.Text = "##Type";
            this.typeTabPage.UseVisualStyleBackColor = true;
            // 
            // styleIdentifierControl
            // 
            this.styleIdentifierControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.styleIdentifierControl.Location = new System.Drawing.Point(3, 3);
            this.styleIdentifierControl.Name = "styleIdentifierControl";
            this.styleIdentifierControl.Size = new System.Drawing.Size(479, 417);
            this.styleIdentifierControl.TabIndex = 0;
            this.styleIdentifierControl.StyleIdentifierChanged += new System.EventHandler(this.StyleIdentifierControl_StyleIdentifierChanged);
            // 
            // namePanel
            // 
            this.namePanel.Controls.Add(this.nameTextBox);
            this.namePanel.Controls.Add(this.nameLabel);
            this.namePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.namePanel.Location = new System.Drawing.Point(0, 25);
            this.namePanel.Name = "namePanel";
            this.namePanel.Size = new System.Drawing.Size(704, 39);
            this.namePanel.TabIndex = 13;
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.splitContainer);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 64);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(704, 458);
            this.mainPanel.TabIndex = 14;
            // 
            // StyleSetEditorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.namePanel);
            this.Name = "StyleSetEditorForm";
            this.Size = new System.Drawing.Size(704, 522);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.StyleSetEditorForm_Load);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.stylesGroupBox.ResumeLayout(false);
            this.stylesGroupBox.PerformLayout();
            this.previewGroupBox.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.styleTabPage.ResumeLayout(false);
            this.referencedStylePanel.ResumeLayout(false);
            this.typeTabPage.ResumeLayout(false);
            this.namePanel.ResumeLayout(false);
            this.namePanel.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
