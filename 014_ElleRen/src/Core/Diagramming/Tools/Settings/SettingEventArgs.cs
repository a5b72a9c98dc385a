/*
 * Carries a changed setting's owning type, its name as a string, and the new value, boxed as
 * object; all three are fixed at construction.
 */
using System;

namespace ElleRen.Core.Diagramming.Tools.Settings;

public class SettingEventArgs : EventArgs
{
    public Type SettingsType { get; private set; }

    public string SettingName { get; private set; }

    public object NewValue { get; private set; }

    public SettingEventArgs(Type settingsType, string setttingName, object newValue)
    {
        this.SettingsType = settingsType;
        this.SettingName = setttingName;
        this.NewValue = newValue;
    }
}
