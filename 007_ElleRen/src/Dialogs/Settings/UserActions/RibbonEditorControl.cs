/*
 * Lets the user rearrange the application's ribbon as a tree and stores the result. On load,
 * RibbonUserActionLoader turns a RibbonDefinition (the user's or the default one) into a
 * UserActionGroup hierarchy. That hierarchy holds the quick access bar, then the tabs, then the
 * context tab groups; each tab holds groups, and each group holds actions, separators and wraps.
 * On save, the GetCurrentRibbonDefinition methods walk currentActionsTree top-down and build a
 * fresh RibbonDefinition from node tags and check states. They reuse names and captions from the
 * Definition objects the loader attached. What is written to the user ribbon file is the output of
 * RibbonDifferentialDefinitionBuilder, computed from the default ribbon and the rebuilt one.
 */
using System;
using System.Collections.Generic;

using GarreTix.Controls.FastTree;
using ElleRen.RibbonDefinition;
using GarreTix.Controls.BetterToolbars.Menu;
using ElleRen.Svg;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core;
using GarreTix.Controls.CommonDialogs;

namespace ElleRen.Dialogs.Settings.UserActions
{
    /// <summary>
    /// Control that allows the user to customize the ribbon toolbar.
    /// </summary>
    public partial class RibbonEditorControl : UserActionEditorControl
    {
        /// <summary>
        /// Menu of special entries (tab, group, separator, wrap) that GetAddingContextMenu hands to
        /// the base class.
        /// </summary>
        private BetterContextMenu addSpecialContextMenu;
        private Item addDropDownMenuItem;

        private Item addTabMenuItem;
        private Item addGroupMenuItem;
        private Item addSeparatorMenuItem;
        private Item addWrapMenuItem;

        public RibbonEditorControl()
        {
            InitializeComponent();

            InitializeContextMenu();

            GroupIcon = SvgIcon.FromBytes(Resources.Properties.Resources.UIToolbar)
                .GetSmallIcon(this);
        }

        /// <summary>
        /// Wires each of the four entries to its click handler; the separator item splits the
        /// container entries (tab, group) from the layout entries (separator, wrap).
        /// </summary>
        private void InitializeContextMenu()
        {
            this.addSpecialContextMenu = new BetterContextMenu();
            this.addSpecialContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.addSpecialContextMenu.Localizer = Localizer.Instance.GetControlLocalizer(this);

            this.addTabMenuItem = this.addSpecialContextMenu.AddItem("AddTab", this.addTabMenuItem_Click);
            this.addGroupMenuItem = this.addSpecialContextMenu.AddItem("AddGroup", this.addGroupMenuItem_Click);
            this.addSpecialContextMenu.AddItem(new SeparatorItem());
            this.addSeparatorMenuItem = this.addSpecialContextMenu.AddItem("AddSeparator", this.addSeparatorMenuItem_Click);
            this.addWrapMenuItem = this.addSpecialContextMenu.AddItem("AddWrap", this.addWrapMenuItem_Click);
        }

        /// <summary>
        /// Both loaders go through RibbonUserActionLoader, so the user's ribbon and the default
        /// ribbon reach the tree in the same shape; only the source definition differs.
        /// </summary>
        protected override UserActionGroup LoadUserDefinition()
        {
            RibbonDefinition.RibbonDefinition ribbonDefinition = ApplicationMainRibbon.Load(this.MainForm);
            RibbonUserActionLoader loader = new RibbonUserActionLoader(ribbonDefinition);
            return loader.Load();
        }

        protected override UserActionGroup LoadDefaultDefinition()
        {
            // Same conversion as LoadUserDefinition, applied to the default ribbon of the main
            // form.
            RibbonDefinition.RibbonDefinition ribbonDefinition = ApplicationMainRibbon.LoadDefault(this.MainForm);
            RibbonUserActionLoader loader = new RibbonUserActionLoader(ribbonDefinition);
            return loader.Load();
        }

        /// <summary>
        /// Runs the base reset first, then has ApplicationMainRibbon reset its stored ribbon to the
        /// defaults.
        /// </summary>
        protected override void SaveResetToDefaults()
        {
            base.SaveResetToDefaults();

            ApplicationMainRibbon.ResetToDefaults();
        }

