/*
 * Bundles what is needed to build a context-specific menu part: the command processor provider,
 * the context name, the menu definition and a click handler. The constructor fixes all four, since
 * their setters are private.
 */
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Ribbon.ClassicMenu;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.ClassicMenu
{
	public class ContextPartItem
	{
		public IApplicationCommandProcessorProvider Provider { get; private set; }
		public string Context { get; private set; }
		public ClassicMenuDefinition MenuDefinition { get; private set; }
		public ItemEventHandler ItemClickEventHandler { get; private set; }

		public ContextPartItem(IApplicationCommandProcessorProvider provider, string context, ClassicMenuDefinition menuDefinition, ItemEventHandler itemClickEventHandler)
		{
			Context = context;
			Provider = provider;
			MenuDefinition = menuDefinition;
			this.ItemClickEventHandler = itemClickEventHandler;
		}
	}
}
