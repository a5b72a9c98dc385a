/*
 * Turns a classic menu definition, made of named Menu models that hold separators, command items,
 * submenus and context parts, into Item trees for a context menu or a menu bar. Command items are
 * looked up in UIActionCatalog, tagged with StaticItem data that carries the builder's provider,
 * and wired to click and paint handlers. When a menu or drop-down opens, static handlers clear
 * items added on the previous opening and expand context parts into menus that match the current
 * element or field. They then insert items from action item providers and re-evaluate visibility,
 * checked state, captions and enabled state against the application command processor.
 * Localization and then mnemonic assignment run after every build, and BuildTo must set the
 * provider before any tags are created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Common.Utils;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Localization;
using GarreTix.Ribbon.ClassicMenu;

using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.RibbonDefinition;
using Menu = GarreTix.Ribbon.ClassicMenu.Menu;

namespace ElleRen.ClassicMenu
{
    /// <summary>
    /// Creates a menu based on classic menu data.
    /// </summary>
    public class ClassicMenuBuilder
    {
        #region Constants

        /// <summary>
        /// Tag value of the separator that is added to a built submenu when it is not a group.
        /// ClearDynamicItems finds these separators through Equals on the tag and removes them, and
        /// the drop-down handler adds one back if the drop-down ends up empty.
        /// </summary>
        private const string SubMenuPlaceholder = nameof(SubMenuPlaceholder);

        #endregion Constants

        #region Fields

        /// <summary>
        /// Source of all named menus. It is used to resolve Menu.Reference and is handed to
        /// ContextPartItem tags, so context parts can later be expanded from the same definition.
        /// </summary>
        private readonly ClassicMenuDefinition menuDefinition;
        private readonly HashSet<ToolStripMenuItem> dropDownMenuItems = new HashSet<ToolStripMenuItem>();

        /// <summary>
        /// Set by each BuildTo call, or directly on the temporary builder in AddContextItems, and
        /// captured in every StaticItem and ContextPartItem created afterwards; ClassicMenu_Opening
        /// also reads it.
        /// </summary>
        private IApplicationCommandProcessorProvider provider;
        #endregion Fields
        
        #region Properties

        /// <summary>
        /// Whether to include menu items for disabled <see cref="ApplicationFeature"/>s or not.
        /// </summary>
        public bool IncludeItemsForDisabledFeatures { get; set; }

        /// <summary>
        /// The size of menu icons in pixels.
        /// </summary>
        public int IconSize { get; set; } = 16;

        /// <summary>
        /// When set, it replaces Item_Click for command items built by this instance and is passed
        /// into ContextPartItem tags. Items created from item providers always use Item_Click.
        /// </summary>
        public ItemEventHandler ItemClickEventHandler { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Provider for shortcut keys.
        /// </summary>
        public ShortcutKeysManager ShortcutKeysManager { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Initializes a new <see cref="ClassicMenuBuilder"/> instance.
        /// </summary>
        /// <param name="menuDefinition">Classic menu definition for the actual UI state.</param>
        public ClassicMenuBuilder(ClassicMenuDefinition menuDefinition)
        {
            this.menuDefinition = menuDefinition;
        }

        /// <summary>
        /// Initializes a new <see cref="ClassicMenuBuilder"/> instance.
        /// </summary>
        /// <param name="menu">Root menu model.</param>
        public ClassicMenuBuilder(Menu menu) :
            this(new ClassicMenuDefinition())
        {
            // Wraps the single menu in a fresh definition, so the context-menu BuildTo finds it
            // only when contextMenuName equals this menu's Name.
            menuDefinition.Menus.Add(menu);
        }

        /// <summary>
        /// Builds menu items to the specified <see cref="BetterContextMenu"/> instance.
        /// </summary>
        /// <param name="provider">Command contextProvider.</param>
        /// <param name="menuStrip">A target context menu to build.</param>
        /// <param name="contextMenuName">Name of the menu model to build.</param>
        public void BuildTo(IApplicationCommandProcessorProvider provider, BetterContextMenu menuStrip, string contextMenuName)
        {
            // Must be stored before any building, because the tag constructors below read this
            // field.
            this.provider = provider;
            
            // Only the first menu with a matching name is used. When none matches, the strip is
            // left untouched and no opening handlers are attached.
            var menu = menuDefinition.Menus.FirstOrDefault(x => x.Name == contextMenuName);

            if (menu is null) 
                return;

            var items = new List<Item>();

            foreach (var menuItem in menu.Items)
            {
                // A separator is kept only after at least one item and never right after another
                // separator; any trailing one is removed after the loop. For example, the sequence
                // Sep, A, Sep, Sep, B, Sep yields A, Sep, B.
                if (menuItem is MenuSeparator && items.Count > 0 && items.LastOrDefault() is not SeparatorItem)
                {
                    items.Add(new SeparatorItem());
                }
                else if (menuItem is MenuCommandItem cmd)
                {
                    // Returns null for an unknown or invisible action, an empty list when its
                    // features are unavailable and IncludeItemsForDisabledFeatures is false, and
                    // two items when the action has an items provider.
                    var menuItems = BuildMenuItems(null, cmd, false);

                    if (menuItems is not null && menuItems.Count > 0)
                        items.AddRange(menuItems);
                }
                else if (menuItem is Menu submenu)
                {
                    var ddItem = BuildSubMenu(null, submenu, false);

                    if (ddItem is not null && ddItem.Items.Count > 0)
                        items.Add(ddItem);
                }
                else if (menuItem is ContextPart cp)
                {
                    // Context parts are always added as hidden placeholders; their content is
                    // produced only when a drop-down opens.
                    var ddItem = BuildContextPartItem(null, cp);

                    if (ddItem is not null)
                        items.Add(ddItem);
                }
            }

            if (items.LastOrDefault() is SeparatorItem)
            {
                items.RemoveAt(items.Count - 1);
            }

            // Replaces the whole root of the context menu with a new unnamed item, so earlier
            // items on this strip are dropped.
            menuStrip.Menu = new Item(string.Empty, items);

            // Removing before adding keeps a single subscription when BuildTo runs more than once
            // on the same strip.
            menuStrip.Opening -= ClassicMenu_Opening;
            menuStrip.Opening += ClassicMenu_Opening;
            menuStrip.SubMenuOpening -= ClassicMenu_DropDownOpening;
            menuStrip.SubMenuOpening += ClassicMenu_DropDownOpening;

            
            // Localization must come first, because it overwrites every caption; mnemonics set
            // before it would be lost.
            Localize(menuStrip.Menu.Items);
            SetMnemonics(menuStrip.Menu.Items);
        }

        /// <summary>
        /// Refreshes item states each time the context menu opens, unless the menu evaluates states
        /// lazily. It uses this builder's provider field, so it reflects the most recent BuildTo
        /// call.
        /// </summary>
        private void ClassicMenu_Opening(object sender, EventArgs e)
        {
            if (sender is BetterContextMenu contextMenu)
            {
                var dpi = (sender as Control)?.DeviceDpi ?? 96; // 96 is default dpi

                if (!contextMenu.LazyStatusEvaluating)
                {
                    var items = contextMenu.Menu.EnumerateAllSubItems();

                    // The true flag means that group items in this sequence also get their direct
                    // children updated, one level deeper.
                    UpdateStates(provider, items, true);
                }
            }
        }

        /// <summary>
        /// Builds menu items to the specified <see cref="BetterMenuBar"/> instance.
        /// </summary>
        /// <param name="provider">Command contextProvider.</param>
        /// <param name="menuStrip">A target context menu to build.</param>
        public void BuildTo(IApplicationCommandProcessorProvider provider, BetterMenuBar menuStrip)
        {
            // The menu bar gets no Opening handler; states are refreshed only by the drop-down
            // handler when a submenu opens.
            this.provider = provider;

            menuStrip.SubMenuOpening -= ClassicMenu_DropDownOpening;
            menuStrip.SubMenuOpening += ClassicMenu_DropDownOpening;

            // Every menu in the definition becomes a top-level entry, unless it is invisible or
            // ends up with no children.
            foreach (var menu in menuDefinition.Menus)
            {
                var item = BuildSubMenu(null, menu, false);

                if (item is not null && item.Items.Count > 0)
                {
                    menuStrip.Menu.AddItem(item);
                }
            }

            Localize(menuStrip.Menu.Items);
            SetMnemonics(menuStrip.Menu.Items);
        }

        /// <summary>
        /// Fills parent with the items of menu. When Reference is set, the named menu is built in
        /// its place, the menu's own items are ignored, and an unresolved reference adds nothing.
        /// It ends with parent.AddItems, so parent must not be null.
        /// </summary>
        private void BuildMenu(Item parent, Menu menu, bool isDynamicContextPartOwner)
        {
            if (!string.IsNullOrWhiteSpace(menu.Reference))
            {
                var referencedMenu = menuDefinition.Menus.FirstOrDefault(x => x.Name == menu.Reference);

                if (referencedMenu is not null)
                    BuildMenu(parent, referencedMenu, isDynamicContextPartOwner);
            }
            else
            {
                var items = new List<Item>();

                foreach (var menuItem in menu.Items)
                {
                    if (menuItem is MenuSeparator && items.Count > 0 && items.LastOrDefault() is not SeparatorItem)
                    {
                        items.Add(new SeparatorItem());
                    }
                    else if (menuItem is MenuCommandItem cmd)
                    {
                        var menuItems = BuildMenuItems(parent, cmd, isDynamicContextPartOwner);

                        if (menuItems is not null && menuItems.Count > 0)
                            items.AddRange(menuItems);
                    }
                    else if (menuItem is Menu submenu)
                    {
                        // The owner flag passes to the submenu item itself, while BuildSubMenu
                        // builds that submenu's children with false.
                        var ddItem = BuildSubMenu(parent, submenu, isDynamicContextPartOwner);

                        if (ddItem is not null && ddItem.Items.Count > 0)
                            items.Add(ddItem);
                    }
                    else if (menuItem is ContextPart cp)
                    {
                        var ddItem = BuildContextPartItem(null, cp);

                        if (ddItem is not null)
                            items.Add(ddItem);
                    }
                }

                if (items.LastOrDefault() is SeparatorItem)
                {
                    items.RemoveAt(items.Count - 1);
                }

                parent.AddItems(items);
            }
        }

        /// <summary>
        /// Returns null for an invisible menu. When the parent already has a child whose StaticItem
        /// name equals this menu's name, the new items are merged into that child. This lets
        /// several context menus built into the same parent share same-named submenus.
        /// </summary>
        private Item BuildSubMenu(Item parent, Menu menu, bool isDynamicContextPartOwner)
        {
            if (!menu.Visible)
                return null;

            Item item = null;

            if (parent is not null)
                item = parent.Items.Where(x => x.Tag is StaticItem staticItem && staticItem.Name == menu.Name).FirstOrDefault();

            if (item is null)
            {
                item = new Item(menu.Caption);
                // The definition is null, so DisableInactiveItems and the definition-based steps
                // of UpdateStates skip this item; only its Condition can change its availability.
                item.Tag = new StaticItem(provider, null, menu.Name, isDynamicContextPartOwner, menu.Condition);

                if (!string.IsNullOrEmpty(menu.Icon))
                {
                    // The icon name is looked up as a resource. An Image is used directly, a byte
                    // array is read as SVG, and any other result leaves the item without an icon.
                    var icon = ElleRen.Resources.Properties.Resources.ResourceManager.GetObject(menu.Icon);

                    if (icon is Image image)
                    {
                        item.Icon = image;
                    }
                    else if (icon is byte[] bytes)
                    {
                        item.Icon = ElleRen.Svg.SvgIcon.FromBytes(bytes);
                    }
                }

                // Children are always built with the owner flag false, whatever this call
                // received.
                BuildMenu(item, menu, false);

                if (!item.IsGroup)
                    item.AddItem(new SeparatorItem() { Tag = SubMenuPlaceholder });

                item.HideEmptyGroup = true;

                return item;
            }
            else
            {
                BuildMenu(item, menu, false);

                return item;
            }
        }

        /// <summary>
        /// Draws a hatched overlay in black at alpha 80 of 255 over items that were included even
        /// though their feature is unavailable, so they look unavailable while still being shown.
        /// </summary>
        private void Item_Paint(object sender, ItemPaintEventArgs e)
        {
            var dropDown = sender as Item;

            if (dropDown?.Tag as StaticItem is StaticItem item && item.IsDisabledInCurrentEdition)
            {
                var g = e.Graphics;

                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.CompositingQuality = CompositingQuality.HighQuality;

                g.FillRectangle(new HatchBrush(HatchStyle.DarkDownwardDiagonal, Color.FromArgb(80, Color.Black), Color.Transparent), e.Item.Bounds);

            }
        }

        /// <summary>
        /// Builds the item list for one command entry; see the cases listed at the call in BuildTo.
        /// Both the catalog lookup and the Visible flag are checked before any item is created.
        /// </summary>
        private List<Item> BuildMenuItems(Item parent, MenuCommandItem menuCommandItem, bool isDynamicContextPartOwner)
        {
            var definition = UIActionCatalog.Default.Get(menuCommandItem.Name);

            if (definition is null)
                return null;
            else if (!menuCommandItem.Visible)
                return null;

            var items = new List<Item>();
            // True only when none of the action's features is available, because a single
            // available feature is enough.
            var featureUnavailable = !ApplicationInfo.IsAvailableAtLeastOneFeature(definition.Features);

            if (!featureUnavailable || IncludeItemsForDisabledFeatures)
            {
                var item = new Item(menuCommandItem.Caption);
                items.Add(item);

                item.Icon = definition.Icon;
                item.CheckOnClick = definition.Checkable;
                item.Tag = new StaticItem(provider, definition, menuCommandItem.Name, isDynamicContextPartOwner, menuCommandItem.Condition) { IsDisabledInCurrentEdition = featureUnavailable };

                if (ShortcutKeysManager is not null)
                {
                    var shortcutKeys = ShortcutKeysManager.GetShortcutKeysFor(definition);

                    if (shortcutKeys is not null && shortcutKeys.Count > 0)
                        item.ShortcutKeys = shortcutKeys.FirstOrDefault();
                }

                if (ItemClickEventHandler is null)
                    item.Click += Item_Click;
                else
                    item.Click += ItemClickEventHandler;

                item.Paint += Item_Paint;

                // The action item is hidden, and the separator tagged with it as owner is removed
                // by ClearDynamicItems on the first opening. AddDynamicItems then inserts the
                // provider's entries right after the hidden item.
                if (definition.ItemsProvider is not null)
                {
                    item.Available = false;
                    items.Add(new SeparatorItem() { Tag = new DynamicItem(item, null) });
                }
            }

            return items;
        }

        /// <summary>
        /// Runs the command behind a clicked item. A static item executes its action's command,
        /// with arguments when any are defined. A dynamic item uses its owner's definition and
        /// provider, and its DataItem payload decides the call: a CommandDefinition is executed as
        /// it is, a CommandArgument array goes to the owner's command, and any other value is
        /// wrapped in one CommandArgument. Data that is not a DataItem does nothing.
        /// </summary>
        internal static void Item_Click(object sender, EventArgs e)
        {
            var item = sender as Item;

            if (item is not null && item.Tag is StaticItem staticItem && staticItem.Definition is not null && staticItem.Definition.Command is not null)
            {
                var context = staticItem.Provider.ApplicationProcessor;

                if (staticItem.Definition.Arguments is null)
                    context.Execute(staticItem.Definition.Command);
                else
                    context.Execute(staticItem.Definition.Command, staticItem.Definition.Arguments.ToArray());
            }
            else if (item is not null && item.Tag is DynamicItem dynamicItem && dynamicItem.Owner is not null && dynamicItem.Owner.Tag is StaticItem dynamicStaticItem)
            {
                var definition = dynamicStaticItem.Definition;
                var context = dynamicStaticItem.Provider.ApplicationProcessor;

                if (dynamicItem.Data is DataItem data)
                {
                    if (data.Data is CommandDefinition cmd)
                        context.Execute(cmd);
                    else if (data.Data is CommandArgument[] arguments)
                        context.Execute(definition.Command, arguments);
                    else
                        context.Execute(definition.Command, new CommandArgument(data.Data));
                }
            }
        }

        /// <summary>
        /// Creates a hidden placeholder captioned with the context name. Its tag stores the
        /// provider, the definition and the click handler, because the static drop-down handler has
        /// no builder instance to work with.
        /// </summary>
        private Item BuildContextPartItem(Item parent, ContextPart item)
        {
            var ret = new Item(item.Context);
            ret.Tag = new ContextPartItem(provider, item.Context, menuDefinition, ItemClickEventHandler);
            ret.Available = false;

            return ret;
        }

        /// <summary>
        /// Static, so it takes providers from item tags rather than from a builder. The order
        /// matters: earlier dynamic content is cleared, context parts are expanded, child submenus
        /// and this drop-down get their provider items, and only then are states and enabled flags
        /// evaluated.
        /// </summary>
        internal static void ClassicMenu_DropDownOpening(object sender, ItemEventArgs e)
        {
            // Falls back to 96 DPI when the sender is not a control.
            var dpi = (sender as Control)?.DeviceDpi ?? 96; // 96 is default dpi

            if (e.Item is not null)
            {
                var dropDown = e.Item;

                ClearDynamicItems(dropDown);
                BuildContextItems(dropDown.Items);

                // Selects child submenus whose children are all provider actions or dynamic items;
                // the && checks bind before ||. Such submenus are filled now rather than when they
                // open themselves.
                foreach (var item in dropDown.Items.Where(x => x.Tag is StaticItem && x.Items.Count > 0 && x.Items.All(y => y.Tag is StaticItem staticItem && staticItem.Definition?.ItemsProvider is not null || y.Tag is DynamicItem)))
                {
                    // The filter already guarantees this; the pattern only binds contextItem.
                    if (item.Tag is not StaticItem contextItem)
                        continue;

                    var itemContextProvider = contextItem.Provider;
                    
                    ClearDynamicItems(item);
                    AddDynamicItems(itemContextProvider, item, dpi);
                }

                // A drop-down tagged with its own StaticItem supplies the provider. Otherwise the
                // first child with a StaticItem tag supplies it, and only dynamic items are added,
                // with no state update.
                if (dropDown.Tag is StaticItem rootItem)
                {
                    var appContextProvider = rootItem.Provider;
                    var context = appContextProvider?.ApplicationProcessor;

                    AddDynamicItems(appContextProvider, dropDown, dpi);
                    UpdateStates(appContextProvider, dropDown.Items);
                    DisableInactiveItems(context, dropDown);
                }
                else
                {
                    var parentItem = dropDown.Items.Where(x => x.Tag is StaticItem).Select(x => (StaticItem)x.Tag).FirstOrDefault();
                    if (parentItem is not null)
                        AddDynamicItems(parentItem.Provider, dropDown, dpi);
                }

                // Re-adds the placeholder that ClearDynamicItems removed if the drop-down is left
                // without a group.
                if (!dropDown.IsGroup)
                    dropDown.AddItem(new SeparatorItem() { Tag = SubMenuPlaceholder });
            }
        }

        #region Context Part Helper Methods

        /// <summary>
        /// Returns the part before the first dot, for example "Element" for "Element.X". A blank
        /// condition or one without a dot gives null.
        /// </summary>
        private static string GetContextType(string condition)
        {
            if (string.IsNullOrWhiteSpace(condition) || !condition.Contains("."))
                return null;

            return condition.Split('.')[0];
        }

        /// <summary>
        /// Returns the second dot-separated part, so "A.B.C" gives "B" and the rest is dropped.
        /// </summary>
        private static string GetCondition(string condition)
        {
            if (string.IsNullOrWhiteSpace(condition) || !condition.Contains("."))
                return null;

            return condition.Split('.')[1];
        }

        /// <summary>
        /// Expands every context-part placeholder, then updates enabled and state flags for the
        /// resulting items. The update runs only if some StaticItem among the items has a provider.
        /// </summary>
        private static void BuildContextItems(IEnumerable<Item> items)
        {
            if (items is null)
                return;

            // Iterates over a copy, because expansion inserts items into the collection that holds
            // these placeholders.
            foreach (var dropDownItem in new List<Item>(items))
            {
                if (dropDownItem.Tag is ContextPartItem cpi)
                {
                    UpdateContextItems(cpi.Provider, dropDownItem);
                }
            }

            // Evaluated after expansion, so items moved in from context menus can supply the
            // provider.
            var parentItem = items.Where(x => x.Tag is StaticItem).Select(x => (StaticItem)x.Tag).FirstOrDefault(x => x?.Provider is not null);

            var appContextProvider = parentItem?.Provider;

            if (appContextProvider?.ApplicationProcessor is not null)
            {
                var context = appContextProvider.ApplicationProcessor;

                DisableInactiveItems(context, items);
                UpdateStates(appContextProvider, items);
            }
        }

        #endregion Context Part Helper Methods

        private static void DisableInactiveItems(ApplicationCommandProcessor context, Item parentItem)
        {
            DisableInactiveItems(context, parentItem.Items);
        }

        /// <summary>
        /// Sets Enabled for items whose action has a command: each requirement flag on the command
        /// must be matched by the corresponding context value. The selection requirement needs a
        /// selection with a non-null Element, while the field requirement accepts either any
        /// selected field or a ContextField. Items without a definition or command keep their
        /// Enabled value.
        /// </summary>
        private static void DisableInactiveItems(ApplicationCommandProcessor context, IEnumerable<Item> items)
        {
            StaticItem staticItem;

            foreach (var item in items)
            {
                if (item is not null && (staticItem = item.Tag as StaticItem) is not null)
                {
                    var definition = staticItem.Definition;

                    if (definition is not null && definition.Command is not null)
                    {
                        var toolItem = item;

                        toolItem.Enabled = (!definition.Command.DiagramRequired || context.ContextDiagram is not null) &&
                            (!definition.Command.ElementSelectionRequired || (context.ContextSelection is not null ? context.ContextSelection.Element is not null : false)) &&

                            (!definition.Command.FormattedTextBoxRequired || context.ContextTextEditor is not null) &&
                            (!definition.Command.ProjectRequired || context.ContextProject is not null) &&
                            (!definition.Command.FieldSelectionRequired || (context.ContextSelection is not null ? context.ContextSelection.IsAnyFieldSelected : false) || context.ContextField is not null);

                    }
                }
            }
        }

        /// <summary>
        /// Applies visibility, checked state and captions from the action's updaters. A
        /// VisibilityUpdater is used only for items not marked IsHidden; hidden items are forced
        /// unavailable, and non-bool visibility results are ignored. A bool state sets Checked and
        /// a string state sets Caption. A non-blank Condition is checked last and overrides any
        /// earlier availability, even IsHidden. Nesting goes only one level, since the recursive
        /// call passes false.
        /// </summary>
        internal static void UpdateStates(IApplicationCommandProcessorProvider appContextProvider, IEnumerable<Item> items, bool evaluateNestedItems = true)
        {
            var context = appContextProvider.ApplicationProcessor;

            StaticItem staticItem;
            UIActionDefinition definition;

            foreach (var item in items)
            {
                if (evaluateNestedItems && item.IsGroup)
                {
                    UpdateStates(appContextProvider, item.Items, false);
                }

                if ((staticItem = item.Tag as StaticItem) is not null)
                {
                    if ((definition = staticItem.Definition) is not null)
                    {
                        if (definition.VisibilityUpdater is not null &&
                            !staticItem.IsHidden)
                        {
                            var visibilityState = definition.VisibilityUpdater.GetState(null, context);

                            if (visibilityState is bool isVisible)
                                item.Available = isVisible;

                        }
                        else if(staticItem.IsHidden)
                        {
                            item.Available = false;
                        }

                        if (definition.StateUpdater is not null)
                        {
                            var state = definition.StateUpdater.GetState(null, context);

                            if (state is bool b)
                                item.Checked = b;
                            else if (state is string s)
                                item.Caption = s;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(staticItem.Condition))
                    {
                        item.Available = IsConditionFulfilled(appContextProvider, staticItem.Condition);
                    }
                }
            }
        }

        /// <summary>
        /// Walks backwards, because provider entries are inserted right after position i; going
        /// forward would visit the inserted items and shift the indices still to be visited. Each
        /// provider owner is marked IsHidden, so UpdateStates keeps it unavailable.
        /// </summary>
        private static void AddDynamicItems(IApplicationCommandProcessorProvider appContextProvider, Item parentItem, int? dpi)
        {
            for (int i = parentItem.Items.Count - 1; i >= 0; i--)
            {
                var item = parentItem.Items[i];

                if (item.Tag is StaticItem staticItem)
                {
                    var definition = staticItem.Definition;

                    if (definition is not null)
                    {
                        if (definition.ItemsProvider is not null)
                        {
                            staticItem.IsHidden = true;

                            // ItemsProvider is a factory that takes the provider; its result can
                            // be null, which AddDynamicItemsByItemsProvider ignores.
                            var itemsProvider = definition.ItemsProvider(appContextProvider);

                            AddDynamicItemsByItemsProvider(appContextProvider, itemsProvider, parentItem, item, dpi);
                        }
                    }
                }
            }
        }

        private static void UpdateContextItems(IApplicationCommandProcessorProvider appContextProvider, Item item)
        {
            if (item.Tag as ContextPartItem is ContextPartItem contextPartItem)
            {
                AddContextItems(appContextProvider, contextPartItem, item);
            }
        }

        /// <summary>
        /// Builds every menu whose Context matches a type name of the current element or field and
        /// whose Condition holds. The menus go into the placeholder through a temporary builder
        /// that shares the tag's definition and has no ItemClickEventHandler, so its command items
        /// use Item_Click.
        /// </summary>
        private static void AddContextItems(IApplicationCommandProcessorProvider appContextProvider, ContextPartItem contextPartItem, Item parentItem)
        {
            var contextNames = GetContextNames(appContextProvider, contextPartItem.Context);

            var menus = contextPartItem.MenuDefinition.Menus.Where(x => contextNames.Contains(x.Context) && IsConditionFulfilled(appContextProvider, x.Condition)).ToList();

            if (menus.Any())
            {
                var builder = new ClassicMenuBuilder(contextPartItem.MenuDefinition);
                builder.provider = appContextProvider;

                foreach (var menu in menus)
                {
                    builder.BuildMenu(parentItem, menu, true);
                }

                builder.Localize(parentItem.Items);
                builder.SetMnemonics(parentItem.Items);

                // With no grandparent, the built items stay as children of the placeholder.
                var grandParent = parentItem.Parent;

                if (grandParent is not null)
                {
                    var dropDownIndex = grandParent.Items.IndexOf(parentItem);
                    // Read before the move, because MoveItemsFrom empties parentItem.
                    var addedItemsCount = parentItem.Items.Count;

                    MoveItemsFrom(parentItem, grandParent, dropDownIndex);

                    // For example, with the placeholder at index 3 and four built items, they land
                    // at 3–6 and the placeholder shifts to 7. The closing separator is then
                    // inserted at 7, pushing the placeholder to 8.
                    grandParent.InsertItem(dropDownIndex + addedItemsCount, new SeparatorItem { Tag = new StaticItem(appContextProvider, null, null, true, null) });

                    UpdateStates(appContextProvider, grandParent.Items);
                }
            }
        }

        /// <summary>
        /// Splits "Type.Condition" and asks the matching context object. For Element, Field and
        /// Diagram, a missing context object counts as fulfilled. Selection is checked only while a
        /// diagram is present. A blank condition, an unknown type or a condition without a dot all
        /// give true.
        /// </summary>
        private static bool IsConditionFulfilled(IApplicationCommandProcessorProvider appContextProvider, string fullCondition)
        {
            if (string.IsNullOrWhiteSpace(fullCondition))
                return true;

            var contextType = GetContextType(fullCondition);
            var condition = GetCondition(fullCondition);

            if (contextType == "Element")
            {
                return appContextProvider?.ApplicationProcessor?.ContextSelection?.Element?.IsConditionFulfilled(condition) ?? true;
            }
            else if (contextType == "Field")
            {
                return appContextProvider?.ApplicationProcessor?.ContextField?.IsConditionFulfilled(condition) ?? true;
            }
            else if (contextType == "Diagram")
            {
                return appContextProvider?.ApplicationProcessor?.ContextDiagram?.IsConditionFulfilled(condition) ?? true;
            }
            else if (contextType == "Selection")
            {
                if (appContextProvider?.ApplicationProcessor?.ContextDiagram is not null)
                {
                    return IsConditionFulfilled(appContextProvider.ApplicationProcessor, condition);
                }
            }

            return true;
        }

        /// <summary>
        /// Knows three named conditions and returns false for any other name or when there is no
        /// selection. OverMultipleElements counts selectable elements that intersect a 10-unit
        /// square around ContextPoint and needs more than one.
        /// </summary>
        private static bool IsConditionFulfilled(ApplicationCommandProcessor applicationProcessor, string condition)
        {

            var context = applicationProcessor.ContextSelection;

            if (context is null)
                return false;
            else if (condition == "HasMultipleElements" && context.ElementCount > 1)
                return true;
            else if (condition == "ContainsGroups" && context.Elements.Any(x => x is ElementGroup))
                return true;
            else if (condition == "OverMultipleElements" && applicationProcessor.ContextDiagram is not null && applicationProcessor.ContextDiagram.GetAllIntersectingSelectableElements(DrawingUtils.GetSquareBounds(applicationProcessor.ContextPoint.Value, 10), true).Count > 1)
                return true;

            return false;
            
        }

        /// <summary>
        /// Inserts the items at consecutive indices starting at fromIndex, which keeps their order,
        /// then empties the source. A copy is iterated because inserting into the target moves
        /// items out of the source.
        /// </summary>
        private static void MoveItemsFrom(Item sourceDropDown, Item targetDropDown, int fromIndex)
        {
            var itemCount = sourceDropDown.Items.Count;

            if (itemCount > 0)
            {
                int i = fromIndex;

                foreach (var item in new List<Item>(sourceDropDown.Items))
                {
                    targetDropDown.InsertItem(i, item);
                    i += 1;
                }

                sourceDropDown.ClearItems();
            }
        }

        /// <summary>
        /// For "ContextElementType" it collects the names from ObjectUtils.GetAllDefiningTypes for
        /// both the selected element's type and its model element's type; for "ContextFieldType" it
        /// does the same for the field's type. Any other value, or a missing context, gives an
        /// empty list, so no menu matches.
        /// </summary>
        private static IList<string> GetContextNames(IApplicationCommandProcessorProvider appContextProvider, string contextType)
        {
            var names = new List<string>();

            if (contextType == "ContextElementType")
            {
                if (appContextProvider?.ApplicationProcessor is not null &&
                    appContextProvider.ApplicationProcessor.ContextSelection is not null &&
                    appContextProvider.ApplicationProcessor.ContextSelection.Element is not null)
                {
                    var elementType = appContextProvider.ApplicationProcessor.ContextSelection.Element.GetType();

                    names.AddRange(GarreTix.Common.Utils.ObjectUtils.GetAllDefiningTypes(elementType));

                    var modelElementType = appContextProvider.ApplicationProcessor.ContextSelection.Element.ModelElement.GetType();

                    names.AddRange(GarreTix.Common.Utils.ObjectUtils.GetAllDefiningTypes(modelElementType));
                }
            }
            else if (contextType == "ContextFieldType")
            {
                if (appContextProvider?.ApplicationProcessor is not null &&
                    appContextProvider.ApplicationProcessor.ContextField is not null)
                {
                    var fieldType = appContextProvider.ApplicationProcessor.ContextField.GetType();

                    names.AddRange(GarreTix.Common.Utils.ObjectUtils.GetAllDefiningTypes(fieldType));
                }
            }

            return names;
        }

        /// <summary>
        /// Inserts the provider's entries right after the owner item, in the order returned.
        /// GetData starts at index 0 and defaults to 96 DPI, and only IDataItem entries are used.
        /// Every new item is tagged DynamicItem with the owner, so Item_Click can reach the owner's
        /// command and ClearDynamicItems can remove them later.
        /// </summary>
        private static void AddDynamicItemsByItemsProvider(IApplicationCommandProcessorProvider appContextProvider, IDynamicItemsProvider itemsProvider, Item parentItem, Item item, int? dpi)
        {
            if (itemsProvider is null)
                return;

            if (parentItem is null)
                return;

            int firstIndex = 0;

            var data = itemsProvider.GetData(ref firstIndex, dpi ?? 96);

            if (data is null)
                return;

            var items = data.Where(x => x is IDataItem).ToList();

            var index = parentItem.IndexOf(item);
            var sourceItemInsertIndex = index + 1;

            foreach (var dataItem in items)
            {
                if (dataItem is DataItemSeparator)
                {
                    parentItem.InsertItem(sourceItemInsertIndex, new SeparatorItem() { Tag = new DynamicItem(item, dataItem) });
                }
                else
                {
                    // The icon is used only when the data image is an Image or an AnyImage;
                    // otherwise it is null.
                    var newItem = new Item() { Tag = new DynamicItem(item, dataItem), Caption = dataItem.Text, Name = dataItem.Text, Icon = dataItem.Image as Image ?? dataItem.Image as ElleRen.Svg.AnyImage, Checked = dataItem.IsChecked };
                    newItem.Click += Item_Click;

                    parentItem.InsertItem(sourceItemInsertIndex, newItem);
                }

                sourceItemInsertIndex += 1;
            }
        }

        /// <summary>
        /// For each child that can own added content (a provider action, a context-part placeholder
        /// or a placeholder separator), it removes the dynamic items owned by that child, every
        /// StaticItem flagged IsContextPart and every placeholder separator. The context-part
        /// placeholders themselves stay, so BuildContextItems can expand them again.
        /// </summary>
        private static void ClearDynamicItems(Item parentItem)
        {
            foreach (var item in new List<Item>(parentItem.Items).Where(x => x.Tag is StaticItem staticItem && staticItem.Definition is not null && staticItem.Definition.ItemsProvider is not null ||
                x.Tag is ContextPartItem ||
                SubMenuPlaceholder.Equals(x.Tag)))
            {
                // Filters a copy of the children, so removing from parentItem inside the loop does
                // not disturb the enumeration.
                var itemsToRemove = new List<Item>(parentItem.Items).Where(x => x.Tag is DynamicItem && (x.Tag as DynamicItem).Owner == item ||
                    (x.Tag as StaticItem)?.IsContextPart == true ||
                    SubMenuPlaceholder.Equals(x.Tag));

                foreach (var menuItem in itemsToRemove)
                {
                    RemoveClickEvent(menuItem);
                    parentItem.RemoveItem(menuItem);
                }
            }
        }

        /// <summary>
        /// Does the same clearing at the root of a context menu, without the placeholder-separator
        /// case.
        /// </summary>
        private static void ClearDynamicItems(BetterContextMenu contextMenu)
        {
            foreach (var item in new List<Item>(contextMenu.Menu.Items).Where(x => x.Tag is StaticItem staticItem && staticItem.Definition is not null && staticItem.Definition.ItemsProvider is not null ||
                x.Tag is ContextPartItem))
            {
                var itemsToRemove = new List<Item>(contextMenu.Menu.Items).Where(x => x.Tag is DynamicItem && (x.Tag as DynamicItem).Owner == item ||
                    (x.Tag as StaticItem)?.IsContextPart == true);

                foreach (var menuItem in itemsToRemove)
                {
                    RemoveClickEvent(menuItem);
                    contextMenu.Menu.RemoveItem(menuItem);
                }
            }
        }

        /// <summary>
        /// Uses reflection to look up Control's non-public static EventClick key and the item's
        /// non-public Events list, then removes the handler stored under that key. Any exception,
        /// such as a missing Events property, is swallowed, and the item is left as it was.
        /// </summary>
        private static void RemoveClickEvent(Item menuItem)
        {
            try
            {
                FieldInfo f1 = typeof(Control).GetField("EventClick",
                    BindingFlags.Static | BindingFlags.NonPublic);
                if (f1 != null)
                {
                    object obj = f1.GetValue(menuItem);
                    PropertyInfo pi = menuItem.GetType().GetProperty("Events",
                        BindingFlags.NonPublic | BindingFlags.Instance);
                    EventHandlerList list = (EventHandlerList)pi.GetValue(menuItem, null);
                    list.RemoveHandler(obj, list[obj]);
                }
            }
            catch
            {
            }
        }

        #region Localization

        /// <summary>
        /// Group items take their text from the "Menu"/"Menus" localizer and all other items from
        /// the "Ribbon"/"Items" localizer. Each non-null item's caption is replaced by the
        /// localized value for its LocalizationKey, and its tooltip comes from the same key plus
        /// ".Tip".
        /// </summary>
        private void Localize(IEnumerable<Item> menuItems)
        {
            var ribbonLocalizer = Localizer.Instance.GetSpecializedLocalizer("Ribbon", "Items");
            var menuLocalizer = Localizer.Instance.GetSpecializedLocalizer("Menu", "Menus");

            LocalizeMenuItems(menuLocalizer, ribbonLocalizer, menuItems);
        }

        private void LocalizeMenuItems(SpecializedLocalizer menuLocalizer, SpecializedLocalizer itemLocalizer, IEnumerable<Item> items)
        {
            foreach (var item in items)
            {
                if (item is null)
                    continue;

                if (item.IsGroup)
                {
                    item.ToolTipText = menuLocalizer.Get(item.LocalizationKey + ".Tip", false);
                    item.Caption = menuLocalizer.Get(item.LocalizationKey, true);
                    LocalizeMenuItems(menuLocalizer, itemLocalizer, item.Items);
                }
                else
                {
                    item.ToolTipText = itemLocalizer.Get(item.LocalizationKey + ".Tip", false);
                    item.Caption = itemLocalizer.Get(item.LocalizationKey, true);
                }
            }
        }

        #endregion Localization

        #region Mnemonices

        /// <summary>
        /// Each sibling level gets its own set of used characters, so siblings receive distinct
        /// mnemonics while nested levels start fresh. For example, "Open" then "Options" become
        /// "&amp;Open" and "O&amp;ptions", since the 'O' is taken and 'p' is a different character.
        /// </summary>
        private void SetMnemonics(IEnumerable<Item> items)
        {
            var usedMnemonics = new HashSet<char>();

            var defaultItems = items.OfType<Item>();

            foreach (var item in defaultItems)
            {
                item.Caption = GetMnemonicName(usedMnemonics, item.Caption);

                if (item.IsGroup)
                {
                    SetMnemonics(item.Items);
                }
            }
        }

        /// <summary>
        /// Characters are compared case-sensitively, and a blank name becomes null. A name that
        /// already has an ampersand keeps it, and the character after the first one is recorded.
        /// Otherwise the ampersand goes before the first letter or digit not yet used, and the name
        /// is returned unchanged when every candidate is taken.
        /// </summary>
        private string GetMnemonicName(HashSet<char> usedMnemonics, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;

            if (name.Contains("&"))
            {
                // Existing mnemonic

                var index = name.IndexOf("&") + 1;

                if (index > 0 && index < name.Length)
                {
                    var mnemonic = name[index];

                    usedMnemonics.Add(mnemonic);
                }

                return name;
            }
            else
            {
                // Find mnemonic

                var chars = name.ToCharArray();

                for (int i = 0; i < chars.Length; i++)
                {
                    var ch = chars[i];

                    if (char.IsLetterOrDigit(ch))
                    {
                        if (!usedMnemonics.Contains(ch))
                        {
                            usedMnemonics.Add(ch);

                            return name.Insert(i, "&");
                        }
                    }
                }

                return name;
            }
        }

        #endregion Mnemonices

        /// <summary>
        /// Public entry point that updates every item returned by EnumerateAllSubItems for the
        /// given menu, using the supplied provider instead of a builder's.
        /// </summary>
        public static void UpdateStatesInWholeMenu(IApplicationCommandProcessorProvider appContextProvider, Item menu)
        {
            var items = menu.EnumerateAllSubItems();
            UpdateStates(appContextProvider, items);
        }

        #endregion Methods
    }
}