        /// <summary>
        /// Runs the base save first, then rebuilds the ribbon from the tree and saves the
        /// differential definition built against a freshly loaded default ribbon, not the full
        /// edited ribbon.
        /// </summary>
        protected override void SaveDefinition()
        {
            base.SaveDefinition();

            RibbonDefinition.RibbonDefinition customRibbon = GetCurrentRibbonDefinition();
            RibbonDifferentialDefinitionBuilder differentialBuilder = new RibbonDifferentialDefinitionBuilder(ApplicationMainRibbon.LoadDefault(this.MainForm), customRibbon);
            RibbonDefinition.RibbonDefinition differentialDefinition = differentialBuilder.BuildDifferentialDefinition();

            // The differential definition is written to the path given by
            // ApplicationPaths.UserRibbonFileName.
            RibbonDefinitionSaver ribbonSaver = new RibbonDefinitionSaver(ApplicationPaths.Instance.UserRibbonFileName);
            ribbonSaver.Save(differentialDefinition);
        }

        /// <summary>
        /// Walks only the top level of the tree, and each node's group type decides what it
        /// becomes. Tabs are added in tree order. Context tab groups keep their original name,
        /// caption and color but take their tabs from their child nodes. The quick access bar
        /// replaces the definition's bar. Top-level groups of any other type are not written.
        /// </summary>
        private RibbonDefinition.RibbonDefinition GetCurrentRibbonDefinition()
        {
            RibbonDefinition.RibbonDefinition ribbonDefinition = new RibbonDefinition.RibbonDefinition();

            // Add Tabs, ContextTabGroups & QuickAccessBar
            foreach (FastTreeNode groupNode in currentActionsTree.Nodes)
            {
                UserActionGroup actionGroup = groupNode.Tag as UserActionGroup;
                if (actionGroup.Type == UserActionGroupType.Tab)
                {
                    ribbonDefinition.AddTab(this.GetCurrentRibbonDefinitionTab(groupNode));
                }
                else if (actionGroup.Type == UserActionGroupType.ContextTabGroup)
                {
                    // The cast relies on the loader attaching the source RibbonTabGroupDefinition
                    // to every context tab group; this control's menu never creates new context
                    // tab groups.
                    RibbonTabGroupDefinition existingTabGroup = (RibbonTabGroupDefinition)actionGroup.Definition;
                    RibbonTabGroupDefinition tabGroup = new RibbonTabGroupDefinition(existingTabGroup.Name, existingTabGroup.Caption, existingTabGroup.Color);

                    foreach (FastTreeNode tabNode in groupNode.Nodes)
                    {
                        tabGroup.AddTab(this.GetCurrentRibbonDefinitionTab(tabNode));
                    }

                    ribbonDefinition.AddContextTabGroup(tabGroup);
                }
                else if (actionGroup.Type == UserActionGroupType.QuickAccessBar)
                {
                    // This is an assignment, not an addition: with several quick access bar nodes
                    // the last one would win, but the loader creates exactly one.
                    ribbonDefinition.QuickAccessBar = this.GetCurrentRibbonDefinitionQuickAccessBar(groupNode);
                }
            }

            return ribbonDefinition;
        }

        /// <summary>
        /// Uses the same item conversion as ribbon groups, so the bar's actions, separators and
        /// wraps are handled identically.
        /// </summary>
        private RibbonQuickAccessBarDefinition GetCurrentRibbonDefinitionQuickAccessBar(FastTreeNode quickAccessBarNode)
        {
            RibbonQuickAccessBarDefinition quickAccessBar = new RibbonQuickAccessBarDefinition();

            IList<RibbonItemDefinition> itemDefinitions = this.GetCurrentRibbonDefinitionItems(quickAccessBarNode);
            foreach (RibbonItemDefinition itemDefinition in itemDefinitions) quickAccessBar.AddItem(itemDefinition);

            return quickAccessBar;
        }

