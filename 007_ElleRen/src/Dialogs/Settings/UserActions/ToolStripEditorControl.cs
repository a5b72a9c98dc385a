/*
 * Lets the user edit the classic toolbars as a tree and saves the whole result.
 * MenuUserActionLoader converts the user's or the default ClassicMenuDefinition into
 * UserActionGroup nodes. On save, GetCurrentMenuDefinition walks currentActionsTree and turns
 * top-level Submenu groups into menus. Their child nodes become separators, nested submenus or
 * command items, recursively. The complete definition is written to the user toolbars file, with
 * no comparison against the defaults.
 */
using System;
using System.Collections.Generic;

using GarreTix.Controls;
using GarreTix.Controls.FastTree;
using GarreTix.Controls.BetterToolbars.Menu;
using ElleRen.Svg;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Localization;
using ElleRen.Core;
using GarreTix.Ribbon.ClassicMenu;
using GarreTix.Controls.CommonDialogs;
using Menu = GarreTix.Ribbon.ClassicMenu.Menu;
using MenuItem = GarreTix.Ribbon.ClassicMenu.MenuItem;

namespace ElleRen.Dialogs.Settings.UserActions
{
    /// <summary>
    /// Control that allows the user to customize the old-style toolbar.
    /// </summary>
    public partial class ToolStripEditorControl : UserActionEditorControl
    {
        /// <summary>
        /// Special-entry menu holding a drop-down entry and a separator entry, returned by
        /// GetAddingContextMenu.
        /// </summary>
        private BetterContextMenu addSpecialContextMenu;
        private Item addDropDownMenuItem;
        private Item addSeparatorMenuItem;

        public ToolStripEditorControl()
        {
            InitializeComponent();

            InitializeContextMenu();
            GroupIcon = SvgIcon.FromBytes(Resources.Properties.Resources.UIToolbar)
                .GetSmallIcon(this);
        }

        private void InitializeContextMenu()
        {
            this.addSpecialContextMenu = new BetterContextMenu();
            this.addSpecialContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.addSpecialContextMenu.Localizer = Localizer.Instance.GetControlLocalizer(this);

            this.addDropDownMenuItem = this.addSpecialContextMenu.AddItem("AddDropDown", this.addDropDownMenuItem_Click);
            this.addSpecialContextMenu.AddItem(new SeparatorItem());
            this.addSeparatorMenuItem = this.addSpecialContextMenu.AddItem("AddSeparator", this.addSeparatorMenuItem_Click);
        }

        protected override UserActionGroup LoadUserDefinition()
        {
            ClassicMenuDefinition classicMenuDefinition = ClassicMenu.ApplicationToolbars.Load(this.MainForm);
            MenuUserActionLoader loader = new MenuUserActionLoader(classicMenuDefinition);
            return loader.Load();
        }

        protected override UserActionGroup LoadDefaultDefinition()
        {
            // The default toolbars load without the main form, unlike the user toolbars.
            ClassicMenuDefinition classicMenuDefinition = ClassicMenu.ApplicationToolbars.LoadDefault();
            MenuUserActionLoader loader = new MenuUserActionLoader(classicMenuDefinition);
            return loader.Load();
        }

        /// <summary>
        /// Runs the base reset first, then resets the stored toolbars through
        /// ClassicMenu.ApplicationToolbars.
        /// </summary>
        protected override void SaveResetToDefaults()
        {
            base.SaveResetToDefaults();

            ClassicMenu.ApplicationToolbars.ResetToDefaults();
        }

        /// <summary>
        /// Runs the base save first, then writes the full rebuilt definition to
        /// UserToolbarsFileName.
        /// </summary>
        protected override void SaveDefinition()
        {
            base.SaveDefinition();

            ClassicMenuDefinition menuDefinition = GetCurrentMenuDefinition();
            string fileName = ApplicationPaths.Instance.UserToolbarsFileName;
            ClassicMenuDefinitionSaver menuDefinitionSaver = new ClassicMenuDefinitionSaver(fileName);
            menuDefinitionSaver.Save(menuDefinition);
        }

        private ClassicMenuDefinition GetCurrentMenuDefinition()
        {
            ClassicMenuDefinition menuDefinition = new ClassicMenuDefinition(); 

            // Add custom menus
            menuDefinition.Menus.AddRange(GetMenus(this.currentActionsTree));

            return menuDefinition;
        }

        /// <summary>
        /// Only top-level nodes of type Submenu become menus; any other top-level group is dropped.
        /// </summary>
        private IList<Menu> GetMenus(FastTree parentTree)
        {
            List<Menu> menus = new List<Menu>();

            foreach (FastTreeNode menuNode in parentTree.Nodes)
            {
                UserActionGroup actionGroup = menuNode.Tag as UserActionGroup;
                if (actionGroup.Type == UserActionGroupType.Submenu)
                {
                    menus.Add(GetMenu(menuNode));
                }
            }

            return menus;
        }

