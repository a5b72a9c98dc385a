/*
 * Tag attached to each built toolbar and menu item, carrying its provider, action definition, name
 * and display condition. Definition is null for drop-down buttons without a command.
 * ToolStripBuilder compares Definition.Name with a split button's command to find the button's
 * default item.
 */
using System.Windows.Forms;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Ribbon.ClassicMenu;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.ClassicMenu;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core;
using ElleRen.RibbonDefinition;

namespace ElleRen.ClassicMenu
{
	public class StaticItem
	{
		public IApplicationCommandProcessorProvider Provider { get; set; }
		public UIActionDefinition Definition { get; set; }
		public string Name { get; set; }
		public bool IsContextPart { get; private set; }
		public bool IsDisabledInCurrentEdition { get; set; }
		public bool IsHidden { get; set; }
		public string Condition { get; set; }

		public StaticItem(IApplicationCommandProcessorProvider provider, UIActionDefinition definition, string name, bool isContextPart, string condition)
		{
			Name = name;
			Definition = definition;
			Provider = provider;
			IsContextPart = isContextPart;
			Condition = condition;
		}
	}
}
