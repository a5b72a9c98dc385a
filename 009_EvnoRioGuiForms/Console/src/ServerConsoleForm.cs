/*
 * Builds one tab per administration view, all sharing the logged-in client; each page's Tag holds
 * an action that refreshes its view, run when its tab is selected and, for the first tab, when the
 * window is first shown.
 */
using ElleRen.Core.Client;
using EvnoRio.Gui.Forms.Licenses;
using EvnoRio.Gui.Forms.Locks;
using EvnoRio.Gui.Forms.Logs;
using EvnoRio.Gui.Forms.Messages;
using EvnoRio.Gui.Forms.Repository;
using EvnoRio.Gui.Forms.Users;

namespace EvnoRio.Gui
{
    /// <summary>The server console's window: one tab per administration view, each refreshed when it is shown.</summary>
    public class ServerConsoleForm : Form
    {
        private readonly TabControl tabControl = new TabControl { Dock = DockStyle.Fill };

        public ServerConsoleForm(GarreTixClient client)
        {
            AddView("Users", new UsersView { Client = client }, x => x.UpdateView());
            AddView("Licenses", new LicensesView { Client = client }, x => x.UpdateView());
            AddView("Locks", new LocksView { Client = client }, x => x.UpdateView());
            AddView("Log", new LogView { Client = client }, x => x.UpdateView());
            AddView("Messages", new MessagesView { Client = client }, x => x.UpdateView());
            AddView("Repository", new RepositoryBrowserControl { Client = client }, x => x.UpdateView());
            // The handler is attached only after every tab has been added, so the first tab's
            // initial selection refreshes nothing and OnShown covers it; the cast expects every
            // page's Tag to come from AddView.
            tabControl.SelectedIndexChanged += (sender, e) => ((Action)tabControl.SelectedTab.Tag)();
            Controls.Add(tabControl);
            ClientSize = new Size(800, 500);
            Text = "EvnoRio - " + client.ServiceUrl;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ((Action)tabControl.SelectedTab.Tag)();
        }

        private void AddView<T>(string name, T view, Action<T> update) where T : Control
        {
            view.Dock = DockStyle.Fill;
            // The closure keeps the view typed as T, so each update action calls the view's own
            // UpdateView without a cast.
            var page = new TabPage(name) { Tag = (Action)(() => update(view)) };
            page.Controls.Add(view);
            tabControl.TabPages.Add(page);
        }
    }
}
