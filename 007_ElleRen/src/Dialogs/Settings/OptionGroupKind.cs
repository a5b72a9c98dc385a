/*
 * Marks an option group as ordinary or as one that holds server settings.
 */
namespace ElleRen.Dialogs.Settings;

public enum OptionGroupKind
{
    None,
    ServerSettings
}
