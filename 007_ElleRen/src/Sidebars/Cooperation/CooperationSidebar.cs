using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElleRen.Core.Client;
using ElleRen.Sidebars.Base;

namespace ElleRen.Sidebars.Cooperation
{
    /// <summary>
    /// The team server's side of the project: the messages sent to the user in this session, the
    /// server's users, the locks on the project's items and the server's log. It shows them while
    /// the user is logged in to the server.
    /// </summary>
    public class CooperationSidebar : BaseSidebar
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly ListBox messageList = new ListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, IntegralHeight = false, HorizontalScrollbar = true };
        private readonly ListBox userList = new ListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, IntegralHeight = false, Sorted = true };
        private readonly LockInfoPanel lockInfoPanel = new LockInfoPanel { Dock = DockStyle.Fill };
        private readonly LogInfoPanel logInfoPanel = new LogInfoPanel { Dock = DockStyle.Fill };

        public CooperationSidebar()
        {
            AddTab("Messages", messageList);
            AddTab("Users", userList);
            AddTab("Locks", lockInfoPanel);
            AddTab("Log", logInfoPanel);
            tabs.SelectedIndexChanged += async (s, e) => await UpdateSelectedTab();
            Controls.Add(tabs);
        }

        private void AddTab(string name, Control content)
        {
            var page = new TabPage(name) { Name = name };
            page.Controls.Add(content);
            tabs.TabPages.Add(page);
        }

        /// <summary>The session's client on the server; null while the user is not logged in.</summary>
        private GarreTixClient Client => MainForm?.ApplicationProcessor?.Client is { IsLoggedIn: true } client ? client : null;

        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);
            lockInfoPanel.Project = e.NewProject;
            RefreshUsers();
        }

        /// <summary>A message sent to the user goes to the top of the messages.</summary>
        public void AddMessage(UserMessage message)
        {
            if (message == null)
                return;
            string date = message.CreationDate?.ToDateTime().ToLocalTime().ToString() ?? "";
            messageList.Items.Insert(0, $"{date} {message.CreationUser}: {message.Title} {message.Text}".Trim());
        }

        /// <summary>Lists the server's users again (none without a login or the right to list them), and the open tab's locks or log.</summary>
        public async void RefreshUsers()
        {
            userList.BeginUpdate();
            userList.Items.Clear();
            var client = Client;
            try
            {
                if (client != null)
                    userList.Items.AddRange(client.GetUsers(false).Select(x => (object)(string.IsNullOrEmpty(x.Name) ? x.Login : x.Name)).ToArray());
            }
            catch (NotAllowedActionException)
            {
                // a user without the right to list the users sees none
            }
            userList.EndUpdate();
            await UpdateSelectedTab();
        }

        private async Task UpdateSelectedTab()
        {
            var client = Client;
            lockInfoPanel.Client = client;
            logInfoPanel.Client = client;
            if (client == null)
                return;
            if (tabs.SelectedTab?.Name == "Locks" && lockInfoPanel.Project != null)
                await lockInfoPanel.UpdateData();
            else if (tabs.SelectedTab?.Name == "Log")
                await logInfoPanel.UpdateLogs();
        }
    }
}
