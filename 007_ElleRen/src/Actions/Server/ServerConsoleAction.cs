/*
 * Starts a separate GUI program from the application's exe directory and hands it the saved server
 * settings as command-line arguments. Each setting becomes a key=value pair that is wrapped in
 * double quotes and joined to the others with spaces. The process is started and not waited on,
 * and its Process object is discarded.
 */
using System.Linq;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Importing.Database;
using ElleRen.Core.Projecting;
using ElleRen.Properties;
using System.IO;
using System.Diagnostics;

namespace ElleRen.Actions.Server
{
    public class ServerConsoleAction : ApplicationAction
    {
        public ServerConsoleAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            string exePath = Path.Combine(ApplicationPaths.GetExeDirectoryPath(), "EvnoRio.Gui.exe");
            var startInfo = new ProcessStartInfo(exePath);
            // net48's ProcessStartInfo has no ArgumentList: the arguments are quoted into Arguments.
            var argumentList = new System.Collections.Generic.List<string>();
            argumentList.Add($"srvadr={Settings.Default.ServerAddress}");
            argumentList.Add($"srvdns={Settings.Default.ServerDnsIdentityName}");
            argumentList.Add($"srvspn={Settings.Default.ServerSpnIdentityName}");
            argumentList.Add($"srvupn={Settings.Default.ServerUpnIdentityName}");
            // Numeric settings use the invariant culture so that their text does not depend on the
            // user's regional format.
            argumentList.Add($"srvcto={Settings.Default.ServerConnectionTimeout.ToString(System.Globalization.CultureInfo.InvariantCulture)}");
            argumentList.Add($"srvdcs={Settings.Default.ServerDataChunkSize.ToString(System.Globalization.CultureInfo.InvariantCulture)}");

            // For example, the pairs srvadr=host and srvcto=30 become "srvadr=host" "srvcto=30" in
            // Arguments.
            startInfo.Arguments = string.Join(" ", argumentList.Select(a => "\"" + a + "\""));
            Process.Start(startInfo);
        }
    }
}
