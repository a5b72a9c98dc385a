/*
 * Base entry for user actions. It carries a name, caption, icon, shortcut and visibility, plus an
 * action definition that only this assembly can set. Subclasses reuse it as-is or extend Localize.
 */
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.RibbonDefinition;
using ElleRen.Svg;

namespace ElleRen.Dialogs.Settings.UserActions;

public class UserActionItem
{
	public string Name
	{
		get { return name; }
		set { name = value; }
	}

	public string Caption
	{
		get { return caption; }
		set { caption = value; }
	}

	public AnyImage Icon
	{
		get { return icon; }
		set { icon = value; }
	}

	public Keys ShortcutKeys
	{
		get { return shortcutKeys; }
		set { shortcutKeys = value; }
	}

	public bool Visible
	{
		get { return visible; }
		set { visible = value; }
	}

	public UIActionDefinition Action
	{
		get;
		internal set;
	}

	public UserActionItem()
	{
	}

	public UserActionItem(string name, string caption)
	{
		this.name = name;
		this.caption = caption;
	}

	string name;
	string caption;
	AnyImage icon;

	Keys shortcutKeys;
	/// <summary>
	/// Items are visible unless this is changed.
	/// </summary>
	bool visible = true;

	public virtual void Localize(SpecializedLocalizer localizer)
	{
		// Uses the caption as the lookup key, or the name if the caption is null, or an empty
		// string if both are null. It then removes '&' mnemonic markers from the localized text.
		caption = localizer.Get(caption ?? name ?? "", true).Replace("&", "");
	}
}
