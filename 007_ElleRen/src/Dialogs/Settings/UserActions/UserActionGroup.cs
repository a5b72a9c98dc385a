/*
 * A user action entry that can hold child items, a command and a type-specific definition.
 * Localizing it also localizes every child, so nested groups are localized to any depth.
 */
using System.Collections.Generic;
using GarreTix.Localization;
using ElleRen.RibbonDefinition;
using ElleRen.Svg;

namespace ElleRen.Dialogs.Settings.UserActions;

public class UserActionGroup : UserActionItem
{
	public string Command
	{
		get { return command; }
		set { command = value; }
	}

	public UserActionGroupType Type
	{
		get { return type; }
		set { type = value; }
	}

	public object Definition
	{
		get { return definition; }
		set { definition = value; }
	}

	public List<UserActionItem> Items
	{
		get { return items; }
		set { items = value; }
	}

	public UserActionGroup()
	{
	}

	/// <summary>
	/// The definition is optional and defaults to null. The command is not set here and stays null.
	/// </summary>
	public UserActionGroup(UserActionGroupType type, string name, string caption, object definition = null)
		: base(name, caption)
	{
		this.type = type;
		this.definition = definition;
	}

	/// <summary>
	/// Starts empty, so Localize and callers can iterate it without a null check.
	/// </summary>
	List<UserActionItem> items = [];

	string command = null;
	UserActionGroupType type;
	object definition;

	public override void Localize(SpecializedLocalizer localizer)
	{
		base.Localize(localizer);
		foreach (UserActionItem item in items)
		{
			item.Localize(localizer);
		}
	}
}
