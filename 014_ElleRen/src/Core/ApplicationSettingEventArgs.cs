/*
 * Carries one setting's name and value plus a save flag, filled by the constructor and left
 * writable afterwards.
 */
namespace ElleRen.Core;

public class ApplicationSettingEventArgs
{
    public bool Save { get; set; }
    public string SettingName { get; set; }
    public object SettingValue { get; set; }

    public ApplicationSettingEventArgs(string name, object value, bool save)
    {
        this.SettingName = name;
        this.SettingValue = value;
        this.Save = save;
    }
}
