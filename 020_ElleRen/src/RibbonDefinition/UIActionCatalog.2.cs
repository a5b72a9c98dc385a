/*
 * Keeps a registry of UI action definitions keyed by name, shared through a lazily created default
 * instance, and turns definitions into ribbon items carrying their command, first argument, icon
 * and state updater.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.LayerProcessing;
using ElleRen.CDiagLayer;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.FormsBinding;
using ElleRen.Core.TextEditorBinding.Configuration;
using ElleRen.RibbonDefinition.StateUpdaters;

namespace ElleRen.RibbonDefinition
{
	public partial class UIActionCatalog
	{
		private Dictionary<String, UIActionDefinition> definitions = new Dictionary<String, UIActionDefinition>();

		public static UIActionCatalog Default
		{
			get
			{
				if (_default == null)
					_default = new UIActionCatalog();
				return _default;
			}
		}

		internal bool Add(UIActionDefinition definition)
		{
			// The first definition registered under a name wins; a later one with the same name is
			// ignored and false is returned.
			if (!definitions.ContainsKey(definition.Name))
			{
				definitions.Add(definition.Name, definition);
				return true;
			}
			return false;
		}

		public UIActionDefinition Get(String name)
		{
			if (name != null && definitions.ContainsKey(name))
				return definitions[name];
			return null;
		}

		public static RibbonItem CreateRibbonItem(RibbonGroup group, UIActionDefinition definition)
		{
			RibbonItem item = definition.RibbonItem(group);
			item.Tag = definition.Command;
			// An item is marked permanently unavailable only when it names a feature that the
			// application reports as unavailable.
			item.PermanentlyNotAvailable = (definition.Feature != ApplicationFeature.None && !ApplicationInfo.IsAvailableFeature(definition.Feature));
			if (definition.Arguments != null)
				item.Argument = definition.Arguments.FirstOrDefault();
			if (item is RibbonImageItem)
				((RibbonImageItem)item).Image = definition.Icon;
			// An updater already supplied by the item is kept.
			if (item.StateUpdater == null && definition.StateUpdater != null)
				item.StateUpdater = new RibbonItemStateUpdaterWrapper(definition.StateUpdater);

			return item;
		}

		public IEnumerable<UIActionDefinition> AllDefinitions
		{
			get
			{
				return definitions.Values;
			}
		}
	}
}
