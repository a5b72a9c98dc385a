/*
 * Converts a ClassicMenuDefinition into the UserActionGroup tree that the menu editor shows. Load
 * creates a root group named All and adds one Submenu group per top-level Menu. LoadItems then
 * recurses through each menu's items, turning separators, command items and nested menus into
 * matching user-action objects. Command items and nested submenus are linked to their
 * UIActionDefinition from UIActionCatalog.Default when one is found, which supplies their icon.
 */
using System.Collections.Generic;
using GarreTix.Controls.FastTree;
using ElleRen.RibbonDefinition;
using System.Windows.Forms;
using System;
using GarreTix.Ribbon.ClassicMenu;
using Menu = GarreTix.Ribbon.ClassicMenu.Menu;
using MenuItem = GarreTix.Ribbon.ClassicMenu.MenuItem;

namespace ElleRen.Dialogs.Settings.UserActions
{
    public class MenuUserActionLoader
    {
        private ClassicMenuDefinition menuDefinition;

        public MenuUserActionLoader(ClassicMenuDefinition menuDefinition)
        {
            this.menuDefinition = menuDefinition;
        }

        public UserActionGroup Load()
        {
            UserActionGroup result = new UserActionGroup(UserActionGroupType.Uknown, "All", "All");
            this.LoadMenus(result, menuDefinition.Menus);
            return result;
        }

        private void LoadMenus(UserActionGroup result, List<Menu> menus)
        {
            foreach (Menu menu in menus)
            {
                // The Menu itself is passed in as the group's definition.
                // MenuEditorControl.GetMenu later reads it back to keep the original Name and
                // Caption.
                UserActionGroup g = new UserActionGroup(UserActionGroupType.Submenu, menu.Name, menu.Caption, menu);
                g.Command = menu.Command;
                g.Visible = menu.Visible;
                result.Items.Add(g);

                LoadItems(g, menu);
            }
        }

        private void LoadItems(UserActionGroup parent, Menu parentMenu)
        {
            // Item order is kept. Items that are not a separator, a command item or a menu are
            // skipped.
            foreach (MenuItem menuItem in parentMenu.Items)
            {
                if (menuItem is MenuSeparator)
                    parent.Items.Add(new UserActionSeparator());
                else
                {
                    MenuCommandItem commandItem = menuItem as MenuCommandItem;
                    if (commandItem != null)
                    {
                        // A name missing from the catalog leaves Icon and Action null, but the
                        // item is still added.
                        var def = UIActionCatalog.Default.Get(commandItem.Name);
                        parent.Items.Add(new UserActionItem()
                        {
                            Name = commandItem.Name,
                            Caption = commandItem.Caption,
                            Icon = def == null ? null : def.Icon,
                            Visible = commandItem.Visible,
                            Action = def
                        });
                    }
                    else
                    {
                        Menu submenu = menuItem as Menu;
                        if (submenu != null)
                        {
                            UIActionDefinition def = null;
                            // Only submenus with a Command are looked up. A submenu without a
                            // Command, or with no catalog match, gets no icon or action.
                            if (submenu.Command != null)
                            {
                                def = UIActionCatalog.Default.Get(submenu.Command);
                            }
                            UserActionGroup g = new UserActionGroup(UserActionGroupType.Submenu, menuItem.Name, menuItem.Caption, menuItem);
                            if (def != null)
                            {
                                g.Icon = def.Icon;
                                g.Action = def;
                            }
                            g.Command = submenu.Command;
                            g.Visible = menuItem.Visible;
                            parent.Items.Add(g);

                            LoadItems(g, submenu);
                        }
                    }
                }
            }
        }
    }
}
