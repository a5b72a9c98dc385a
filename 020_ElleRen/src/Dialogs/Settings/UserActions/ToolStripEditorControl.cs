/*
 * Edits toolbars with the same tree model as the classic menu editor. Toolbars are stored as a
 * ClassicMenuDefinition, loaded from ApplicationToolbars and saved to the user toolbars file. Each
 * top-level Submenu group is a toolbar, and drop-downs are nested Submenu groups whose Command is
 * kept on save. MenuUserActionLoader, shared by both editors, turns a ClassicMenuDefinition into
 * the UserActionGroup tree. Command items and drop-down commands are looked up in
 * UIActionCatalog.Default to attach an icon and action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Controls.Binders;
using GarreTix.Controls.FastTree;
using GarreTix.Controls.CommonDialogs;
using ElleRen.Core;
using ElleRen.ClassicMenu;
using ElleRen.RibbonDefinition;
using GarreTix.Controls;
using Menu = ElleRen.ClassicMenu.Menu;
using MenuItem = ElleRen.ClassicMenu.MenuItem;

namespace ElleRen.Dialogs.Settings.UserActions
{
	public partial class ToolStripEditorControl : UserActionEditorControl
	{
		public ToolStripEditorControl()
		{
			InitializeComponent();

			addSpecialContextMenuStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
		}

		protected override UserActionGroup LoadUserDefinitnion()
		{
			// Toolbars go through the menu loader because they share the ClassicMenuDefinition
			// format.
			var loader = new MenuUserActionLoader(ApplicationToolbars.Load(MainForm));
			return loader.Load();
		}

		protected override UserActionGroup LoadDefaultDefinition()
		{
			var loader = new MenuUserActionLoader(ApplicationToolbars.LoadDefault());
			return loader.Load();
		}

		protected override void SaveResetToDefaults()
		{
			// Base reset runs first, then the toolbars are reset.
			base.SaveResetToDefaults();
			ApplicationToolbars.ResetToDefaults();
		}

		protected override void SaveDefinition()
		{
			// Base save runs first, then the toolbars are rebuilt from the tree and written to the
			// user toolbars file.
			base.SaveDefinition();

			var menuDefinition = GetCurrentMenuDefinition();
			var saver = new ClassicMenuDefinitionSaver(ApplicationPaths.Instance.UserToolbarsFileName);
			saver.Save(menuDefinition);
		}

		private ClassicMenuDefinition GetCurrentMenuDefinition()
		{
			var menuDef = new ClassicMenuDefinition();

			menuDef.Menus.AddRange(GetMenus(currentActionsTree));

			return menuDef;
		}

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
			// Unlike the menu editor, the group's Command is copied, so a drop-down keeps its
			// command through a save.
			result.Command = group.Command;
			result.Visible = menuNode.IsChecked;

			var items = GetMenuItems(menuNode);
			result.Items.AddRange(items);

			return result;
		}

		/// <summary>
		/// Same Tag dispatch as the menu editor: separator, then nested group, then command item;
		/// other tags are skipped.
		/// </summary>
		private IList<MenuItem> GetMenuItems(FastTreeNode menuNode)
		{
			var result = new List<MenuItem>();
			foreach (FastTreeNode node in menuNode.Nodes)
			{
				if(node.Tag as UserActionSeparator != null)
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

		protected override bool CanBeParentOfItem(UserActionGroup group)
		{
			// Only Submenu groups, meaning toolbars and drop-downs, accept child items.
			return group.Type == UserActionGroupType.Submenu;
		}

		private void addSubMenuToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		protected FastTreeNode GetSelectedSubMenu()
		{
			if (currentActionsTree.SelectedNode == null)
				return null;

			return GetParentGroup(currentActionsTree.SelectedNode, UserActionGroupType.Submenu);
		}

		private void addDropDownToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A drop-down needs a selection inside a Submenu group. It is appended as a Submenu
			// group under that group, and a cancelled name adds nothing.
			var group = GetSelectedSubMenu();
			if(group != null)
			{
				string name = InputForm.ShowLocalizedInputBox(ParentForm, this, "NewDropDown", "NewDropDownText");
				if (name == null)
					return;

				FastTreeNode node = CreateGroupNode(new UserActionGroup(UserActionGroupType.Submenu, name, name, null));
				AddNodeToUserDefinitionTree(group, node);
			}
		}
	}

	/// <summary>
	/// Converts a ClassicMenuDefinition into the UserActionGroup tree that the editors display and
	/// edit.
	/// </summary>
	public class MenuUserActionLoader
	{
		private ClassicMenuDefinition menuDefinition;

		public MenuUserActionLoader(ClassicMenuDefinition menuDefinition)
		{
			this.menuDefinition = menuDefinition;
		}

		public UserActionGroup Load()
		{
			// The root has type Uknown and no definition. Its direct children are the top-level
			// menus or toolbars.
			var result = new UserActionGroup(UserActionGroupType.Uknown, "All", "All", null);
			LoadMenus(result, menuDefinition.Menus);

			return result;
		}

		private void LoadMenus(UserActionGroup result, List<Menu> menus)
		{
			foreach(var menu in menus)
			{
				// Each menu is kept as the group's Definition so that GetMenu can reuse its name
				// and caption on save.
				var groupAction = new UserActionGroup(UserActionGroupType.Submenu, menu.Name, menu.Caption, menu);
				groupAction.Command = menu.Command;
				groupAction.Visible = menu.Visible;
				result.Items.Add(groupAction);
				LoadItems(groupAction, menu);
			}
		}

		/// <summary>
		/// Items are matched by runtime type in order: MenuSeparator, MenuCommandItem, Menu.
		/// Anything else is ignored.
		/// </summary>
		private void LoadItems(UserActionGroup parent, Menu parentMenu)
		{
			foreach (var loadedItem in parentMenu.Items)
			{
				if (loadedItem as MenuSeparator != null)
				{
					parent.Items.Add(new UserActionSeparator());
				}
				else if (loadedItem as MenuCommandItem != null)
				{
					var miItem = (MenuCommandItem)loadedItem;
					// When the catalog has no entry, Icon and Action stay null but the item is
					// still added under its saved name and caption.
					var def = UIActionCatalog.Default.Get(miItem.Name);

					parent.Items.Add(new UserActionItem()
						{
							Name = miItem.Name,
							Caption = miItem.Caption,
							Icon = def == null ? null : def.Icon,
							Visible = miItem.Visible,
							Action = def
						});
				}
				else if (loadedItem as Menu != null)
				{
					var miItem = (Menu)loadedItem;
					UIActionDefinition uiActionDef = null;
					// A nested menu gets an icon and action only when it has a Command that the
					// catalog knows.
					if(miItem.Command != null)
					{
						uiActionDef = UIActionCatalog.Default.Get(miItem.Command);
					}

					var item = new UserActionGroup(UserActionGroupType.Submenu, loadedItem.Name, loadedItem.Caption, loadedItem);
					if (uiActionDef != null)
					{
						item.Icon = uiActionDef.Icon;
						item.Action = uiActionDef;
					}

					item.Command = miItem.Command;
					item.Visible = loadedItem.Visible;
					parent.Items.Add(item);
					// Recurses so drop-downs of any depth are loaded.
					LoadItems(item, (Menu)loadedItem);
				}
			}
		}
	}
}
