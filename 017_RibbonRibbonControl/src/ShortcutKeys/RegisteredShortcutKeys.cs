/*
 * Pairs a shortcut target with the upper-case key sequence the manager assigned to it.
 */
namespace Ribbon.RibbonControl.ShortcutKeys
{
	public class RegisteredShortcutKeys
	{
		public IShortcutKeysTarget Target { get; private set; }
		public string Keys { get; private set; }
		public RegisteredShortcutKeys(IShortcutKeysTarget target, string keys)
		{
			Target = target;
			Keys = keys;
		}
	}
}
