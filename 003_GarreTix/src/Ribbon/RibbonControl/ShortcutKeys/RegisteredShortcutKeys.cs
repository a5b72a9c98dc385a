/*
 * Pairs a shortcut target with its key string, both set once by the constructor.
 */
namespace GarreTix.Ribbon.RibbonControl.ShortcutKeys;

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
