using System;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// A tab of a tab control mock-up: its caption (Name) and the id by which the tab control's
/// diagram element names its active tab and the elements nested on each tab page.
/// </summary>
[Serializable]
public class UITab
{
    public UITab(string name) : this(name, Guid.NewGuid().ToString())
    {
    }

    public UITab(string name, string uid)
    {
        Name = name;
        Uid = uid;
    }

    public string Name { get; set; }

    public string Uid { get; }

    public override string ToString() => Name;
}
