/*
 * An item reachable by shortcut keys: it reports whether it can be activated, can be used, and
 * lists child targets.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Ribbon.RibbonControl.ShortcutKeys
{
	public interface IShortcutKeysTarget
	{
		bool CanBeActivated { get; }
		string Name { get; }
		Rectangle Bounds { get; }
		void Use();
		IList<IShortcutKeysTarget> GetShortcutKeyItems();
	}
}
