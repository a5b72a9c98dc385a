/*
 * Edits the classic menu layout on a user-actions settings page, built on the
 * UserActionEditorControl base. MenuUserActionLoader turns a ClassicMenuDefinition, either the
 * user's saved menus or the defaults, into the group tree shown in currentActionsTree. On save,
 * the tree is walked back into a ClassicMenuDefinition and written to the user menu file. Each
 * node's tag decides what it becomes: UserActionGroup nodes are menus, UserActionSeparator nodes
 * are separators and UserActionItem nodes are commands. A node's check box sets its visibility. A
 * context menu lets the user add top-level menus, nested submenus and separators.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.FastTree;
using GarreTix.Controls.FieldList;
using GarreTix.Localization;
using GarreTix.Ribbon.ClassicMenu;
using LibGit2Sharp;
using ElleRen.ClassicMenu;
using ElleRen.Controls;
using ElleRen.Core.Exporting;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.Core.Properties;
using ElleRen.Core.Utils;
using ElleRen.RibbonDefinition;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;
using ComboBox = GarreTix.Controls.FieldList.ComboBox;
using Control = System.Windows.Forms.Control;
using Encoding = System.Text.Encoding;
using Font = System.Drawing.Font;
using FontFamily = System.Drawing.FontFamily;
using Menu = GarreTix.Ribbon.ClassicMenu.Menu;
using Settings = ElleRen.Properties.Settings;
using MenuItem = GarreTix.Ribbon.ClassicMenu.MenuItem;

namespace ElleRen.Dialogs.Settings.UserActions
{
    public partial class MenuEditorControl : UserActionEditorControl
    {
        /// <summary>
        /// The menu returned by GetAddingContextMenu. It is built once, in InitializeContextMenu.
        /// </summary>
        private GarreTix.Controls.BetterToolbars.Menu.BetterContextMenu addSpecialContextMenu;
        private GarreTix.Controls.BetterToolbars.Model.Item addTopMenuMenuItem;
        private GarreTix.Controls.BetterToolbars.Model.Item addSubMenuMenuItem;
        private GarreTix.Controls.BetterToolbars.Model.Item addSeparatorMenuItem;

        public MenuEditorControl()
        {
            InitializeComponent();
            InitializeContextMenu();
            this.GroupIcon = ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UIMenu).GetSmallIcon(this);
        }

        /// <summary>
        /// Builds the adding menu: an item for a top menu, one for a submenu, a separator line, and
        /// an item that adds a separator. Each item is identified by the name passed to AddItem and
        /// wired to its click handler.
        /// </summary>
        private void InitializeContextMenu()
        {
            this.addSpecialContextMenu = new GarreTix.Controls.BetterToolbars.Menu.BetterContextMenu();
            this.addSpecialContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.addSpecialContextMenu.Localizer = GarreTix.Localization.Localizer.Instance.GetControlLocalizer(this);
            this.addTopMenuMenuItem = this.addSpecialContextMenu.AddItem("AddTopMenu", addTopMenuMenuItem_Click);
            this.addSubMenuMenuItem = this.addSpecialContextMenu.AddItem("AddSubMenu", addSubMenuMenuItem_Click);
            this.addSpecialContextMenu.AddItem(new GarreTix.Controls.BetterToolbars.Model.SeparatorItem());
            this.addSeparatorMenuItem = this.addSpecialContextMenu.AddItem("AddSeparator", addSeparatorMenuItem_Click);
        }

        /// <summary>
        /// Both load paths turn a ClassicMenuDefinition into a UserActionGroup tree through
        /// MenuUserActionLoader. This one reads the user's current menus for MainForm, and the next
        /// one reads the built-in defaults.
        /// </summary>
        protected override UserActionGroup LoadUserDefinition()
        {
            ClassicMenuDefinition definition = ApplicationClassicMenu.Load(this.MainForm);
            MenuUserActionLoader userActionLoader = new MenuUserActionLoader(definition);
            return userActionLoader.Load();
        }

        protected override UserActionGroup LoadDefaultDefinition()
        {
            ClassicMenuDefinition definitions = ApplicationClassicMenu.LoadDefault();
            MenuUserActionLoader loader = new MenuUserActionLoader(definitions);
            return loader.Load();
        }

        /// <summary>
        /// The base reset runs first, and then the stored classic menu is reset as well.
        /// </summary>
        protected override void SaveResetToDefaults()
        {
            base.SaveResetToDefaults();
            ApplicationClassicMenu.ResetToDefaults();
        }

        /// <summary>
        /// After the base save runs, writes the tree as it now stands to the user classic menu
        /// file, using a new ClassicMenuDefinitionSaver for each save.
        /// </summary>
        protected override void SaveDefinition()
        {
            base.SaveDefinition();    
            var definition = GetCurrentMenuDefinition();
            string fileName = ElleRen.ApplicationPaths.Instance.UserClassicMenuFileName;
            ClassicMenuDefinitionSaver saver = new ClassicMenuDefinitionSaver(fileName);
            saver.Save(definition);
        }

        private ClassicMenuDefinition GetCurrentMenuDefinition()
        {
            var definition = new ClassicMenuDefinition();
            definition.Menus.AddRange(this.GetMenus(this.currentActionsTree));
            return definition;
        }

        /// <summary>
        /// Only root nodes whose group type is Submenu become menus, and other root nodes are
        /// dropped. Every root node is expected to carry a UserActionGroup tag, since the cast
        /// result is used without a null check.
        /// </summary>
        private IList<Menu> GetMenus(FastTree tree)
        {
            List<Menu> items = new List<Menu>();
            foreach(FastTreeNode node in tree.Nodes)
            {
                UserActionGroup group = node.Tag as UserActionGroup;
                if (group.Type == UserActionGroupType.Submenu)
                {
                    items.Add(this.GetMenu(node));
                }
            }
            return items;
        }

        /// <summary>
        /// A group loaded from an existing menu keeps that Menu's Name and Caption. A group created
        /// in this editor has no Definition and uses its own. Definition must be null or a Menu,
        /// otherwise the cast throws. In both cases visibility comes from the check box, and the
        /// children are rebuilt from the tree.
        /// </summary>
        private Menu GetMenu(FastTreeNode menuNode)
        {
            UserActionGroup group = menuNode.Tag as UserActionGroup;

            Menu result;
            var existingMenu = (Menu)group.Definition;
            if (existingMenu != null)
                result = new Menu(existingMenu.Name, existingMenu.Caption);
            else
                result = new Menu(group.Name, group.Caption);

            result.Visible = menuNode.IsChecked;
            IList<MenuItem> items = this.GetMenuItems(menuNode);
            result.Items.AddRange(items);
            return result;
        }

        /// <summary>
        /// Keeps the tree order and maps each child by its tag type: separators and commands take
        /// visibility from the check box, nested groups recurse through GetMenu, and nodes with any
        /// other tag are skipped. Example: a checked node tagged with a UserActionItem named Save
        /// becomes MenuCommandItem(Save, its caption, true).
        /// </summary>
        private IList<MenuItem> GetMenuItems(FastTreeNode menuNode)
        {
            List<MenuItem> items = new List<MenuItem>();
            foreach(FastTreeNode node in menuNode.Nodes)
            {
                UserActionSeparator valueSeparator = node.Tag as UserActionSeparator;
                if (valueSeparator != null)
                {
                    MenuSeparator separator = new MenuSeparator();
                    separator.Visible = node.IsChecked;
                    items.Add(separator);
                }
                else
                {
                    UserActionGroup subMenu = node.Tag as UserActionGroup;
                    if (subMenu != null)
                    {
                        items.Add(GetMenu(node));
                    }
                    else
                    {
                        UserActionItem commandItem = node.Tag as UserActionItem;
                        if (commandItem != null)
                        {
                            MenuCommandItem item = new MenuCommandItem(commandItem.Name, commandItem.Caption, node.IsChecked);
                            items.Add(item);
                        }
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Adds a separator node through the base class's AddItemNode.
        /// </summary>
        private void addSeparatorMenuItem_Click(object sender, EventArgs e)
        {
            FastTreeNode newNode = CreateItemNode(new UserActionSeparator());
            AddItemNode(newNode);
        }

        protected override GarreTix.Controls.BetterToolbars.Menu.BetterContextMenu GetAddingContextMenu()
        {
            return this.addSpecialContextMenu;
        }

        /// <summary>
        /// A null name from the input box adds nothing. Otherwise the name serves as both group
        /// name and caption, and the new Submenu group goes at the root, so it is saved as a
        /// top-level menu.
        /// </summary>
        private void addTopMenuMenuItem_Click(object sender, EventArgs e)
        {
            string name = InputForm.ShowLocalizedInputBox(this.ParentForm, this, "NewSubmenu", "NewSubmenuText");
            if (name != null)
            {
                FastTreeNode node = CreateGroupNode(new UserActionGroup(UserActionGroupType.Submenu, name, name));
                AddNodeToUserDefinitionTree(node);
            }
        }

        /// <summary>
        /// Command items and separators may only be placed under Submenu groups.
        /// </summary>
        protected override bool CanBeParentOfItem(UserActionGroup group)
        {
            return group.Type == UserActionGroupType.Submenu;
        }

        /// <summary>
        /// Acts only when the selection lies within a submenu. The new Submenu group is added under
        /// the group that GetSelectedSubMenu finds, so it is saved as a nested menu.
        /// </summary>
        private void addSubMenuMenuItem_Click(object sender, EventArgs e)
        {
            FastTreeNode topMenuNode = GetSelectedSubMenu();
            if (topMenuNode != null)
            {
                string name = InputForm.ShowLocalizedInputBox(this.ParentForm, this, "NewTopMenu", "NewTopMenuText");
                if (name != null)
                {
                    FastTreeNode node = CreateGroupNode(new UserActionGroup(UserActionGroupType.Submenu, name, name));
                    AddNodeToUserDefinitionTree(topMenuNode, node);
                }
            }
        }

        /// <summary>
        /// Returns null when nothing is selected. Otherwise it returns the Submenu group node that
        /// the base class's GetParentGroup finds from the selection.
        /// </summary>
        protected FastTreeNode GetSelectedSubMenu()
        {
            if (this.currentActionsTree.SelectedNode == null)
                return null;

            return GetParentGroup(this.currentActionsTree.SelectedNode, UserActionGroupType.Submenu);
        }
    }
}
