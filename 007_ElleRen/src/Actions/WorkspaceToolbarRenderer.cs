/*
 * Swaps toolbar button icons for outline icons when the UseOutlineRibbonIcons setting is on. The
 * icon is looked up by action name, then the definition's simple icon is tried, then the base
 * icon. UseCommandPalette returns true only in outline mode when an item's own, non-outline icon
 * is being drawn.
 */
using System.Drawing;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Rendering;
using ElleRen.ClassicMenu;
using ElleRen.Properties;
using ElleRen.Svg;

namespace ElleRen.Actions
{
	internal sealed class WorkspaceToolbarRenderer : Renderer
	{
		public static WorkspaceToolbarRenderer Instance { get; } = new WorkspaceToolbarRenderer();

		/// <summary>
		/// The setting is read again on every access, so a change takes effect at the next icon
		/// lookup.
		/// </summary>
		private static bool UseOutlineIcons => Settings.Default.UseOutlineRibbonIcons;

		protected override AnyImage GetButtonIcon(Item item)
		{
			AnyImage baseIcon = base.GetButtonIcon(item);
			if (baseIcon is null || !UseOutlineIcons)
				return baseIcon;

			var definition = (item.Tag as StaticItem)?.Definition;
			// The action name is the tag when the tag is a string, otherwise the static item's
			// definition name, otherwise the item name.
			string actionName = item.Tag as string ?? definition?.Name ?? item.Name;
			return WorkspaceCommandIcons.Get(actionName) ?? definition?.SimpleIcon ?? baseIcon;
		}

		protected override bool UseCommandPalette(Item item, AnyImage icon)
			=> UseOutlineIcons && ReferenceEquals(icon, item.Icon) && !WorkspaceCommandIcons.IsOutlineIcon(icon);
	}
}