        /// <summary>
        /// Drop-downs created by the user have a null Definition, so their typed text becomes both
        /// name and caption; loaded menus keep their original name and caption. The Command always
        /// comes from the UserActionGroup, and visibility from the node's check box.
        /// </summary>
        private Menu GetMenu(FastTreeNode menuNode)
        {
            UserActionGroup actionGroup = menuNode.Tag as UserActionGroup;
            Menu menu;

            Menu existingMenu = (Menu)actionGroup.Definition;
            if (existingMenu == null) menu = new Menu(actionGroup.Name, actionGroup.Caption);
            else menu = new Menu(existingMenu.Name, existingMenu.Caption);
            menu.Command = actionGroup.Command;
            menu.Visible = menuNode.IsChecked;

            IList<MenuItem> items = GetMenuItems(menuNode);
            menu.Items.AddRange(items);

            return menu;
        }

        /// <summary>
        /// Any child tagged with a UserActionGroup is treated as a submenu without checking its
        /// type and is rebuilt by GetMenu, so nesting depth follows the tree. Action children
        /// become MenuCommandItem entries built from name, caption and check state only. Tags of
        /// any other kind add nothing.
        /// </summary>
        private IList<MenuItem> GetMenuItems(FastTreeNode menuNode)
        {
            List<MenuItem> menuItems = new List<MenuItem>();

            foreach (FastTreeNode itemNode in menuNode.Nodes)
            {
                UserActionSeparator definedSeparator = itemNode.Tag as UserActionSeparator;
                if (definedSeparator != null)
                {
                    MenuSeparator separator = new MenuSeparator();
                    separator.Visible = itemNode.IsChecked;
                    menuItems.Add(separator);
                }
                else
                {
                    // Check if the item is a submenu by casting to UserActionGroup
                    UserActionGroup definedGroup = itemNode.Tag as UserActionGroup;
                    if (definedGroup != null)
                    {
                        // If this is a group, add the group (it must be a submenu)
                        // Recurse down to the submenu
                        menuItems.Add(this.GetMenu(itemNode));
                    }
                    else
                    {
                        // Check if the item is an action by casting to UserActionItem
                        UserActionItem definedAction = itemNode.Tag as UserActionItem;
                        if (definedAction != null)
                        {
                            // If this is an action we must add, add the action.
                            MenuCommandItem action = new MenuCommandItem(definedAction.Name, definedAction.Caption, itemNode.IsChecked);
                            menuItems.Add(action);
                        }
                        else
                        {
                            // If the tag is not an action, we don't know what it is.
                        }
                    }
                }
            }

            return menuItems;
        }

        /// <summary>
        /// The node's tag is an empty UserActionSeparator, which GetMenuItems turns into a
        /// MenuSeparator.
        /// </summary>
        private void addSeparatorMenuItem_Click(object sender, EventArgs e)
        {
            FastTreeNode separatorNode = this.CreateItemNode(new UserActionSeparator());
            this.AddItemNode(separatorNode);
        }

        protected override GarreTix.Controls.BetterToolbars.Menu.BetterContextMenu GetAddingContextMenu()
        {
            return this.addSpecialContextMenu;
        }

        /// <summary>
        /// Only Submenu groups are accepted as parents of items, matching GetMenus, which saves
        /// only Submenu nodes at the top level.
        /// </summary>
        protected override bool CanBeParentOfItem(UserActionGroup group)
        {
            return group.Type == UserActionGroupType.Submenu;
        }

        /// <summary>
        /// Null when nothing is selected; otherwise the Submenu group that GetParentGroup finds for
        /// the selection.
        /// </summary>
        protected FastTreeNode GetSelectedSubMenu()
        {
            if (this.currentActionsTree.SelectedNode == null) return null;

            return this.GetParentGroup(this.currentActionsTree.SelectedNode, UserActionGroupType.Submenu);
        }

        /// <summary>
        /// No prompt appears unless a submenu is selected, and a cancelled input box (null) adds
        /// nothing. The new drop-down is a Submenu group with the typed text as name and caption,
        /// nested under the selected submenu.
        /// </summary>
        private void addDropDownMenuItem_Click(object sender, EventArgs e)
        {
            FastTreeNode parentToolbarMenuNode = this.GetSelectedSubMenu();
            if (parentToolbarMenuNode != null)
            {
                string newMenuName = InputForm.ShowLocalizedInputBox(this.ParentForm, this, "NewDropDown", "NewDropDownText");

                if (newMenuName != null)
                {
                    FastTreeNode newToolbarMenuNode = this.CreateGroupNode(new UserActionGroup(UserActionGroupType.Submenu, newMenuName, newMenuName, null));
                    this.AddNodeToUserDefinitionTree(parentToolbarMenuNode, newToolbarMenuNode);
                }
            }
        }
    }
}
