/*
 * Identifies a settings tab: default, email, server or external APIs.
 */
namespace ElleRen.Dialogs.Settings;

public enum SettingsTab
{
    Default,
    Email,
    Server,
    ExternalApis
}