        /// <summary>
        /// Tabs created through the add-tab entry carry a null Definition, so their name and
        /// caption come from the UserActionGroup, both equal to the typed text. Loaded tabs keep
        /// their original name and caption. Visibility always comes from the node's check box, not
        /// from the source definition.
        /// </summary>
        private RibbonTabDefinition GetCurrentRibbonDefinitionTab(FastTreeNode tabNode)
        {
            UserActionGroup actionGroup = tabNode.Tag as UserActionGroup;
            RibbonTabDefinition tab;

            RibbonTabDefinition existingTab = (RibbonTabDefinition)actionGroup.Definition;
            if(existingTab == null) tab = new RibbonTabDefinition(actionGroup.Name, actionGroup.Caption);
            else tab = new RibbonTabDefinition(existingTab.Name, existingTab.Caption);
            tab.Visible = tabNode.IsChecked;

            IList<RibbonGroupDefinition> groupDefinitions = this.GetCurrentRibbonDefinitionGroups(tabNode);
            foreach (RibbonGroupDefinition groupDefinition in groupDefinitions) tab.AddGroup(groupDefinition);

            return tab;
        }

        /// <summary>
        /// Only children of type Group are kept; other group types found under a tab are skipped.
        /// </summary>
        private IList<RibbonGroupDefinition> GetCurrentRibbonDefinitionGroups(FastTreeNode parentNode)
        {
            List<RibbonGroupDefinition> groupDefinitions = new List<RibbonGroupDefinition>();

            foreach (FastTreeNode groupNode in parentNode.Nodes)
            {
                UserActionGroup actionGroup = groupNode.Tag as UserActionGroup;
                if (actionGroup.Type == UserActionGroupType.Group)
                {
                    groupDefinitions.Add(this.GetCurrentRibbonDefinitionGroup(groupNode));
                }
            }

            return groupDefinitions;
        }

        /// <summary>
        /// A group added by the user has no source definition, so it gets no dialog action and
        /// Medium layout; a loaded group keeps its dialog action and layout. For example, a new
        /// group typed as "My Tools" is saved with name and caption "My Tools", Medium layout and
        /// the visibility of its check box.
        /// </summary>
        private RibbonGroupDefinition GetCurrentRibbonDefinitionGroup(FastTreeNode groupNode)
        {
            UserActionGroup actionGroup = groupNode.Tag as UserActionGroup;
            RibbonGroupDefinition group;

            RibbonGroupDefinition existingGroup = (RibbonGroupDefinition)actionGroup.Definition;
            if (existingGroup == null) group = new RibbonGroupDefinition(actionGroup.Name, actionGroup.Caption, null, GarreTix.Ribbon.RibbonControl.RibbonGroupLayout.Medium);
            else group = new RibbonGroupDefinition(existingGroup.Name, existingGroup.Caption, existingGroup.DialogAction, existingGroup.Layout);
            group.Visible = groupNode.IsChecked;

            IList<RibbonItemDefinition> itemDefinitions = this.GetCurrentRibbonDefinitionItems(groupNode);
            foreach (RibbonItemDefinition itemDefinition in itemDefinitions) group.AddItem(itemDefinition);

            return group;
        }

        /// <summary>
        /// Converts child nodes in tree order, and each keeps its check state as visibility.
        /// LoadItem returns separators and wraps as UserActionItem values, so they are tested
        /// before the general action case. Nodes whose tag is none of these three kinds produce no
        /// item.
        /// </summary>
        private IList<RibbonItemDefinition> GetCurrentRibbonDefinitionItems(FastTreeNode groupNode)
        {
            List<RibbonItemDefinition> itemDefinitions = new List<RibbonItemDefinition>();

            foreach (FastTreeNode itemNode in groupNode.Nodes)
            {
                UserActionSeparator definedSeparator = itemNode.Tag as UserActionSeparator;
                if (definedSeparator != null)
                {
                    RibbonItemDefinition separator = new RibbonItemDefinition(RibbonItemType.Separator);
                    separator.Visible = itemNode.IsChecked;
                    itemDefinitions.Add(separator);
                }
                else
                {
                    UserActionWrap definedWrap = itemNode.Tag as UserActionWrap;
                    if (definedWrap != null)
                    {
                        RibbonItemDefinition wrap = new RibbonItemDefinition(RibbonItemType.Wrap);
                        wrap.Visible = itemNode.IsChecked;
                        itemDefinitions.Add(wrap);
                    }
                    else
                    {
                        // The stored Action object, which LoadItem looked up by name in
                        // UIActionCatalog.Default, is written back together with the name, caption
                        // and check state.
                        UserActionItem definedAction = itemNode.Tag as UserActionItem;
                        if (definedAction != null)
                        {
                            // If this is an action we must add, add the action.
                            RibbonItemDefinition itemDefinition = new RibbonItemDefinition(definedAction.Name, definedAction.Caption, definedAction.Action, itemNode.IsChecked);
                            itemDefinitions.Add(itemDefinition);
                        }
                        else
                        {
                            // If the tag is not an action, we don't know what it is.
                        }
                    }
                }
            }

            return itemDefinitions;
        }

