/*
 * Builds a BetterToolbar from one named menu of a ClassicMenuDefinition. BuildTo walks the menu's
 * entries: commands become buttons, separators become separator items, and nested menus become
 * drop-down or split buttons filled with menu items. Each item is tagged with a StaticItem, and
 * items whose action has a state updater are listed in ActiveToolStripStateUpdatables under every
 * event that updater listens to. Finally, all captions are localized.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Ribbon.ClassicMenu;
using GarreTix.Ribbon.RibbonControl;
using System.Windows.Forms;
using ElleRen.RibbonDefinition;
using ElleRen.RibbonDefinition.StateUpdaters;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using GarreTix.Localization;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using Menu = GarreTix.Ribbon.ClassicMenu.Menu;
using MenuItem = GarreTix.Ribbon.ClassicMenu.MenuItem;

namespace ElleRen.ClassicMenu
{
	public class ToolStripBuilder
	{
		private ClassicMenuDefinition menuDefinition;
		private IApplicationCommandProcessorProvider provider;
		public ItemEventHandler ItemClickEventHandler { get; set; }
		private Dictionary<IStateChangingEvent, List<Item>> activeToolStripStateUpdatables = new Dictionary<IStateChangingEvent,List<Item>>();
		public Dictionary<IStateChangingEvent, List<Item>> ActiveToolStripStateUpdatables
		{
			get { return activeToolStripStateUpdatables; }
		}

		public ToolStripBuilder(ClassicMenuDefinition menuDefinition)
		{
			this.menuDefinition = menuDefinition;
		}

		public void BuildTo(IApplicationCommandProcessorProvider provider, BetterToolbar toolbar, string toolstripName)
		{
			this.provider = provider;
			// A fresh dictionary drops registrations from an earlier build; a reference taken from
			// ActiveToolStripStateUpdatables before this call keeps the old entries.
			activeToolStripStateUpdatables = new Dictionary<IStateChangingEvent, List<Item>>();

			// toolstripName must match a menu name; otherwise menu is null and the loop below
			// throws.
			Menu menu = menuDefinition.Menus.FirstOrDefault(x => x.Name == toolstripName);
			foreach (MenuItem menuItem in menu.Items)
			{
				MenuCommandItem mItem = menuItem as MenuCommandItem;
				if (mItem != null)
				{
					List<Item> items = BuildButtons(null, mItem, false);
					// Null means the command was unknown, hidden or available for none of its
					// features, so nothing is added.
					if (items != null) toolbar.ToolbarDefinition.AddItems(items);
				}
				else if (menuItem is MenuSeparator) toolbar.ToolbarDefinition.AddItem(new SeparatorItem());
				else
				{
					Menu dropDownMenu = menuItem as Menu;
					if (dropDownMenu != null)
					{
						toolbar.ToolbarDefinition.AddItem(CreateDropDownMenu(dropDownMenu));
					}
				}
			}
			toolbar.DropDownOpening += ClassicMenuBuilder.ClassicMenu_DropDownOpening;

			Localize(toolbar.ToolbarDefinition.Items);
		}

		private Item CreateDropDownMenu(Menu menu)
		{
			UIActionDefinition parentDefinition = null;
			Item result;

			// A menu with its own command becomes a split button that can run that command;
			// otherwise it becomes a plain drop-down button.
			if (menu.Command != null)
			{
				parentDefinition = UIActionCatalog.Default.Get(menu.Command);
				result = new SplitButton();
			}
			else
			{
				result = new DropDownButton();
			}

			result.GroupOpening += ClassicMenuBuilder.ClassicMenu_DropDownOpening;
			result.Caption = menu.Name;
			result.Tag = new StaticItem(provider, parentDefinition, menu.Name, false, menu.Condition);

			if (parentDefinition != null)
			{
				result.Icon = parentDefinition.Icon;
				RegisterStateUpdater(result, parentDefinition.StateUpdater);
			}

			result.ShowIcon = result.Icon != null;
			result.ShowText = result.Icon == null;
			
			//Foreach at each menu item or separator
			foreach (var item in menu.Items)
			{
				// Nested Menu entries are neither command items nor separators, so they are not
				// added here; only one level of drop-down is built.
				MenuCommandItem mItem = item as MenuCommandItem;
				if (mItem != null)
				{
					// No state updater is registered for menu items built here; only a split
					// button's default item gets one below.
					Item[] items = BuildMenuItems(null, mItem, false);
					if (items != null) result.AddItems(items);
				}
				else if (item is MenuSeparator) result.AddItem(new SeparatorItem());
			}

			//If user created SplitButton then set default item
			SplitButton splitButton = result as SplitButton;
			if (splitButton != null && result.Items.Count > 0)
			{
				// The default item is the child whose action name equals the menu's command; the
				// Definition check avoids reading the name of a null definition.
				Item defaultItem = result.Items.FirstOrDefault(x => x.Tag is StaticItem && ((StaticItem)x.Tag).Definition != null && ((StaticItem)x.Tag).Definition.Name == menu.Command);
				if (defaultItem == null)
				{
					// Without a matching child, the split button's own click goes to the shared
					// ClassicMenuBuilder handler.
					splitButton.Click += ClassicMenuBuilder.Item_Click;
				}
				else
				{
					splitButton.DefaultItem = defaultItem;
					StaticItem const_data = defaultItem.Tag as StaticItem;
					// The predicate above ensures Definition is non-null here, so its state
					// updater can be read directly.
					if (const_data != null) RegisterStateUpdater(defaultItem, const_data.Definition.StateUpdater);
				}
			}

			return result; ;
		}

		private Item[] BuildMenuItems(Item parent, MenuCommandItem menuCommandItem, bool isDynamicContextPartOwner)
		{
			UIActionDefinition definition = UIActionCatalog.Default.Get(menuCommandItem.Name);

			// Returns null, not an empty array, when the command is unknown, hidden, or available
			// for none of its features; callers check for null.
			if (definition == null) return null;
			if (menuCommandItem.Visible == false) return null;
			if (ApplicationInfo.IsAvailableAtLeastOneFeature(definition.Features) == false) return null;

			List<Item> result = new List<Item>();

			Item item = new Item(menuCommandItem.Caption);
			result.Add(item);

			item.Icon = definition.Icon;
			item.CheckOnClick = definition.Checkable;
			item.Tag = new StaticItem(provider, definition, menuCommandItem.Name, isDynamicContextPartOwner, null);

			// A handler set on the builder replaces the default ClassicMenuBuilder click handler
			// for every item built after it is set.
			if (ItemClickEventHandler == null) item.Click += ClassicMenuBuilder.Item_Click;
			else item.Click += ItemClickEventHandler;

			if (definition.ItemsProvider != null)
			{
				// The item is hidden and followed by a separator whose DynamicItem tag points back
				// to it.
				item.Available = false;
				result.Add(new SeparatorItem() { Tag = new DynamicItem(item, null) });
			}

			return result.ToArray();
		}

		private void RegisterStateUpdater(Item item, IUIActionStateUpdater stateUpdater)
		{
			// An updater that listens to several events registers the item under each of them;
			// registering the same item again adds a duplicate entry.
			if (stateUpdater != null)
			{
				foreach (IStateChangingEvent e in stateUpdater.ListeningEvents)
				{
					if (activeToolStripStateUpdatables.ContainsKey(e) == false)
						activeToolStripStateUpdatables.Add(e, new List<Item>());
					activeToolStripStateUpdatables[e].Add(item);
				}
			}
		}

		#region LOCALIZE
		private void Localize(IEnumerable<Item> menuItems)
		{
			// Group captions use the Menu/Menus resources and leaf captions the Ribbon/Items
			// resources, so each kind of key is looked up in its own set.
			SpecializedLocalizer itemLocalizer = Localizer.Instance.GetSpecializedLocalizer("Ribbon", "Items");
			SpecializedLocalizer menuLocalizer = Localizer.Instance.GetSpecializedLocalizer("Menu", "Menus");

			LocalizeMenuItems(menuLocalizer, itemLocalizer, menuItems);
		}

		private void LocalizeMenuItems(SpecializedLocalizer menuLocalizer, SpecializedLocalizer itemLocalizer, IEnumerable<Item> items)
		{
			foreach (Item item in items.OfType<Item>())
			{
				if (item != null && item.IsGroup)
				{
					item.Caption = menuLocalizer.Get(item.Caption, true);
					// Recurses into group children so captions at every depth are translated.
					LocalizeMenuItems(menuLocalizer, itemLocalizer, item.Items);
				}
				else
				{
					item.Caption = itemLocalizer.Get(item.Caption, true);
				}
			}
		}
		#endregion


		private List<Item> BuildButtons(ToolStripItem parent, MenuCommandItem menuCommandItem, bool isDynamicContextPartOwner)
		{
			UIActionDefinition definition = UIActionCatalog.Default.Get(menuCommandItem.Name);

			if (definition == null) return null;
			if (menuCommandItem.Visible == false) return null;
			if (ApplicationInfo.IsAvailableAtLeastOneFeature(definition.Features) == false) return null;

			List<Item> result = new List<Item>();

			Item item = new Item(menuCommandItem.Caption);
			result.Add(item);

			// Unlike menu items, toolbar buttons show either an icon or text, never both, and
			// their state updater is registered here.
			item.ShowText = definition.Icon == null;
			item.ShowIcon = definition.Icon != null;
			item.Icon = definition.Icon;
			item.CheckOnClick = definition.Checkable;
			item.Tag = new StaticItem(provider, definition, menuCommandItem.Name, isDynamicContextPartOwner, null);

			if (ItemClickEventHandler == null) item.Click += ClassicMenuBuilder.Item_Click;
			else item.Click += ItemClickEventHandler;

			if (definition.ItemsProvider != null)
			{
				item.Available = false;
				result.Add(new SeparatorItem() { Tag = new DynamicItem(item, null) });
			}

			RegisterStateUpdater(item, definition.StateUpdater);

			return result;
		}
	}
}
