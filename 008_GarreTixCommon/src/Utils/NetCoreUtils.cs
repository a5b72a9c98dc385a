/*
 * Opens a URL with the system's default handler, trying a plain Process.Start first and falling
 * back to each platform's own launcher when that throws.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace GarreTix.Common.Utils;

public static class NetCoreUtils
{
    public static void OpenUrlInBrowser(string url)
    {
        // .NET 10 standard solution to open the default system browser with the specified URL
        try
        {
            // On .NET Core UseShellExecute defaults to false, so a URL here usually throws, and
            // the catch then chooses a launcher by OS.
            Process.Start(url);
        }
        catch
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                var psi = new ProcessStartInfo(url)
                {
                    UseShellExecute = true
                };
                Process.Start(psi);
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                Process.Start("xdg-open", url);
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                Process.Start("open", url);
            }
            else
            {
                // On an unrecognised platform the original exception is rethrown, while an
                // exception from a fallback launcher propagates as is.
                throw;
            }
        }
    }
}