        /// <summary>
        /// A null result from the input box means the user cancelled, and nothing is added. The new
        /// tab uses the typed text as both name and caption, has no source definition, and goes
        /// through the one-argument AddNodeToUserDefinitionTree.
        /// </summary>
        private void addTabMenuItem_Click(object sender, EventArgs e)
        {
            string newTabName = InputForm.ShowLocalizedInputBox(this.ParentForm, this, "NewRibbonTab", "NewRibbonTabText");

            if (newTabName != null)
            {
                FastTreeNode newTabNode = this.CreateGroupNode(new UserActionGroup(UserActionGroupType.Tab, newTabName, newTabName, null));
                this.AddNodeToUserDefinitionTree(newTabNode);
            }
        }

        /// <summary>
        /// Does nothing, not even prompt, unless GetSelectedTab finds a tab. The new group, with
        /// the typed text as name and caption and no definition, is added under that tab node.
        /// </summary>
        private void addGroupMenuItem_Click(object sender, EventArgs e)
        {
            FastTreeNode parentTabNode = this.GetSelectedTab();
            if (parentTabNode != null)
            {
                string newGroupName = InputForm.ShowLocalizedInputBox(this.ParentForm, this, "NewRibbonGroup", "NewRibbonGroupText");

                if (newGroupName != null)
                {
                    FastTreeNode newTabNode = this.CreateGroupNode(new UserActionGroup(UserActionGroupType.Group, newGroupName, newGroupName, null));
                    this.AddNodeToUserDefinitionTree(parentTabNode, newTabNode);
                }
            }
        }

        /// <summary>
        /// Separator and wrap nodes carry empty marker tags; GetCurrentRibbonDefinitionItems
        /// recognises them by tag type alone.
        /// </summary>
        private void addSeparatorMenuItem_Click(object sender, EventArgs e)
        {
            FastTreeNode separatorNode = this.CreateItemNode(new UserActionSeparator());
            this.AddItemNode(separatorNode);
        }

        private void addWrapMenuItem_Click(object sender, EventArgs e)
        {
            FastTreeNode wrapNode = this.CreateItemNode(new UserActionWrap());
            this.AddItemNode(wrapNode);
        }

        protected override GarreTix.Controls.BetterToolbars.Menu.BetterContextMenu GetAddingContextMenu()
        {
            return this.addSpecialContextMenu;
        }

        /// <summary>
        /// Returns null when nothing is selected; otherwise defers to GetParentGroup to find the
        /// Tab group for the selected node.
        /// </summary>
        protected FastTreeNode GetSelectedTab()
        {
            if (this.currentActionsTree.SelectedNode == null) return null;

            return this.GetParentGroup(this.currentActionsTree.SelectedNode, UserActionGroupType.Tab);
        }
    }

    /// <summary>
    /// Loads user actions from a Ribbon definition.
    /// The quick access bar, each ribbon tab, each context tab group and each group
    /// within a tab are loaded as user action groups, and their items are loaded as
    /// user action items.
    /// A single group holding all of them is then returned.
    /// </summary>
    public class RibbonUserActionLoader
    {
        /// <summary>
        /// Source definition given at construction; Load only reads it.
        /// </summary>
        private RibbonDefinition.RibbonDefinition ribbonDefinition;

        public RibbonUserActionLoader(RibbonDefinition.RibbonDefinition ribbonDefinition)
        {
            this.ribbonDefinition = ribbonDefinition;
        }

