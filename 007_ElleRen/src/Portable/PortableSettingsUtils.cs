/*
 * Switches an ApplicationSettingsBase to a PortableSettingsProvider whose file is named after the
 * settings class, placed under ApplicationPaths.CustomSettingsPath when that is set.
 */
using System.Configuration;
using System.Configuration.Provider;
using System.IO;
using ElleRen.Core;

using Portable;
namespace ElleRen.Portable;
public static class PortableSettingsUtils
{
    /// <summary>
    /// Change the settings provider
    /// </summary>
    /// <param name="settings">Settings object</param>
    public static void MakePortable(ApplicationSettingsBase settings)
    {
        // Any exception is swallowed, so the settings stay on their previous provider or end up
        // partly switched.
        try
        {
            PortableSettingsProvider provider = PortableSettingsUtils.GetPortableSettingsProvider(settings);

            settings.Providers.Add(provider);
            foreach (SettingsProperty property in settings.Properties)
                property.Provider = provider;

            // Reload re-reads every value through the newly assigned provider.
            settings.Reload();
        }
        catch
        {
        }
    }

    private static PortableSettingsProvider GetPortableSettingsProvider(ApplicationSettingsBase settings)
    {
        // Example: a class named AppSettings with no custom path gives the relative filename
        // "AppSettings.settings".
        if (string.IsNullOrWhiteSpace(ApplicationPaths.CustomSettingsPath))
            return new PortableSettingsProvider(settings.GetType().Name + ".settings");

        return new PortableSettingsProvider(Path.Combine(ApplicationPaths.CustomSettingsPath, settings.GetType().Name + ".settings"));
    }
}
