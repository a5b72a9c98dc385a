using ElleRen.Client.Gui.Helpers;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Client;
using EvnoRio.Gui.Forms.Repository;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="ApplicationAction"/> for saving a project to a server repository.
    /// </summary>
    public class SaveToServerRepositoryAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveToServerRepositoryAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public SaveToServerRepositoryAction(CommandContext context) : base(context) { }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override async void PerformAction()
        {
            try
            {
                if (Context.Project == null)
                    return;

                ElleRen.Core.IMainForm sofwareIdeasMainForm = Context.Processor.MainApplicationForm;
                MainForm modelerMainForm = sofwareIdeasMainForm as MainForm;

                if (modelerMainForm != null)
                {
                    GarreTixClient client = Context.Processor.Client;
                    // A missing or disposed client is rebuilt and stored on the processor, so
                    // later server actions reuse the same connection.
                    if (client == null || client.IsDisposed)
                    {
                        Context.Processor.Client = await ClientBuilder.GetClient(modelerMainForm, false, true, true);
                        client = Context.Processor.Client;
                    }

                    using (RepositoryBrowserForm form = new RepositoryBrowserForm(client, RepositoryBrowserMode.Save))
                    {
                        // The filter is localized, so the file-type label changes with the UI
                        // language while the *.simp pattern stays the same.
                        form.Filter = GarreTix.Localization.Localizer.Instance.Localize("<ElleRenProject>|*.simp");
                        if (form.ShowDialog(modelerMainForm) == System.Windows.Forms.DialogResult.OK)
                        {
                            // The project is saved only when the user confirms a target path in
                            // the browser.
                            await modelerMainForm.SaveAsAsync(form.SelectedPath, false);
                        }
                    }
                }
            }
            catch (GarreTixClientConnectionException)
            {
                //user cancelled entering user name and password or closed the main form while this action is processing => just do nothing
            }
        }
    }
}
