using System.Net;
using ElleRen.Core.CommonEnums;

namespace ElleRen.Core;

/// <summary>
/// The settings that Core's own code needs (proxy, last licence check), copied in from the program's
/// settings store at start; a change made here is handed back to the store through SettingChanged.
/// </summary>
public class ApplicationSettings
{
    public static ApplicationSettings Instance { get; } = new ApplicationSettings();

    private string proxyHost;
    private int proxyPort;
    private ProxyType proxyType;
    private DateTime lastLicenseCheck;

    public event EventHandler<ApplicationSettingEventArgs> SettingChanged;

    public string ProxyHost { get => proxyHost; set => Set(ref proxyHost, value, nameof(ProxyHost)); }

    public int ProxyPort { get => proxyPort; set => Set(ref proxyPort, value, nameof(ProxyPort)); }

    public ProxyType ProxyType { get => proxyType; set => Set(ref proxyType, value, nameof(ProxyType)); }

    public DateTime LastLicenseCheck { get => lastLicenseCheck; set => Set(ref lastLicenseCheck, value, nameof(LastLicenseCheck)); }

    /// <summary>
    /// The proxy that web requests use: none, the system's, or the host and port set by the user.
    /// </summary>
    public IWebProxy GetProxy()
    {
        switch (ProxyType)
        {
            case ProxyType.DefaultProxy: return WebRequest.GetSystemWebProxy();
            case ProxyType.CustomProxy: return new WebProxy(ProxyHost, ProxyPort);
            default: return null;
        }
    }

    // Only a changed value is handed back: the store's own change handler copies every value in again.
    private void Set<T>(ref T field, T value, string name)
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
            return;
        field = value;
        SettingChanged?.Invoke(this, new ApplicationSettingEventArgs(name, value, true));
    }
}
