using GarreTix.Controls.Login;
using ElleRen.Core.Client;

namespace EvnoRio.Gui
{
    /// <summary>
    /// The server console: started by ServerConsoleAction with the program's server settings as key=value arguments
    /// (srvadr, srvdns, srvspn, srvupn, srvcto, srvdcs), it logs an administrator in and shows the administration views.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var settings = args.Select(x => x.Split(new[] { '=' }, 2)).Where(x => x.Length == 2).ToDictionary(x => x[0], x => x[1]);
            string Setting(string key) => settings.TryGetValue(key, out string value) ? value : "";
            int.TryParse(Setting("srvcto"), out int timeout);
            int.TryParse(Setting("srvdcs"), out int chunkSize);
            Application.EnableVisualStyles();
            string login = "admin";
            while (true)
            {
                using (var loginForm = new LoginForm { UserName = login })
                {
                    if (loginForm.ShowDialog() != DialogResult.OK)
                        return;
                    login = loginForm.UserName;
                    var client = new GarreTixClient(null, login, loginForm.Password, true)
                    {
                        ServiceUrl = Setting("srvadr"), OpenTimeout = timeout, SendTimeout = timeout, ReceiveTimeout = timeout, DataChunkSize = chunkSize,
                        DnsIdentityName = Setting("srvdns"), SpnIdentityName = Setting("srvspn"), UpnIdentityName = Setting("srvupn"),
                    };
                    // The client's calls run off the UI thread, so they don't wait for the message loop.
                    Task.Run(() => client.Open()).GetAwaiter().GetResult();
                    if (client.IsLoggedIn)
                    {
                        using (client)
                            Application.Run(new ServerConsoleForm(client));
                        return;
                    }
                    client.Dispose();
                }
            }
        }
    }
}
