/*
 * Edits the classic main menu as a tree of user actions. The user's saved menu or the default one
 * is turned into a UserActionGroup hierarchy by MenuUserActionLoader and shown in
 * currentActionsTree. The add context menu creates top-level menus, nested submenus and
 * separators. On save, the tree is walked back into a ClassicMenuDefinition and written to the
 * user classic menu file. Each tree node carries its UserActionGroup, UserActionItem or
 * UserActionSeparator in Tag, and a node's check state becomes the saved Visible flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Controls.Binders;
using GarreTix.Controls.FastTree;
using ElleRen.Core;
using ElleRen.ClassicMenu;
using GarreTix.Controls;
using GarreTix.Controls.CommonDialogs;
using Menu = ElleRen.ClassicMenu.Menu;
using MenuItem = ElleRen.ClassicMenu.MenuItem;

namespace ElleRen.Dialogs.Settings.UserActions
{
	public partial class MenuEditorControl : UserActionEditorControl
	{
		public MenuEditorControl()
		{
			InitializeComponent();

			// Draws the add context menu with the application's default tool strip renderer.
			addSpecialContextMenuStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
		}

		protected override UserActionGroup LoadUserDefinitnion()
		{
			// Reads the current classic menu for MainForm and converts it into a group tree rooted
			// at an "All" group.
			var loader = new MenuUserActionLoader(ApplicationClassicMenu.Load(MainForm));
			return loader.Load();
		}

		protected override UserActionGroup LoadDefaultDefinition()
		{
			var loader = new MenuUserActionLoader(ApplicationClassicMenu.LoadDefault());
			return loader.Load();
		}

		protected override void SaveResetToDefaults()
		{
			// Base reset runs first, then the classic menu itself is reset.
			base.SaveResetToDefaults();
			ApplicationClassicMenu.ResetToDefaults();
		}

		protected override void SaveDefinition()
		{
			// Base save runs first, then the menu is rebuilt from the tree and written to the user
			// classic menu file.
			base.SaveDefinition();

			var menuDefinition = GetCurrentMenuDefinition();
			var saver = new ClassicMenuDefinitionSaver(ApplicationPaths.Instance.UserClassicMenuFileName);
			saver.Save(menuDefinition);
		}

		private ClassicMenuDefinition GetCurrentMenuDefinition()
		{
			var menuDef = new ClassicMenuDefinition();

			menuDef.Menus.AddRange(GetMenus(currentActionsTree));

			return menuDef;
		}

		/// <summary>
		/// Only root nodes whose group type is Submenu become menus, so other root nodes are left
		/// out of the saved definition.
		/// </summary>
		private IList<Menu> GetMenus(GarreTix.Controls.FastTree.FastTree tree)
		{
			var result = new List<Menu>();
			foreach(FastTreeNode node in tree.Nodes)
			{
				if( ((node.Tag as UserActionGroup).Type == UserActionGroupType.Submenu))
				{
					result.Add(GetMenu(node));
				}
			}

			return result;
		}

		/// <summary>
		/// Name and caption come from the Menu the group was loaded from when Definition is set.
		/// Otherwise they come from the group, as for menus added here with a null definition.
		/// Children are converted recursively through GetMenuItems.
		/// </summary>
		private Menu GetMenu(FastTreeNode menuNode)
		{
			var group = menuNode.Tag as UserActionGroup;
			Menu result;
			Menu oldMenu = (Menu)group.Definition;
			if (oldMenu == null)
			{
				result = new Menu(group.Name, group.Caption);
			}
			else
			{
				result = new Menu(oldMenu.Name, oldMenu.Caption);
			}
			result.Visible = menuNode.IsChecked;
			var items = GetMenuItems(menuNode);
			result.Items.AddRange(items);

			return result;
		}

		/// <summary>
		/// Dispatches on the Tag type in order: separator, group (recursing into GetMenu), then
		/// command item. Nodes with any other Tag are skipped.
		/// </summary>
		private IList<MenuItem> GetMenuItems(FastTreeNode menuNode)
		{
			var result = new List<MenuItem>();
			foreach (FastTreeNode node in menuNode.Nodes)
			{
				if (node.Tag as UserActionSeparator != null)
				{
					var separator = new MenuSeparator();
					separator.Visible = node.IsChecked;
					result.Add(separator);
				}
				else if ((node.Tag as UserActionGroup) != null)
				{
					result.Add(GetMenu(node));
				}
				else
				{
					var item = node.Tag as UserActionItem;
					if (item != null)
					{
						var menuItem = new MenuCommandItem(item.Name, item.Caption, node.IsChecked);
						result.Add(menuItem);
					}
				}
			}

			return result;
		}

		private void addSeparatorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var node = CreateItemNode(new UserActionSeparator());
			AddItemNode(node);
		}

		protected override ContextMenuStrip GetAddingContextMenu()
		{
			return addSpecialContextMenuStrip;
		}

		private void addTopMenuToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A cancelled input box returns null and nothing is added. The entered text serves as
			// both name and caption.
			string name = InputForm.ShowLocalizedInputBox(ParentForm, this, "NewSubmenu", "NewSubmenuText");
			if (name == null)
				return;

			FastTreeNode node = CreateGroupNode(new UserActionGroup(UserActionGroupType.Submenu, name, name, null));
			AddNodeToUserDefinitionTree(node);
		}

		/// <summary>
		/// Only Submenu groups accept child items.
		/// </summary>
		protected override bool CanBeParentOfItem(UserActionGroup group)
		{
			return group.Type == UserActionGroupType.Submenu;
		}

		private void addSubMenuToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Nothing is added unless the selection lies within a submenu. The new submenu is then
			// appended under that group.
			var group = GetSelectedSubMenu();
			if(group != null)
			{
				string name = InputForm.ShowLocalizedInputBox(ParentForm, this, "NewTopMenu", "NewTopMenuText");
				if (name == null)
					return;

				FastTreeNode node = CreateGroupNode(new UserActionGroup(UserActionGroupType.Submenu, name, name, null));
				AddNodeToUserDefinitionTree(group, node);
			}
		}

		protected FastTreeNode GetSelectedSubMenu()
		{
			// With no selection there is no target group, so null is returned before
			// GetParentGroup is asked.
			if (currentActionsTree.SelectedNode == null)
				return null;

			return GetParentGroup(currentActionsTree.SelectedNode, UserActionGroupType.Submenu);
		}
	}
}
