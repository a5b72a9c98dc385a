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

    public string ProxyHost { get => proxyHost; set { proxyHost = value; OnSettingChanged(nameof(ProxyHost), value); } }

    public int ProxyPort { get => proxyPort; set { proxyPort = value; OnSettingChanged(nameof(ProxyPort), value); } }

    public ProxyType ProxyType { get => proxyType; set { proxyType = value; OnSettingChanged(nameof(ProxyType), value); } }

    public DateTime LastLicenseCheck { get => lastLicenseCheck; set { lastLicenseCheck = value; OnSettingChanged(nameof(LastLicenseCheck), value); } }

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

    private void OnSettingChanged(string name, object value)
    {
        SettingChanged?.Invoke(this, new ApplicationSettingEventArgs(name, value, true));
    }
}