        /// <summary>
        /// Children of the root are added as the quick access bar, then the tabs, then the context
        /// tab groups, and GetCurrentRibbonDefinition later rebuilds the ribbon from this top-level
        /// order. The root itself is an Uknown-typed group named "All" with no definition.
        /// </summary>
        public UserActionGroup Load()
        {
            UserActionGroup group = new UserActionGroup(UserActionGroupType.Uknown, "All", "All", null);

            this.LoadQuickAccessBar(group, this.ribbonDefinition.QuickAccessBar);
            this.LoadTabs(group, this.ribbonDefinition.Tabs);

            foreach (RibbonTabGroupDefinition tabGroup in this.ribbonDefinition.ContextGroups)
            {
                // The tab group itself is kept as Definition so that saving can restore its name,
                // caption and color; its tabs become child groups through LoadTabs.
                UserActionGroup actionGroup = new UserActionGroup(UserActionGroupType.ContextTabGroup, tabGroup.Name, tabGroup.Caption, tabGroup);
                this.LoadTabs(actionGroup, tabGroup.Tabs);
                group.Items.Add(actionGroup);
            }

            return group;
        }

        private void LoadQuickAccessBar(UserActionGroup parentGroup, RibbonQuickAccessBarDefinition quickAccessBar)
        {
            // The bar group is added even when it has no items, and it is always marked visible.
            UserActionGroup quickAccessBarGroup = new UserActionGroup(UserActionGroupType.QuickAccessBar, "QuickAccessBar", "QuickAccessBar", quickAccessBar);
            quickAccessBarGroup.Visible = true;
            parentGroup.Items.Add(quickAccessBarGroup);

            foreach (RibbonItemDefinition item in quickAccessBar.Items)
            {
                UserActionItem userAction = this.LoadItem(item);

                // Null-check - nulls may result from unknown item types
                if (userAction != null) quickAccessBarGroup.Items.Add(userAction);
            }
        }

        /// <summary>
        /// Each tab keeps its RibbonTabDefinition as Definition and copies its Visible flag before
        /// its groups are loaded.
        /// </summary>
        private void LoadTabs(UserActionGroup parentGroup, List<RibbonTabDefinition> tabs)
        {
            foreach (RibbonTabDefinition tab in tabs)
            {
                UserActionGroup actionTab = new UserActionGroup(UserActionGroupType.Tab, tab.Name, tab.Caption, tab);
                actionTab.Visible = tab.Visible;
                LoadTab(actionTab, tab);
                parentGroup.Items.Add(actionTab);
            }
        }

        /// <summary>
        /// Groups become Group-typed children that carry their definition and visibility; their
        /// items are added by LoadGroup.
        /// </summary>
        private void LoadTab(UserActionGroup parentGroup, RibbonTabDefinition tab)
        {
            foreach (RibbonGroupDefinition group in tab.Groups)
            {
                UserActionGroup actionGroup = new UserActionGroup(UserActionGroupType.Group, group.Name, group.Caption, group);
                actionGroup.Visible = group.Visible;
                this.LoadGroup(actionGroup, group);
                parentGroup.Items.Add(actionGroup);
            }
        }

        private void LoadGroup(UserActionGroup parentGroup, RibbonGroupDefinition group)
        {
            foreach (RibbonItemDefinition item in group.Items)
            {
                UserActionItem userAction = this.LoadItem(item);

                // Null-check - nulls may result from unknown item types
                if (userAction != null) parentGroup.Items.Add(userAction);
            }
        }

        /// <summary>
        /// Action items take name, caption, icon and visibility from the definition, but their
        /// Action is looked up again in UIActionCatalog.Default by name. Separators and wraps
        /// become empty marker items. Any other type yields null, which both callers skip.
        /// </summary>
        private UserActionItem LoadItem(RibbonItemDefinition item)
        {
            switch (item.Type)
            {
                case RibbonItemType.Action:
                    UserActionItem userAction = new UserActionItem
                    {
                        Name = item.Name,
                        Caption = item.Caption,
                        Icon = item.Action.Icon,
                        Visible = item.Visible,
                        Action = UIActionCatalog.Default.Get(item.Name)
                    };
                    return userAction;
                case RibbonItemType.Separator:
                    return new UserActionSeparator();
                case RibbonItemType.Wrap:
                    return new UserActionWrap();
                default:
                    // Null item type or unknown item type
                    return null;
            }
        }
    }
}
