/*
 * Shortcut-key target with a name, bounds, an activation flag, a Use action and a method returning
 * further targets.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Ribbon.RibbonControl.ShortcutKeys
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
