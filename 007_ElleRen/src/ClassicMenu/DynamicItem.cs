/*
 * Links an owner Item to data; ToolStripBuilder puts it on the separators that follow
 * provider-backed items.
 */
using GarreTix.Controls.BetterToolbars.Model;

namespace ElleRen.ClassicMenu
{
	public class DynamicItem
	{
		public Item Owner { get; set; }
		public object Data { get; set; }

		public DynamicItem(Item owner, object data)
		{
			Owner = owner;
			Data = data;
		}
	}
}
