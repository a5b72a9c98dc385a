/*
 * Keeps a most-recent-first list of the diagrams and folders that the application processor
 * reports as navigated to, at most fifty of them, and navigates to an entry again when it is
 * clicked. The sidebar follows the processor of whatever main form it is given. A navigating flag
 * is raised while a click's navigation runs, so any navigation event raised meanwhile leaves the
 * list as it is.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Sidebars.Base;

namespace ElleRen.Sidebars.Navigation
{
    /// <summary>
    /// The diagrams and folders opened in this session, the latest first: a click opens one
    /// again.
    /// </summary>
    public class NavigationSidebar : BaseSidebar
    {
        /// <summary>
        /// Past this count the oldest entries, at the bottom, are dropped.
        /// </summary>
        private const int MaxItems = 50;

        /// <summary>
        /// Without integral height the list is not cut to whole rows and fills the sidebar exactly.
        /// </summary>
        private readonly ListBox historyList = new ListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, IntegralHeight = false };
        private Core.CommandProcessing.ApplicationCommandProcessor processor;
        private bool navigating;

        public NavigationSidebar()
        {
            // Project items show their Name; anything else falls back to ToString.
            historyList.Format += (s, e) => e.Value = (e.ListItem as IIdentifiableProjectItem)?.Name ?? e.ListItem?.ToString();
            historyList.MouseClick += HistoryList_MouseClick;
            Controls.Add(historyList);
        }

        protected override void OnMainFormChanged(EventArgs e)
        {
            base.OnMainFormChanged(e);
            // The old processor is unhooked first, so a replaced form no longer feeds this list
            // and handlers are never added twice.
            if (processor != null)
            {
                processor.DiagramNavigated -= Processor_DiagramNavigated;
                processor.FolderNavigated -= Processor_FolderNavigated;
            }
            processor = MainForm?.ApplicationProcessor;
            if (processor != null)
            {
                processor.DiagramNavigated += Processor_DiagramNavigated;
                processor.FolderNavigated += Processor_FolderNavigated;
            }
        }

        /// <summary>Another project starts an empty history.</summary>
        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);
            // A change event for the same project keeps the history.
            if (e.OldProject != e.NewProject)
                historyList.Items.Clear();
        }

        private void Processor_DiagramNavigated(object sender, DiagramEventArgs e) => AddItem(e.Diagram);

        private void Processor_FolderNavigated(object sender, FolderEventArgs e) => AddItem(e.Folder);

        /// <summary>The item goes to the top; an item already listed moves there.</summary>
        private void AddItem(IIdentifiableProjectItem item)
        {
            if (item == null || navigating)
                return;
            historyList.BeginUpdate();
            // Removing first keeps each item listed once: with A, B, C listed, navigating to C
            // gives C, A, B.
            historyList.Items.Remove(item);
            historyList.Items.Insert(0, item);
            // A fifty-first entry pushes the last one out.
            while (historyList.Items.Count > MaxItems)
                historyList.Items.RemoveAt(historyList.Items.Count - 1);
            historyList.EndUpdate();
        }

        private void HistoryList_MouseClick(object sender, MouseEventArgs e)
        {
            int index = historyList.IndexFromPoint(e.Location);
            // IndexFromPoint gives a negative index for a click below the last row.
            if (index < 0 || processor == null)
                return;
            navigating = true;
            try
            {
                processor.NavigateAny(historyList.Items[index]);
            }
            finally
            {
                // The flag drops even when navigation throws, so later navigations are recorded
                // again.
                navigating = false;
            }
        }
    }
}
