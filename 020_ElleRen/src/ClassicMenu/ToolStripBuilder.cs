/*
 * Turns one named top-level Menu of a ClassicMenuDefinition into WinForms ToolStrip items. BuildTo
 * walks that menu: command items become buttons, separators stay separators, submenus become
 * drop-down or split buttons filled with menu items, and context parts are not built. Each control
 * is tagged with a StaticItem, and commands that fail the catalog, visibility or feature checks
 * are left out. Items whose action has a state updater are recorded per listening event in
 * ActiveToolStripStateUpdatables, and all texts are localized in one pass after building.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Extensions;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Definition.RibbonDefinition;
using ElleRen.Forms;
using ElleRen.RibbonDefinition;
using ElleRen.RibbonDefinition.StateUpdaters;
using ElleRen.Themes;
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.ClassicMenu
{
    public class ToolStripBuilder
    {
        /// <summary>
        /// When set, this replaces ClassicMenuBuilder.Item_Click as the click handler on every
        /// command item built afterwards.
        /// </summary>
        public EventHandler ItemClickEventHandler { get; set; }
        public Dictionary<IStateChangingEvent, List<ToolStripItem>> ActiveToolStripStateUpdatables { get { return activeToolStripStateUpdatables; } }
        /// <summary>
        /// Replaced by a new dictionary on each BuildTo, so a reference taken from the property
        /// before a call keeps the earlier build's entries.
        /// </summary>
        private Dictionary<IStateChangingEvent, List<ToolStripItem>> activeToolStripStateUpdatables = new Dictionary<IStateChangingEvent, List<ToolStripItem>>();
        private ClassicMenuDefinition menuDefinition;
        /// <summary>
        /// Set by BuildTo and copied into every StaticItem tag it creates.
        /// </summary>
        private IApplicationCommandProcessorProvider provider;

        public ToolStripBuilder(ClassicMenuDefinition menuDefinition)
        {
            this.menuDefinition = menuDefinition;
        }

        public void BuildTo(IApplicationCommandProcessorProvider provider, ToolStrip toolStrip, string toolstripName)
        {
            this.provider = provider;
            activeToolStripStateUpdatables = new Dictionary<IStateChangingEvent, List<ToolStripItem>>();
            // toolstripName must match a top-level menu's Name. With no match, toolstripMenu is
            // null and reading its Items throws.
            var toolstripMenu = menuDefinition.Menus.FirstOrDefault(x => x.Name == toolstripName);
            foreach (var menuItem in toolstripMenu.Items)
            {
                if (menuItem is MenuCommandItem)
                {
                    var items = BuildButtons(null, (MenuCommandItem)menuItem, false);
                    if (items != null)
                        toolStrip.Items.AddRange(items);
                }
                else if (menuItem is MenuSeparator)
                {
                    toolStrip.Items.Add(new ToolStripSeparator());
                }
                else if (menuItem is Menu)
                {
                    toolStrip.Items.Add(CreateDropDownMenu((Menu)menuItem));
                }
            }

            // Runs over all of toolStrip.Items, including items that were already present before
            // this call.
            Localize(toolStrip.Items);
        }
        private ToolStripDropDownItem CreateDropDownMenu(Menu menu)
        {
            UIActionDefinition definition = null;
            ToolStripDropDownItem item;
            // A menu with a command becomes a split button that takes its icon and state updater
            // from the catalog entry. Without a command it becomes a plain drop-down button with
            // no definition.
            if (menu.Command != null)
            {
                definition = UIActionCatalog.Default.Get(menu.Command);
                item = new ToolStripSplitButton();
            }
            else item = new ToolStripDropDownButton();
            item.DropDownOpening += ClassicMenuBuilder.ClassicMenu_DropDownOpening;
            // Text starts as the menu name, not its caption, and Localize later uses it as the
            // lookup key.
            item.Text = menu.Name;
            item.Tag = new StaticItem(provider, definition, menu.Name, false);
            if (definition != null)
            {
                item.Image = definition.Icon;
                RegisterStateUpdater(item, definition.StateUpdater);
            }
            // Shows the image only when the catalog supplied an icon and text otherwise, so a
            // plain drop-down button always shows text.
            item.DisplayStyle = item.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image;
            // Only command items and separators are added; nested menus and context parts inside
            // the drop-down are skipped.
            foreach (var menuItem in menu.Items)
            {
                if (menuItem is MenuCommandItem)
                {
                    var items = BuildMenuItems(null, (MenuCommandItem)menuItem, false);
                    if (items != null)
                        item.DropDownItems.AddRange(items);
                }
                else if (menuItem is MenuSeparator)
                {
                    item.DropDownItems.Add(new ToolStripSeparator());
                }
            }
            // For a split button, a child whose definition Name equals menu.Command becomes the
            // DefaultItem, and its state updater is registered here because BuildMenuItems
            // registers none. With no such child, the button click falls back to
            // ClassicMenuBuilder.Item_Click. An empty split button gets neither.
            if (item is ToolStripSplitButton && item.DropDownItems.Count > 0)
            {
                // OfType<ToolStripDropDownItem> keeps the ToolStripMenuItem entries and drops the
                // separators.
                var defaultItem = item.DropDownItems.OfType<ToolStripDropDownItem>().Where(x => (x.Tag is StaticItem) && ((StaticItem)x.Tag).Definition != null && ((StaticItem)x.Tag).Definition.Name == menu.Command).FirstOrDefault();
                if (defaultItem == null)
                {
                    ((ToolStripSplitButton)item).ButtonClick += ClassicMenuBuilder.Item_Click;
                }
                else
                {
                    ((ToolStripSplitButton)item).DefaultItem = defaultItem;
                    if (defaultItem.Tag is StaticItem)
                        RegisterStateUpdater(defaultItem, ((StaticItem)defaultItem.Tag).Definition.StateUpdater);
                }
            }

            return item;
        }

        /// <summary>
        /// Builds the drop-down entry for one command. It returns null when the catalog has no
        /// action for the name, the item is hidden, or the action's feature is not available, with
        /// ApplicationFeature.none counting as always available. Otherwise it returns one
        /// ToolStripMenuItem, or two entries when the action has an ItemsProvider; no state updater
        /// is registered.
        /// </summary>
        private ToolStripItem[] BuildMenuItems(ToolStripItem parent, MenuCommandItem menuCommandItem, bool isDynamicContextPartOwner)
        {
            var definition = UIActionCatalog.Default.Get(menuCommandItem.Name);
            if (definition == null) return null;
            if (!menuCommandItem.Visible) return null;
            if (definition.Feature != ApplicationFeature.none && !ApplicationInfo.IsAvailableFeature(definition.Feature))
                return null;

            var result = new List<ToolStripItem>();

            var item = new ToolStripMenuItem(menuCommandItem.Caption);
            result.Add(item);
            item.Image = definition.Icon;
            item.CheckOnClick = definition.Checkable;
            item.Tag = new StaticItem(provider, definition, menuCommandItem.Name, isDynamicContextPartOwner);
            if (ItemClickEventHandler == null)
                item.Click += ClassicMenuBuilder.Item_Click;
            else item.Click += ItemClickEventHandler;

            // With an ItemsProvider, the command item itself is hidden and followed by a separator
            // tagged with a DynamicItem pointing back to it. The result is then [hidden menu item,
            // separator with Tag = DynamicItem(item, null)].
            if (definition.ItemsProvider != null)
            {
                item.Visible = false;
                result.Add(new ToolStripSeparator() { Tag = new DynamicItem(item, null) });
            }
            return result.ToArray();
        }
        /// <summary>
        /// Adds the item to the list for every event the updater listens to, creating each list on
        /// first use. A null updater adds nothing, and registering the same item twice lists it
        /// twice.
        /// </summary>
        private void RegisterStateUpdater(ToolStripItem item, IUIActionStateUpdater stateUpdater)
        {
            if (stateUpdater != null)
            {
                foreach (var evt in stateUpdater.ListeningEvents)
                {
                    if (!activeToolStripStateUpdatables.ContainsKey(evt))
                    {
                        activeToolStripStateUpdatables.Add(evt, new List<ToolStripItem>());
                    }
                    activeToolStripStateUpdatables[evt].Add(item);
                }
            }
        }

        private void Localize(ToolStripItemCollection menuItems)
        {
            var itemLocalizer = Localizer.Instance.GetSpecializedLocalizer("Ribbon", "Items");
            var menuLocalizer = Localizer.Instance.GetSpecializedLocalizer("Menu", "Menus");

            LocalizeMenuItems(menuLocalizer, itemLocalizer, menuItems);
        }

        /// <summary>
        /// An entry with at least one drop-down child is looked up with the menu localizer and
        /// recursed into. Every other entry, including an empty drop-down button, uses the item
        /// localizer. The entry's current Text is the lookup key.
        /// </summary>
        private void LocalizeMenuItems(SpecializedLocalizer menuLocalizer, SpecializedLocalizer itemLocalizer, ToolStripItemCollection items)
        {
            foreach (var menuItem in items.OfType<ToolStripItem>())
            {
                var dd = menuItem as ToolStripDropDownItem;
                if (dd != null && dd.DropDownItems != null && dd.DropDownItems.Count > 0)
                {
                    var dropDownMenuItem = (ToolStripDropDownItem)menuItem;
                    menuItem.Text = menuLocalizer.Get(menuItem.Text, true);
                    LocalizeMenuItems(menuLocalizer, itemLocalizer, dropDownMenuItem.DropDownItems);
                }
                else
                {
                    menuItem.Text = itemLocalizer.Get(menuItem.Text, true);
                }
            }
        }

        /// <summary>
        /// Applies the same checks and placeholder handling as BuildMenuItems, but builds a
        /// ToolStripButton for the strip itself and shows only the icon when one exists. It also
        /// registers the action's state updater, even for a button hidden because of an
        /// ItemsProvider.
        /// </summary>
        private ToolStripItem[] BuildButtons(ToolStripItem parent, MenuCommandItem menuCommandItem, bool isDynamicContextPartOwner)
        {
            var definition = UIActionCatalog.Default.Get(menuCommandItem.Name);
            if (definition == null) return null;
            if (!menuCommandItem.Visible) return null;
            if (definition.Feature != ApplicationFeature.none && !ApplicationInfo.IsAvailableFeature(definition.Feature))
                return null;

            var result = new List<ToolStripItem>();

            var item = new ToolStripButton(menuCommandItem.Caption);
            result.Add(item);
            if (definition.Icon == null)
                item.DisplayStyle = ToolStripItemDisplayStyle.Text;
            else item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            item.Image = definition.Icon;
            item.CheckOnClick = definition.Checkable;
            item.Tag = new StaticItem(provider, definition, menuCommandItem.Name, isDynamicContextPartOwner);
            if (ItemClickEventHandler == null)
                item.Click += ClassicMenuBuilder.Item_Click;
            else item.Click += ItemClickEventHandler;

            if (definition.ItemsProvider != null)
            {
                item.Visible = false;
                result.Add(new ToolStripSeparator() { Tag = new DynamicItem(item, null) });
            }
            RegisterStateUpdater(item, definition.StateUpdater);
            return result.ToArray();
        }
    }
}
