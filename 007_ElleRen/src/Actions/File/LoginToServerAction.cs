/*
 * Connects the main window to the server and logs the user in. It reuses an existing client,
 * either the main form's own or else the common data repository's, unless that client's service
 * URL differs from the configured server address. In that case the old client is flushed and
 * disposed, and a new one is created and opened. The login dialog then repeats until a password
 * has been entered and the client reports it is logged in; cancelling the dialog ends the action.
 * Any exception shows a localized "cannot connect" message with the exception text.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls.Login;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.ProjectManagement;

namespace ElleRen.Actions.File
{
    public class LoginToServerAction : ApplicationAction
    {
        public LoginToServerAction(CommandContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Because this is async void, callers cannot await it, and the outer catch is the only
        /// place its exceptions are handled.
        /// </summary>
        protected override async void PerformAction()
        {
            try
            {
                MainForm mainForm = this.Context.Processor.MainApplicationForm as MainForm;
                if (mainForm != null)
                {
                    // A connection attempt is made only when no common data repository exists yet.
                    if (ApplicationProfile.Default.ServerCommonDataRepository == null)
                        await AppCore.TryConnectToServer(mainForm);

                    // The main form's server client is used; without a server project, the
                    // common data repository's client.
                    var client = mainForm.SimClient ?? ApplicationProfile.Default.ServerCommonDataRepository?.Client;

                    // The stored login prefills the dialog. The password starts empty so the loop
                    // below shows the dialog at least once.
                    string login = Properties.Settings.Default.ServerLogin;
                    string password = "";

                    if (client != null && client.ServiceUrl != Properties.Settings.Default.ServerAddress)
                    {
                        try
                        {
                            // The flush and dispose of the outdated client are best-effort; any
                            // error is swallowed and the client is dropped in either case.
                            client.WaitForSendingAllData(50);
                            client.Dispose();
                        }
                        catch
                        {
                        }

                        client = null;
                    }

                    if (client == null)
                    {
                        client = new Core.Client.GarreTixClient(this.Context.Processor.MainApplicationForm as MainForm, new Core.Client.Credentials(login, password));
                        client.ServiceUrl = Properties.Settings.Default.ServerAddress;
                        // The new client is opened with the stored login and an empty password;
                        // the real login happens in the loop below.
                        await client.Open();
                    }
                    else
                    {
                        client.WaitForSendingAllData(50);
                        // the window takes the feeds of the client that its user logs in with
                        client.Owner = mainForm;
                    }

                    // The loop keeps going while no password has been entered or the last LogIn
                    // attempt left the client logged out; only Cancel leaves it early.
                    while (string.IsNullOrEmpty(password) || !client.IsLoggedIn)
                    {
                        using (LoginForm form = new LoginForm())
                        {
                            form.Owner = this.Context.Processor.MainApplicationForm as Form;
                            form.UserName = login;
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                login = form.UserName;
                                password = form.Password;
                                Properties.Settings.Default.ServerLogin = login;
                                // The password is stored only after encryption through
                                // CryptoUtils, and the settings are saved before the login
                                // attempt.
                                Properties.Settings.Default.ServerPassword = CryptoUtils.EncryptString(password);
                                Properties.Settings.Default.Save();
                            }
                            else
                            {
                                return;
                            }
            
                            await client.LogIn(login, password);

                            // The status is refreshed after every attempt, whether it succeeded or
                            // not.
                            mainForm.UpdateLoginStatus();
                        }
                    }

                    // With a server project's client, the repository client is logged in
                    // separately with the same credentials.
                    if (client == mainForm.SimClient)
                        await ApplicationProfile.Default.ServerCommonDataRepository.Client.LogIn(login, password);
                }
            }
            catch (Exception ex)
            {
                GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("CannotConnectToServer", ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
