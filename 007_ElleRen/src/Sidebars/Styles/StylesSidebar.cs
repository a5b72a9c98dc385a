/*
 * Shows the current project's style set in a WinForms sidebar and lets the user create, edit,
 * rename, delete and apply styles, set default styles and load or save whole style sets.
 * UpdateStylesPanel reads Project.StyleSet, or a fallback default set built once per project, and
 * BindStyleSet fills the panel with it. Changes go either through MainForm.ApplicationProcessor
 * commands or straight onto Project.StyleSet. Both paths end in UpdateStylesPanel and a diagram
 * refresh. Project command, undo and redo events also rebuild the panel when the style set's
 * version no longer matches the one recorded at the last rebuild. Toolbar default actions take
 * their style from the first selected diagram element, while the context menu's default actions
 * take the style selected in the list.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Controls.StylesControl;
using ElleRen.Dialogs.Styles;
using ElleRen.Forms;
using ElleRen.Sidebars.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Properties;
using ElleRen.Core.MetaModel;

namespace ElleRen.Sidebars.Styles
{
    public class StylesSidebar : BaseSidebar, ILocalizable
    {
        /// <summary>
        /// The project that defaultStyleSet was built for. When the current project differs,
        /// UpdateStylesPanel builds a new fallback set.
        /// </summary>
        Project defaultStyleSetForProject;
        /// <summary>
        /// Fallback set shown when the project has no style set. Edit and add operations assign it
        /// to the project, so it becomes the project's real set.
        /// </summary>
        StyleSet defaultStyleSet;
        /// <summary>
        /// Style set version captured at the end of the last UpdateStylesPanel, or 0 when there is
        /// no project or style set. Project_Command compares against it.
        /// </summary>
        int lastStyleSetVersion = 0;

        /// <summary>
        /// Right-click menu over the styles list. Its default-setting items use the style selected
        /// in the list, not a diagram element.
        /// </summary>
        BetterContextMenu contextMenu;
        Item applyMenuItem;
        Item setAsDefaultMenuItem;
        Item generalMenuItem;
        Item allMenuItem;
        Item boxesMenuItem;
        Item relationshipsMenuItem;
        Item labeledBoxesMenuItem;
        Item containersMenuItem;
        Item drawingsMenuItem;
        Item renameMenuItem;
        Item editMenuItem;
        Item deleteMenuItem;

        /// <summary>
        /// Toolbar docked above the name label. Several of its items read the first selected
        /// element of the active editor.
        /// </summary>
        BetterToolbar stylesToolbar;
        Item addStyleButton;
        Item newStyleMenuItem;
        Item newBySelectedStyleMenuItem;
        Item newByStyleOfSelectedElementMenuItem;
        Item setStyleAsDefaultButton;
        Item setGeneralDefaultMenuItem;
        Item setAllDefaultStylesMenuItem;
        Item setDefaultStyleForBoxesMenuItem;
        Item setDefaultStyleForRelationshipsMenuItem;
        Item setDefaultStyleForLabeledBoxesMenuItem;
        Item setDefaultStyleForContainersMenuItem;
        Item setDefaultStyleForDrawingsMenuItem;
        Item setDefaultStyleForSelectedElementTypeMenuItem;
        Item setDefaultStyleForSelectedStereotypeMenuItem;
        Item removeAllElementStylesButton;
        Item removeAllFieldStylesButton;
        Item newStylesButton;
        Item openStylesButton;
        Item saveStylesButton;
        Item editStyleButton;
        Item deleteStyleButton;
        Item styleSetEditorButton;
        Item styleSetManagerButton;

        /// <summary>
        /// List or table of styles, with events wired in InitializeComponent.
        /// </summary>
        StylesPanel stylesPanel;
        Label styleSetNameLabel;
        /// <summary>
        /// Designer component container, released in Dispose.
        /// </summary>
        IContainer components = null;

        #region Constructors
        /// <summary>
        /// Order matters: InitializeComponent creates stylesPanel and the label that every later
        /// call uses. The single "Default" placeholder style is shown until a project arrives and
        /// UpdateStylesPanel rebuilds the list.
        /// </summary>
        public StylesSidebar() : base ()
        {
            InitializeComponent();
            ApplyLocalization();
            SetStyles(new List<ItemStyle>() { new ItemStyle("Default") });
            InitializeContextMenu();
            InitializeToolbar();

            stylesPanel.ViewStyle = Settings.Default.StylesSidebarViewMode;
        }

        private void InitializeToolbar()
        {
            // Uses the same localizer keys as ApplyLocalization and the context menu, so all three
            // resolve texts from the same section.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("MainForm", "StylesTabPanel");

            stylesToolbar = new BetterToolbar();
            stylesToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            stylesToolbar.Localizer = localizer;
            stylesToolbar.AutoHeight = true;
            stylesToolbar.Dock = DockStyle.Top;
            Controls.Add(stylesToolbar);

            // The button part runs AddStyleButton_ButtonClick, which does the same as the third
            // drop-down item: it seeds the new style from the selected element, or from an empty
            // style if nothing is selected.
            addStyleButton = stylesToolbar.AddSplitButton(
                "AddStyle",
                Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Add1),
                AddStyleButton_ButtonClick,
                false);
            newStyleMenuItem = addStyleButton.AddItem("New", NewByDefaultStyleMenuItem_Click);
            newBySelectedStyleMenuItem = addStyleButton.AddItem("NewBySelectedStyle", newBySelectedStyleMenuItem_Click);
            newByStyleOfSelectedElementMenuItem = addStyleButton.AddItem("NewByStyleOfSelectedElement", newByStyleOfSelectedElementMenuItem_Click);

            stylesToolbar.AddSeparator();

            // The button part sets the general default from the selected element without removing
            // the other defaults, the same as the first drop-down item.
            setStyleAsDefaultButton = stylesToolbar.AddSplitButton(
                "SetElementStyleAsDefault",
                Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SetDefaultStyle),
                SetStyleAsDefaultButton_ButtonClick,
                false);
            setGeneralDefaultMenuItem = setStyleAsDefaultButton.AddItem("SetGeneralDefaultStyle", SetGeneralDefaultMenuItem_Click);
            // Like the general default, but RemoveOtherDefaults first clears every entry whose key
            // has a blank class name.
            setAllDefaultStylesMenuItem = setStyleAsDefaultButton.AddItem("SetAllDefaultStyles", SetAllDefaultStylesMenuItem_Click);
            setStyleAsDefaultButton.AddSeparator();
            setDefaultStyleForBoxesMenuItem = setStyleAsDefaultButton.AddItem("SetDefaultStyleForBoxes", SetDefaultStyleForBoxesMenuItem_Click);
            setDefaultStyleForRelationshipsMenuItem = setStyleAsDefaultButton.AddItem("SetDefaultStyleForRelationships", SetDefaultStyleForRelationshipsMenuItem_Click);
            setDefaultStyleForLabeledBoxesMenuItem = setStyleAsDefaultButton.AddItem("SetDefaultStyleForLabeledBoxes", SetDefaultStyleForLabeledBoxesMenuItem_Click);
            setDefaultStyleForContainersMenuItem = setStyleAsDefaultButton.AddItem("SetDefaultStyleForContainers", SetDefaultStyleForContainersMenuItem_Click);
            setDefaultStyleForDrawingsMenuItem = setStyleAsDefaultButton.AddItem("SetDefaultStyleForDrawings", SetDefaultStyleForDrawingsMenuItem_Click);
            setStyleAsDefaultButton.AddSeparator();
            // These two build the identifier from the first selected diagram element: one from its
            // model element's runtime type, one from its first stereotype name.
            setDefaultStyleForSelectedElementTypeMenuItem = setStyleAsDefaultButton.AddItem("SetDefaultStyleForSelectedElementType", SetDefaultStyleForSelectedElementTypeMenuItem_Click);
            setDefaultStyleForSelectedStereotypeMenuItem = setStyleAsDefaultButton.AddItem("SetDefaultStyleForSelectedStereotype", SetDefaultStyleForSelectedStereotypeMenuItem_Click);

            // Both buttons run through Project.ApplicationProcessor rather than the main form's
            // processor.
            removeAllElementStylesButton = stylesToolbar.AddButton("RemoveAllElementStyles", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.RemoveAllStyles), RemoveAllElementStylesButton_Click, false);
            removeAllFieldStylesButton = stylesToolbar.AddButton("RemoveAllFieldStyles", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.RemoveFieldStyles), RemoveAllFieldStylesButton_Click, false);

            stylesToolbar.AddSeparator();

            newStylesButton = stylesToolbar.AddButton("NewStyleSet", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.New), NewStylesButton_Click, false);
            // The drop-down has no fixed items; OpenStylesButton_DropDownOpening refills it with
            // the known style set names each time it opens.
            openStylesButton = stylesToolbar.AddSplitButton("OpenStyleSet", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Open1), OpenStylesButton_ButtonClick, false);
            openStylesButton.GroupOpening += OpenStylesButton_DropDownOpening;

            // The button part and the first drop-down item share one handler, so both save without
            // asking for a path.
            saveStylesButton = stylesToolbar.AddSplitButton("SaveStyleSet", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Save1), SaveStylesButton_Click, false);
            saveStylesButton.AddItem("SaveStyleSet", SaveStylesButton_Click);
            saveStylesButton.AddItem("SaveStyleSetAs", SaveStylesAsButton_Click);
            saveStylesButton.AddSeparator();
            saveStylesButton.AddItem("ExportStyleSet", ExportStylesButton_Click);

            stylesToolbar.AddSeparator();

            editStyleButton = stylesToolbar.AddButton("EditStyle", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Edit1), EditStyleButton_Click, false);
            deleteStyleButton = stylesToolbar.AddButton("DeleteStyle", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), DeleteStyleButton_Click, false);

            stylesToolbar.AddSeparator();
            // The editor opens as a modeless MDI child of the main form, while the manager runs as
            // a dialog command.
            styleSetEditorButton = stylesToolbar.AddButton("StyleSetEditor", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SidebarStyles), StyleSetEditorButton_Click, false);
            styleSetManagerButton = stylesToolbar.AddButton("StyleSetManager", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SidebarStyleSets), StyleSetManagerButton_Click, false);
        }

        /// <summary>
        /// Builds the menu StylesPanel_MouseUp shows; that handler only opens it when a style is
        /// selected in the list.
        /// </summary>
        private void InitializeContextMenu()
        {
            contextMenu = new BetterContextMenu();
            contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            contextMenu.Localizer = Localizer.Instance.GetSpecializedLocalizer("MainForm", "StylesTabPanel");

            applyMenuItem = contextMenu.AddItem("Apply", ApplyMenuItem_Click);

            contextMenu.AddItem(new SeparatorItem());

            // The submenu items copy the list-selected style into the style set directly. The
            // toolbar's equivalents instead use the diagram element's style and commands.
            setAsDefaultMenuItem = contextMenu.AddItem("SetAsDefaultFor");
            generalMenuItem = setAsDefaultMenuItem.AddItem("General", GeneralMenuItem_Click);
            allMenuItem = setAsDefaultMenuItem.AddItem("All", AllMenuItem_Click);
            contextMenu.AddItem(new SeparatorItem());

            boxesMenuItem = setAsDefaultMenuItem.AddItem("Boxes", BoxesMenuItem_Click);
            relationshipsMenuItem = setAsDefaultMenuItem.AddItem("Relationships", RelationshipsMenuItem_Click);
            labeledBoxesMenuItem = setAsDefaultMenuItem.AddItem("LabeledBoxes", LabeledBoxesMenuItem_Click);
            containersMenuItem = setAsDefaultMenuItem.AddItem("Containers", ContainersMenuItem_Click);
            drawingsMenuItem = setAsDefaultMenuItem.AddItem("Drawings", DrawingsMenuItem_Click);

            contextMenu.AddItem(new SeparatorItem());

            renameMenuItem = contextMenu.AddItem("Rename", RenameMenuItem_Click);
            editMenuItem = contextMenu.AddItem("Edit", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Edit1), EditMenuItem_Click);
            deleteMenuItem = contextMenu.AddItem("Delete", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), DeleteMenuItem_Click);

            contextMenu.AddItem(new SeparatorItem());

            // Switches the panel between list and table display; the handlers save the choice.
            Item viewMenuItem = contextMenu.AddItem("View");
            renameMenuItem = viewMenuItem.AddItem("ListView", ListViewMenuItem_Click);
            renameMenuItem = viewMenuItem.AddItem("TableView", TableViewMenuItem_Click);
        }

        /// <summary>
        /// Saving the setting lets the constructor restore table view next time.
        /// </summary>
        private void TableViewMenuItem_Click(object sender, ItemEventArgs e)
        {
            stylesPanel.ViewStyle = ViewStyle.Table;
            Settings.Default.StylesSidebarViewMode = ViewStyle.Table;
            Settings.Default.Save();
        }

        /// <summary>
        /// Same as the table handler, but for list view.
        /// </summary>
        private void ListViewMenuItem_Click(object sender, ItemEventArgs e)
        {
            stylesPanel.ViewStyle = ViewStyle.List;
            Settings.Default.StylesSidebarViewMode = ViewStyle.List;
            Settings.Default.Save();
        }
        #endregion

        /// <summary>
        /// Rebuilds the panel from scratch, so calling it more than once in a row shows the same
        /// result. With no project the panel is only cleared. A project switch discards the old
        /// fallback set, so edits to one project's fallback do not carry over. Example: the version
        /// is recorded as 5, a command bumps it to 6, and Project_Command sees 5 ≠ 6 and calls back
        /// here.
        /// </summary>
        public void UpdateStylesPanel()
        {
            stylesPanel.BeginUpdate();
            stylesPanel.Clear();

            if (Project != null)
            {
                if (Project != defaultStyleSetForProject)
                {
                    defaultStyleSetForProject = Project;
                    defaultStyleSet = StyleSet.CreateDefaultStyleSet();
                }

                if (Project.StyleSet == null)
                {
                    styleSetNameLabel.Text = "Default";
                    BindStyleSet(defaultStyleSet);
                }
                else
                {
                    // The project's own set replaces the fallback in the panel; the fallback
                    // object is kept for later use.
                    BindStyleSet(Project.StyleSet);
                }
                stylesPanel.EndUpdate();
            }
            // Recorded after binding so the next Project_Command only rebuilds on a later version
            // change.
            lastStyleSetVersion = Project?.StyleSet?.Version ?? 0;
        }

        /// <summary>
        /// Binds the specified style set.
        /// </summary>
        /// <param name="styleSet">The style set.</param>
        private void BindStyleSet(StyleSet styleSet)
        {
            // The default style goes in first, flagged with true, and the filtered class styles
            // follow it. Entries keyed by a category or a type are left out, because only keys
            // with a class name, no category and no type pass the filter.
            styleSetNameLabel.Text = styleSet.Name;
            //Set the default style
            stylesPanel.Add(styleSet.DefaultStyle, true);

            //Add each element type style
            stylesPanel.AddRange(styleSet.Styles
                //Only the basic scheme without fields or stereotypes
                .Where(x => x.Key.ClassName != null && x.Key.Category == ElementCategory.None && x.Key.Type == null)
                .Select(x => x.Value).ToArray());
        }

        /// <summary>
        /// Returns null when there is no editor or no selection, and every caller checks for that
        /// null.
        /// </summary>
        private ItemStyle GetSelectedElementStyle()
        {
            IConcreteDiagramElement? element = GetSelectedElement();
            return element != null ? element.Style : null;
        }

        /// <summary>
        /// Only an active MDI child that is an EditorForm counts. With several elements selected,
        /// the first one in SelectedElements is used.
        /// </summary>
        private IConcreteDiagramElement? GetSelectedElement()
        {
            IConcreteDiagramElement? element = null;
            if (ActiveMdiChild is EditorForm)
            {
                var form = (EditorForm)ActiveMdiChild;
                if (form.SelectedElements.Any())
                {
                    element = form.SelectedElements.First();
                }
            }

            return element;
        }

        /// <summary>
        /// Does nothing, with no message, when no element is selected. A missing style set is
        /// created first so the command has a set to change.
        /// </summary>
        private void SetGeneralDefaultStyleBySelectedElement(bool removeOtherDefaults = false)
        {
            var selectedElementStyle = GetSelectedElementStyle();
            if (selectedElementStyle != null)
            {
                if (Project.StyleSet == null)
                {
                    Project.StyleSet = StyleSet.CreateDefaultStyleSet();
                }

                if (removeOtherDefaults)
                {
                    // Runs before the new default is set, so category and type defaults no longer
                    // override it.
                    RemoveOtherDefaults();
                }

                // The new object is named "Default", so EditStyle's name comparison later treats
                // it as the default style.
                var newDefaultStyle = new ItemStyle(selectedElementStyle) { Name = "Default" };

                //Changing the default style results in a replacement, so we need to update the style set in the ProjectNode
                MainForm.ApplicationProcessor.Execute(CommandCatalog.ChangeDefaultStyle, new CommandArgument(newDefaultStyle));
                
                // Rebuilt here after the command instead of waiting for the version check.
                UpdateStylesPanel();
                MainForm.RefreshDiagram();
            }
        }

        /// <summary>
        /// Stores the selected element's style under the given identifier through a command. With
        /// no selected element it only shows a message.
        /// </summary>
        private void SetDefaultStyleBySelectedElement(StyleIdentifier identifier)
        {
            var selectedElementStyle = GetSelectedElementStyle();
            if (selectedElementStyle == null)
            {
                Localizer.Instance.ShowLocalizedMessageBox("NoStyleSelected", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (selectedElementStyle != null)
            {
                if (Project.StyleSet == null)
                {
                    Project.StyleSet = StyleSet.CreateDefaultStyleSet();
                }

                // because we only want to change one style class here, we can reference to ItemStyle for the other styles
                var customItemStyle = new ItemStyle(selectedElementStyle) { Name = "" };

                // The identifier and the unnamed style are passed as two separate command
                // arguments.
                MainForm.ApplicationProcessor.Execute(CommandCatalog.ChangeStyleForIdentifier, new CommandArgument(identifier), new CommandArgument(customItemStyle));

                UpdateStylesPanel();
                MainForm.RefreshDiagram();
            }
        }

        /// <summary>
        /// Asks first; on Yes the project's set is replaced through a command by a new empty set
        /// named "Custom".
        /// </summary>
        private void NewStylesButton_Click(object sender, EventArgs e)
        {
            if (Localizer.Instance.ShowLocalizedMessageBox("ClearStyleSet", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                MainForm.ApplicationProcessor.Execute(CommandCatalog.SetStyleSet, new CommandArgument(new StyleSet("Custom")));
                UpdateStylesPanel();
                stylesPanel.Invalidate();
                MainForm.RefreshDiagram();
            }
        }

        /// <summary>
        /// Export, save and save-as only run dialog commands; the panel is not refreshed here.
        /// </summary>
        private void ExportStylesButton_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportStyleSet);
        }

        private void SaveStylesButton_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.SaveStyleSet);
        }

        private void SaveStylesAsButton_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.SaveStyleSetAs);
        }

        private void EditStyleButton_Click(object sender, EventArgs e)
        {
            EditStyle();
        }

        /// <summary>
        /// Opens the editor for the list-selected style and does nothing if none is selected or the
        /// dialog is not confirmed.
        /// </summary>
        private void EditStyle()
        {
            if (stylesPanel.SelectedStyle != null)
            {
                using (var dialog = new StyleDefinitionEditorForm(stylesPanel.SelectedStyle)
                {
                    Owner = ParentForm,
                    MainForm = MainForm,
                    CreateNewDialog = false
                })
                {
                    dialog.ShowDialog();
                    if (dialog.DialogResult == DialogResult.OK)
                    {
                        // Adopting the fallback set makes it the project's real set before either
                        // command changes it.
                        if (Project.StyleSet == null)
                        {
                            Project.StyleSet = defaultStyleSet;
                        }
                        // The default style is recognised by name alone. Example: with the default
                        // named "Default", an edited result named "Default" goes through
                        // ChangeDefaultStyle, and any other name goes through ChangeStyle keyed by
                        // that name.
                        if (Project.StyleSet.DefaultStyle.Name == dialog.StyleResult.Name)
                        {
                            //Changing the default style results in a replacement, so we need to update the style set in the ProjectNode
                            MainForm.ApplicationProcessor.Execute(CommandCatalog.ChangeDefaultStyle, new CommandArgument(dialog.StyleResult));
                        }
                        else
                        {
                            //Do this using an ApplicationCommand 
                            MainForm.ApplicationProcessor.Execute(CommandCatalog.ChangeStyle, new CommandArgument(dialog.StyleResult.Name), new CommandArgument(dialog.StyleResult));
                        }

                        UpdateStylesPanel();

                        // Passing false is the same argument the other style operations use for
                        // this call.
                        MainForm.InvalidateActiveWindow(false);
                    }
                }
            }
        }

        private void DeleteStyleButton_Click(object sender, EventArgs e)
        {
            DeleteStyle();
        }

        /// <summary>
        /// Asks for confirmation with the style's name, then removes the entry keyed by that name
        /// with the flag false, the same key form AddNewStyle uses.
        /// </summary>
        private void DeleteStyle()
        {
            if (Project.StyleSet == null)
            {
                // A set built from StyleSet.Default is assigned before removal, so the second null
                // check below always passes.
                Project.StyleSet = new StyleSet(StyleSet.Default);
            }

            if (stylesPanel.SelectedStyle != null && Project.StyleSet != null)
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("DeleteStyle", stylesPanel.SelectedStyle.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // The removal acts on the style set directly, not through the application
                    // processor, and the panel is rebuilt right after it.
                    Project.StyleSet.RemoveStyle(new StyleIdentifier(stylesPanel.SelectedStyle.Name, false));
                    UpdateStylesPanel();
                    MainForm.InvalidateActiveWindow(false);
                }
            }
        }

        /// <summary>
        /// Applies the currently selected style to any selected model elements.
        /// </summary>
        private void ApplySelectedStyle()
        {
            // Three cases. If the style is its set's default, a null class resets the selection to
            // default styling. If it has a name, that class name is applied. If it is unnamed, the
            // style object itself is assigned with ApplyStyleCommand. In the first two cases,
            // field selections get the Fields variant of the command.
            if (stylesPanel.SelectedStyle != null && MainForm.GetSelectedModelElements() != null)
            {
                if (stylesPanel.SelectedStyle.Owner?.DefaultStyle == stylesPanel.SelectedStyle)
                {
                    // the selected style is the default style of a StyleSet --> we need to reset the style class
                    if (MainForm.ApplicationProcessor.ContextSelection.IsAnyFieldSelected)
                        MainForm.ApplicationProcessor.Execute(CommandCatalog.ApplyStyleClassToFields, new CommandArgument(null));
                    else
                        MainForm.ApplicationProcessor.Execute(CommandCatalog.ApplyStyleClass, new CommandArgument(null));
                }
                else if (!string.IsNullOrEmpty(stylesPanel.SelectedStyle.Name))
                {
                    if (MainForm.ApplicationProcessor.ContextSelection.IsAnyFieldSelected)
                        MainForm.ApplicationProcessor.Execute(CommandCatalog.ApplyStyleClassToFields, new CommandArgument(stylesPanel.SelectedStyle.Name));
                    else
                        MainForm.ApplicationProcessor.Execute(CommandCatalog.ApplyStyleClass, new CommandArgument(stylesPanel.SelectedStyle.Name));
                }
                else
                {
                    // Only concrete diagram elements in the context selection are restyled; other
                    // selected items are filtered out by OfType.
                    ApplyStyleCommand command = new(MainForm.ApplicationProcessor.ContextSelection.Elements.OfType<ConcreteDiagramElement>().ToList(), stylesPanel.SelectedStyle);
                    ExecuteCommand(command);
                }

                stylesPanel.Invalidate();
            }
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, so the controls it localizes
        /// already exist.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer("MainForm", "StylesTabPanel");
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "StylesSidebar"; }
        }

        #region Internal Methods
        /// <summary>
        /// Replaces the panel's list wholesale; the constructor uses it for the placeholder before
        /// any project is bound.
        /// </summary>
        internal void SetStyles(List<ItemStyle> styles)
        {
            stylesPanel.SetStyles(styles);
        }
        #endregion

        /// <summary>
        /// Raised by the panel itself; it follows the same path as the context menu's Apply item.
        /// </summary>
        private void StylesPanel_StyleApplied(object sender, EventArgs e)
        {
            ApplySelectedStyle();
        }

        /// <summary>
        /// Rename goes through a command with the style and the new name; the panel is not rebuilt
        /// in this handler.
        /// </summary>
        private void StylesPanel_StyleRenamed(object sender, RenameEventArgs e)
        {
            //Changing the style name results in a replacement, so we need to update the style set in the ProjectNode
            MainForm.ApplicationProcessor.Execute(CommandCatalog.RenameStyle, new CommandArgument(e.Style), new CommandArgument(e.NewName));
        }

        /// <summary>
        /// Clearing first keeps names from piling up over repeated openings. Each item's Tag
        /// carries the name that Item_Click reads back.
        /// </summary>
        private void OpenStylesButton_DropDownOpening(object sender, EventArgs e)
        {
            openStylesButton.ClearItems();

            IEnumerable<string> styleNames = AllStyleSets.Instance.GetStyleSetsNames();
            foreach (string styleName in styleNames)
            {
                Item item = new Item(styleName) { Tag = styleName };
                openStylesButton.AddItem(item);
                item.Click += Item_Click;
            }
        }

        /// <summary>
        /// Items without a string Tag, or names that AllStyleSets cannot resolve, are ignored.
        /// </summary>
        private void Item_Click(object sender, ItemEventArgs e)
        {
            string? name = e.Item?.Tag as string;
            if (name != null)
            {
                StyleSet styleSet = AllStyleSets.Instance.GetStyleSet(name);
                if (styleSet != null)
                {
                    //Changing the style set results in a replacement, so we need to update the style set in the ProjectNode
                    Project.StyleSet = styleSet;
                    MainForm.InvalidateActiveWindow(false);
                    UpdateStylesPanel();
                }
            }
        }

        /// <summary>
        /// The button part of Open shows the load dialog; the drop-down lists the known sets
        /// instead.
        /// </summary>
        private void OpenStylesButton_ButtonClick(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.LoadStyleSet);
        }

        private void StyleSetManagerButton_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.StyleSetsManager);
        }

        private void NewByDefaultStyleMenuItem_Click(object sender, EventArgs e)
        {
            NewByDefaultStyle();
        }

        /// <summary>
        /// An empty name tells the editor dialog to start a new, unnamed style.
        /// </summary>
        private void NewByDefaultStyle()
        {
            AddNewStyle(new ItemStyle(""));
        }

        private void newBySelectedStyleMenuItem_Click(object sender, EventArgs e)
        {
            NewBySelectedStyle();
        }

        /// <summary>
        /// With no list selection, null is passed and AddNewStyle replaces it with an empty style.
        /// </summary>
        private void NewBySelectedStyle()
        {
            AddNewStyle(stylesPanel.SelectedStyle);
        }

        private void newByStyleOfSelectedElementMenuItem_Click(object sender, EventArgs e)
        {
            NewByStyleOfSelectedElement();
        }

        /// <summary>
        /// Repeats GetSelectedElement's lookup. The first selected element's style seeds the
        /// dialog, or an empty style if there is no editor or no selection.
        /// </summary>
        private void NewByStyleOfSelectedElement()
        {
            IConcreteDiagramElement? selectedElement = null;
            EditorForm? activeEditor = ActiveMdiChild as EditorForm;
            if (activeEditor != null)
            {
                if (activeEditor.SelectedElements.Any())
                {
                    selectedElement = activeEditor.SelectedElements.First();
                }
            }

            ItemStyle selectedStyle = selectedElement == null ? new ItemStyle("") : selectedElement.Style;

            AddNewStyle(selectedStyle);
        }

        /// <summary>
        /// Add a new style. If no one is given a new style with name "" is created.
        /// </summary>
        /// <param name="style">The style.</param>
        private void AddNewStyle(ItemStyle style)
        {
            if (style == null)
                style = new ItemStyle("");

            if (Project.StyleSet == null)
                Project.StyleSet = defaultStyleSet;

            // The dialog receives the project's set, unlike EditStyle, which passes MainForm and
            // CreateNewDialog instead.
            using (var dialog = new StyleDefinitionEditorForm(style)
            {
                Owner = ParentForm,
                StyleSet = Project.StyleSet
            })
            {
                dialog.ShowDialog();
                if (dialog.StyleResult != null)
                {
                    if (dialog.DialogResult == DialogResult.OK)
                    {
                        Project.StyleSet.AddStyle(new StyleIdentifier(dialog.StyleResult.Name, false), dialog.StyleResult);

                        UpdateStylesPanel();
                        stylesPanel.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// The toolbar's main Add action uses the selected element's style, not the style selected
        /// in the list.
        /// </summary>
        private void AddStyleButton_ButtonClick(object sender, EventArgs e)
        {
            NewByStyleOfSelectedElement();
        }

        private void ApplyMenuItem_Click(object sender, EventArgs e)
        {
            ApplySelectedStyle();
        }

        private void EditMenuItem_Click(object sender, EventArgs e)
        {
            EditStyle();
        }

        /// <summary>
        /// The panel handles the rename itself and raises StyleRenamed when it is done.
        /// </summary>
        private void RenameMenuItem_Click(object sender, EventArgs e)
        {
            stylesPanel.StartRenaming();
        }

        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            DeleteStyle();
        }

        /// <summary>
        /// Right-click only opens the menu when a list style is selected, and the context handlers
        /// rely on that, for example by copying SelectedStyle without a null check.
        /// </summary>
        private void StylesPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && stylesPanel.SelectedStyle != null)
            {
                contextMenu.ShowMenu(stylesPanel);
            }
        }

        /// <summary>
        /// Handlers are moved from the old project to the new one, so only the current project's
        /// style set and command events reach this sidebar. One handler serves executed, redone and
        /// undone commands.
        /// </summary>
        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);

            if (e.OldProject != null)
            {
                e.OldProject.StyleSetChanged -= Project_StyleSetChanged;

                e.OldProject.CommandExecuted -= Project_Command;
                e.OldProject.CommandRedone -= Project_Command;
                e.OldProject.CommandUndone -= Project_Command;
            }

            if (e.NewProject != null)
            {
                e.NewProject.StyleSetChanged += Project_StyleSetChanged;

                e.NewProject.CommandExecuted += Project_Command;
                e.NewProject.CommandRedone += Project_Command;
                e.NewProject.CommandUndone += Project_Command;
            }
        }

        /// <summary>
        /// Any command runs this check, but the panel is only rebuilt when the project has a style
        /// set whose version differs from lastStyleSetVersion.
        /// </summary>
        private void Project_Command(object sender, CommandEventArgs e)
        {
            // if StyleSet is replaced or the version number has changed update the StyleSetPanel (coarse-grained, but it's not too expensive)
            if (Project != null && Project.StyleSet != null && lastStyleSetVersion != Project.StyleSet.Version)
            {
                UpdateStylesPanel();
            }
        }

        /// <summary>
        /// Replacing the whole style set always rebuilds, whatever the version number is.
        /// </summary>
        private void Project_StyleSetChanged(object sender, EventArgs e)
        {
            UpdateStylesPanel();
        }

        private void SetGeneralDefaultMenuItem_Click(object sender, EventArgs e)
        {
            SetGeneralDefaultStyleBySelectedElement(false);
        }

        /// <summary>
        /// Toolbar path: the style comes from the selected diagram element and the change goes
        /// through a command.
        /// </summary>
        private void SetDefaultStyleForBoxesMenuItem_Click(object sender, EventArgs e)
        {
            StyleIdentifier id = new StyleIdentifier(ElementCategory.Box);
            SetDefaultStyleBySelectedElement(id);
        }

        /// <summary>
        /// Context-menu path: copies the list-selected style into the set under a category
        /// identifier, then refreshes the panel and the diagram. Removing before adding makes sure
        /// the new style replaces any existing entry with that key.
        /// </summary>
        private void SetDefaultStyleBySelectedListItem(StyleIdentifier id)
        {
            if (Project.StyleSet == null)
            {
                Project.StyleSet = StyleSet.CreateDefaultStyleSet();
            }

            ItemStyle selectedStyle = new ItemStyle(stylesPanel.SelectedStyle);

            Project.StyleSet.RemoveStyle(id);
            Project.StyleSet.AddStyle(id, selectedStyle);

            UpdateStylesPanel();
            MainForm.RefreshDiagram();
        }

        private void SetDefaultStyleForRelationshipsMenuItem_Click(object sender, EventArgs e)
        {
            StyleIdentifier id = new StyleIdentifier(ElementCategory.Connection);
            SetDefaultStyleBySelectedElement(id);
        }

        /// <summary>
        /// Shows a message when no list style is selected; otherwise it sets the default for
        /// labelled boxes from the selected diagram element's style.
        /// </summary>
        private void SetDefaultStyleForLabeledBoxesMenuItem_Click(object sender, EventArgs e)
        {
            if (stylesPanel.SelectedStyle == null)
            {
                Localizer.Instance.ShowLocalizedMessageBox("NoStyleSelected", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                StyleIdentifier id = new StyleIdentifier(ElementCategory.BoxWithLabeledRim);
                ItemStyle selectedStyle = new ItemStyle(stylesPanel.SelectedStyle);

                SetDefaultStyleBySelectedElement(id);
            }
        }

        /// <summary>
        /// Same pattern as above, for the Surface category: checks the list selection, then uses
        /// the selected element's style.
        /// </summary>
        private void SetDefaultStyleForContainersMenuItem_Click(object sender, EventArgs e)
        {
            if (stylesPanel.SelectedStyle == null)
            {
                Localizer.Instance.ShowLocalizedMessageBox("NoStyleSelected", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                StyleIdentifier id = new StyleIdentifier(ElementCategory.Surface);
                ItemStyle selectedStyle = new ItemStyle(stylesPanel.SelectedStyle);

                SetDefaultStyleBySelectedElement(id);
            }
        }

        /// <summary>
        /// Same pattern as above, for the Drawing category.
        /// </summary>
        private void SetDefaultStyleForDrawingsMenuItem_Click(object sender, EventArgs e)
        {
            if (stylesPanel.SelectedStyle == null)
            {
                Localizer.Instance.ShowLocalizedMessageBox("NoStyleSelected", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                StyleIdentifier id = new StyleIdentifier(ElementCategory.Drawing);
                ItemStyle selectedStyle = new ItemStyle(stylesPanel.SelectedStyle);

                SetDefaultStyleBySelectedElement(id);
            }
        }

        /// <summary>
        /// The identifier carries the model element's runtime type and no stereotype, so the
        /// default applies to every element of that type.
        /// </summary>
        private void SetDefaultStyleForSelectedElementTypeMenuItem_Click(object sender, EventArgs e)
        {
            IConcreteDiagramElement? selectedElement = GetSelectedElement();
            if (selectedElement != null)
            {
                StyleIdentifier id = new StyleIdentifier(new StereotypedType(selectedElement.ModelElement.GetType(), null));
                SetDefaultStyleBySelectedElement(id);
            }
        }

        /// <summary>
        /// The identifier has no type and the first stereotype's name, which is null when the
        /// element has no stereotypes.
        /// </summary>
        private void SetDefaultStyleForSelectedStereotypeMenuItem_Click(object sender, EventArgs e)
        {
            IConcreteDiagramElement? selectedElement = GetSelectedElement();
            if (selectedElement != null)
            {
                StyleIdentifier id = new StyleIdentifier(new StereotypedType(null, selectedElement.Stereotypes.FirstOrDefault()?.Name));
                SetDefaultStyleBySelectedElement(id);
            }
        }

        private void SetStyleAsDefaultButton_ButtonClick(object sender, EventArgs e)
        {
            SetGeneralDefaultStyleBySelectedElement(false);
        }

        /// <summary>
        /// Context-menu path: sets DefaultStyle directly on the set from the list-selected style,
        /// renamed "Default", instead of through a command.
        /// </summary>
        private void SetGeneralDefaultStyle(bool removeOtherDefaults = false)
        {
            if (Project.StyleSet == null)
            {
                Project.StyleSet = StyleSet.CreateDefaultStyleSet();
            }

            if (removeOtherDefaults)
            {
                RemoveOtherDefaults();
            }

            Project.StyleSet.DefaultStyle = new ItemStyle(stylesPanel.SelectedStyle) { Name = "Default" };
            UpdateStylesPanel();
            MainForm.RefreshDiagram();
        }

        /// <summary>
        /// Removes every entry whose key has a null, empty or whitespace class name and keeps the
        /// named class styles. The ToList snapshot is needed so that removing entries does not
        /// change the collection being enumerated.
        /// </summary>
        private void RemoveOtherDefaults()
        {
            //Remove all saved defaults
            foreach (var style in Project.StyleSet.Styles.Where(x => string.IsNullOrWhiteSpace(x.Key.ClassName)).ToList())
            {
                Project.StyleSet.RemoveStyle(style.Key);
            }
        }

        private void SetAllDefaultStylesMenuItem_Click(object sender, EventArgs e)
        {
            SetGeneralDefaultStyleBySelectedElement(true);
        }

        private void GeneralMenuItem_Click(object sender, EventArgs e)
        {
            SetGeneralDefaultStyle(false);
        }

        private void AllMenuItem_Click(object sender, EventArgs e)
        {
            SetGeneralDefaultStyle(true);
        }

        /// <summary>
        /// These five context-menu handlers differ only in the category passed to
        /// SetDefaultStyleBySelectedListItem.
        /// </summary>
        private void BoxesMenuItem_Click(object sender, EventArgs e)
        {
            StyleIdentifier id = new StyleIdentifier(ElementCategory.Box);
            SetDefaultStyleBySelectedListItem(id);
        }

        private void RelationshipsMenuItem_Click(object sender, EventArgs e)
        {
            StyleIdentifier id = new StyleIdentifier(ElementCategory.Connection);
            SetDefaultStyleBySelectedListItem(id);
        }

        private void LabeledBoxesMenuItem_Click(object sender, EventArgs e)
        {
            StyleIdentifier id = new StyleIdentifier(ElementCategory.BoxWithLabeledRim);
            SetDefaultStyleBySelectedListItem(id);
        }

        private void ContainersMenuItem_Click(object sender, EventArgs e)
        {
            StyleIdentifier id = new StyleIdentifier(ElementCategory.Surface);
            SetDefaultStyleBySelectedListItem(id);
        }

        private void DrawingsMenuItem_Click(object sender, EventArgs e)
        {
            StyleIdentifier id = new StyleIdentifier(ElementCategory.Drawing);
            SetDefaultStyleBySelectedListItem(id);
        }

        /// <summary>
        /// Both remove actions run commands only; the panel is refreshed later by the version check
        /// in Project_Command.
        /// </summary>
        private void RemoveAllElementStylesButton_Click(object sender, EventArgs e)
        {
            Project.ApplicationProcessor.Execute(CommandCatalog.RemoveAllElementStyles);
        }

        private void RemoveAllFieldStylesButton_Click(object sender, EventArgs e)
        {
            Project.ApplicationProcessor.Execute(CommandCatalog.RemoveAllFieldStyles);
        }

        /// <summary>
        /// Opens the editor on the project's set, or on the fallback set without assigning it to
        /// the project, so the project stays without a set.
        /// </summary>
        private void StyleSetEditorButton_Click(object sender, EventArgs e)
        {
            StyleSetEditorForm dialog = new StyleSetEditorForm(MainForm, Project.StyleSet ?? defaultStyleSet, false, false, true);
            dialog.MdiParent = MainForm;
            dialog.Show();
        }


        /// <summary>
        /// Designer layout: the label is docked at the top and the panel fills the rest. The panel
        /// is added first, so with docking applied from the last-added control, it fills the space
        /// left by the label and the toolbar added later. The panel's applied, renamed and mouse-up
        /// events are also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StylesSidebar));
            stylesPanel = new StylesPanel();
            styleSetNameLabel = new Label();
            SuspendLayout();
            // 
            // stylesPanel
            // 
            stylesPanel.BackColor = SystemColors.Window;
            stylesPanel.BorderStyle = BorderStyle.FixedSingle;
            stylesPanel.DefaultStyle = null;
            stylesPanel.Dock = DockStyle.Fill;
            stylesPanel.ForeColor = SystemColors.WindowText;
            stylesPanel.HoverField = null;
            stylesPanel.Location = new Point(0, 44);
            stylesPanel.Margin = new Padding(4);
            stylesPanel.Name = "stylesPanel";
            stylesPanel.RowHeight = 50;
            stylesPanel.Size = new Size(354, 86);
            stylesPanel.TabIndex = 18;
            stylesPanel.StyleApplied += StylesPanel_StyleApplied;
            stylesPanel.StyleRenamed += StylesPanel_StyleRenamed;
            stylesPanel.MouseUp += StylesPanel_MouseUp;
            // 
            // styleSetNameLabel
            // 
            styleSetNameLabel.Dock = DockStyle.Top;
            styleSetNameLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            styleSetNameLabel.Location = new Point(0, 25);
            styleSetNameLabel.Name = "styleSetNameLabel";
            styleSetNameLabel.Padding = new Padding(5, 0, 0, 0);
            styleSetNameLabel.Size = new Size(354, 19);
            styleSetNameLabel.TabIndex = 19;
            styleSetNameLabel.Text = "Default";
            styleSetNameLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // StylesSidebar
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(stylesPanel);
            Controls.Add(styleSetNameLabel);
            Name = "StylesSidebar";
            Size = new Size(354, 130);
            ResumeLayout(false);
            PerformLayout();
        }


        #region Overrides
        /// <summary>
        /// Releases the designer container before the base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
